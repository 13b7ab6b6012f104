/*
 * Declares WXMACD with 5 or 6 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WXMACD : AceCustomFunction
    {
        public WXMACD(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WXMACD", 5, 6, true, true, true)
        {
        }
    }
}
