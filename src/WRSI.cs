/*
 * Declares WRSI with 2 or 3 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;
namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WRSI : AceCustomFunction
    {
        public WRSI(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WRSI", 2, 3, true, true, true)
        {
        }
    }
}
