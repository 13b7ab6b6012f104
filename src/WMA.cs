/*
 * Declares WMA with 2 or 3 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;
namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class WMA : AceCustomFunction
    {
        public WMA(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "WMA", 2, 3, true, true, true)
        {
        }
    }
}
