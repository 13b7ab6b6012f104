/*
 * Declares ACECLUSTER with 1 or 2 arguments, forwarded unchanged to the executer's GetFuncData;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceClusterFunction : AceCustomFunction
    {
        public AceClusterFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACECLUSTER", 1, 2)
        {
        }
    }
}
