/*
 * Declares ACELOOKUP with exactly 5 arguments, forwarded unchanged to the executer's GetFuncData;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceLookupFunctionInfo : AceCustomFunction
    {
        public AceLookupFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACELOOKUP", 5, 5)
        {
        }
    }
}
