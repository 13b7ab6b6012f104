/*
 * Declares ACEATM with 1 to 3 arguments, forwarded unchanged to the executer's GetFuncData; marked
 * for Excel.
 */
using FarPoint.CalcEngine;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceAtmFunction : AceCustomFunction
    {
        public AceAtmFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEATM", 1, 3)
        {
        }
    }
}
