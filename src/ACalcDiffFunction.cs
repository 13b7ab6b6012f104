/*
 * Declares ACALCDIFF with 2 or 3 arguments, answered by the executer's GetFuncData and marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class ACalcDiffFunction : AceCustomFunction
    {
        public ACalcDiffFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACALCDIFF", 2, 3)
        {
        }
    }
}
