/*
 * Declares ACECAPTION, taking one argument, answered by the executer's GetFuncData and marked for
 * Excel use.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceCaptionFunction : AceCustomFunction
    {
        public AceCaptionFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACECAPTION", 1, 1)
        {
        }
    }
}
