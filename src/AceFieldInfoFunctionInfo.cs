/*
 * Declares ACEFIELDINFO with exactly 2 arguments, forwarded unchanged to the executer's
 * GetFuncData; marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceFieldInfoFunctionInfo : AceCustomFunction
    {
        public AceFieldInfoFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEFIELDINFO", 2, 2)
        {
        }
    }
}
