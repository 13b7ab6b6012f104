/*
 * Declares AceHistDays with 1 to 4 arguments; a first argument of 0 becomes the active item;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceHistDays : AceCustomFunction
    {
        public AceHistDays(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "AceHistDays", 1, 4, true, true, true)
        {
        }
    }
}
