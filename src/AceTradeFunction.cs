/*
 * Declares ACETRADE with 1 to 4 arguments; a first argument of 0 becomes the active item; marked
 * for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceTradeFunction : AceCustomFunction
    {
        public AceTradeFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACETRADE", 1, 4, true, true, true)
        {
        }
    }
}
