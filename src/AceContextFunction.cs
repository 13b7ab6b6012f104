/*
 * Declares ACECONTEXT with 1 or 2 arguments, passed unchanged to the executer's GetFuncData;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceContextFunction : AceCustomFunction
    {
        public AceContextFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACECONTEXT", 1, 2)
        {
        }
    }
}
