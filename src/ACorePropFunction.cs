/*
 * Declares ACoreProp, taking exactly one argument, answered by the executer's GetFuncData and
 * marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class ACorePropFunction : AceCustomFunction
    {
        public ACorePropFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACoreProp", 1, 1)
        {
        }
    }
}
