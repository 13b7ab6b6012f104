/*
 * Declares ACALCINF with 1 or 2 arguments; it has no attribute, so the Excel list leaves it out.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    public class ACalcInfFunction : AceCustomFunction
    {
        public ACalcInfFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACALCINF", 1, 2)
        {
        }
    }
}
