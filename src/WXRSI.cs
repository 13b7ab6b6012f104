/*
 * Declares WXRSI with 3 or 4 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WXRSI : AceCustomFunction
    {
        public WXRSI(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WXRSI", 3, 4, true, true, true)
        {
        }
    }
}
