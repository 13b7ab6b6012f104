/*
 * Declares AceHistDate with 1 to 4 arguments; a first argument of 0 becomes the active item;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceHistDate : AceCustomFunction
    {
        public AceHistDate(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "AceHistDate", 1, 4, true, true, true)
        {
        }
    }
}
