/*
 * Declares ACEX with exactly 3 arguments; a first argument of 0 is replaced by the active item;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceExValueFunction : AceCustomFunction
    {
        public AceExValueFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEX", 3, 3, true, true, true)
        {
        }
    }
}
