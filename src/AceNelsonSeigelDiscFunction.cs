/*
 * Declares ANSDISC with exactly 5 arguments, passed as given to GetFuncData; it has no attribute,
 * so it is not for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    public class AceNelsonSeigelDiscFunction : AceCustomFunction
    {
        public AceNelsonSeigelDiscFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ANSDISC", 5, 5, true, false, true)
        {
        }
    }
}
