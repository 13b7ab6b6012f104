/*
 * Declares ACENS with 5 to 16 arguments; a first argument of 0 becomes the active item; not for
 * Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    public class AceNelsonSeigelFunction : AceCustomFunction
    {
        public AceNelsonSeigelFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACENS", 5, 16, true, true, true)
        {
        }
    }
}
