/*
 * Declares ACELIST with 2 to 4 arguments; its first argument is passed as given, never swapped for
 * the active item.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceListFunction : AceCustomFunction
    {
        public AceListFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACELIST", 2, 4, true, false, true)
        {
        }
    }
}
