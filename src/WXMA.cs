/*
 * Declares WXMA with 3 or 4 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;
namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WXMA : AceCustomFunction
    {
        public WXMA(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WXMA", 3, 4, true, true, true)
        {
        }
    }
}
