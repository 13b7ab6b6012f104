/*
 * Declares ACEHIST with 1 to 4 arguments; a first argument of 0 becomes the active item; marked
 * for Excel.
 */
using FarPoint.CalcEngine;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceHisFunction : AceCustomFunction
    {
        public AceHisFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEHIST", 1, 4, true, true, true)
        {
        }
    }
}
