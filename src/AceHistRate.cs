/*
 * Declares ACEHISTRATE with 1 or 2 arguments; a first argument of 0 becomes the active item;
 * marked for Excel.
 */
using FarPoint.CalcEngine;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceHistRate : AceCustomFunction
    {
        public AceHistRate(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEHISTRATE", 1, 2, true, true, true)
        {
        }
    }
}
