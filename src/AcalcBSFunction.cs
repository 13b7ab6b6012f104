/*
 * Declares ACALCBS with 7 to 9 arguments, answered by the executer's GetFuncData and marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AcalcBSFunction : AceCustomFunction
    {
        public AcalcBSFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACALCBS", 7, 9)
        {
        }
    }
}
