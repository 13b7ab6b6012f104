/*
 * Declares the spreadsheet function ACALCBSIMPV with 6 to 8 arguments. They are passed unchanged
 * to the executer's GetFuncData, and the function is marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class ACalcBSImpliedVolatilityFunction : AceCustomFunction
    {
        public ACalcBSImpliedVolatilityFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACALCBSIMPV", 6, 8)
        {
        }
    }
}
