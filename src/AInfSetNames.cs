/*
 * Declares AInfSetNames, which takes no arguments; it has no attribute, so the Excel list skips
 * it.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    public class AInfSetNames : AceCustomFunction
    {
        public AInfSetNames(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "AInfSetNames", 0, 0)
        {
        }
    }
}
