/*
 * Declares ACEFLOWCELL with 3 to 14 arguments; a first argument of 0 becomes the active item; not
 * for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    public class AceFlowCellFunction : AceCustomFunction
    {
        public AceFlowCellFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEFLOWCELL", 3, 14, true, true, true)
        {
        }
    }
}
