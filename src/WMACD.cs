/*
 * Declares WMACD with 4 or 5 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WMACD : AceCustomFunction
    {
        public WMACD(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WMACD", 4, 5, true, true, true)
        {
        }
    }
}
