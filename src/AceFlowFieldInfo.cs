/*
 * Declares ACEFLOWF with 3 to 5 arguments; a first argument of 0 becomes the active item; not for
 * Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    public class AceFlowFieldInfo : AceCustomFunction
    {
        public AceFlowFieldInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEFLOWF", 3, 5, true, true, true)
        {
        }
    }
}
