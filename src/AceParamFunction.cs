/*
 * ACEPARAM, with 1 or 2 arguments, goes through EvaluateP1WithItem. A single argument gets the
 * active item placed before it, and a first argument of 0 becomes the active item.
 */
using FarPoint.CalcEngine;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceParamFunction : AceCustomFunction
    {
        public AceParamFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEPARAM", 1, 2)
        {
        }

        public override object Evaluate(object[] args, object context)
        {
            return this.EvaluateP1WithItem(args, context);
        }
    }
}
