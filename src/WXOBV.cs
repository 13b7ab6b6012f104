/*
 * Declares WXOBV with 3 or 4 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WXOBV : AceCustomFunction
    {
        public WXOBV(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WXOBV", 3, 4, true, true, true)
        {
        }
    }
}
