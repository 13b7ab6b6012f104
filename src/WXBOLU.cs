/*
 * Declares WXBOLU with 4 or 5 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WXBOLU : AceCustomFunction
    {
        public WXBOLU(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WXBOLU", 4, 5, true, true, true)
        {
        }
    }
}
