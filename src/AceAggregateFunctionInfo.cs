/*
 * Declares ACESTAT with 2 to 4 arguments, forwarded as given to the executer's GetFuncData; marked
 * for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceAggregateFunctionInfo : AceCustomFunction
    {
        public AceAggregateFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACESTAT", 2, 4)
        {
        }
    }
}
