/*
 * Declares AceBsFind with 1 to 3 arguments, answered by the executer's GetFuncData and marked for
 * Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceBsFindFunction : AceCustomFunction
    {
        public AceBsFindFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "AceBsFind", 1, 3)
        {
        }
    }
}
