/*
 * Declares ACETRADESTAT with 1 to 5 arguments; a first argument of 0 becomes the active item;
 * marked for Excel.
 */
using FarPoint.CalcEngine;
namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceTradeStatFunction : AceCustomFunction
    {
        public AceTradeStatFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACETRADESTAT", 1, 5, true, true, true)
        {
        }
    }
}
