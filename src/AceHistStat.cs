/*
 * Declares ACEHISTSTAT with 4 to 6 arguments; a first argument of 0 becomes the active item;
 * marked for Excel.
 */
using Lanralin.Core;
using FarPoint.CalcEngine;
namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceHistStat : AceCustomFunction
    {
        public AceHistStat(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEHISTSTAT", 4, 6, true, true, true)
        {
        }
    }
}
