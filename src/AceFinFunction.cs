/*
 * Declares ACEFIN with 2 to 4 arguments; a first argument of 0 becomes the active item; marked for
 * Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceFinFunction : AceCustomFunction
    {
        public AceFinFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEFIN", 2, 4, true, true, true)
        {
        }
    }
}
