/*
 * Declares ACENAS with up to 20 arguments, none required, forwarded unchanged to GetFuncData;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceNasFunctionInfo : AceCustomFunction
    {
        public AceNasFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACENAS", 0, 20)
        {
        }
    }
}
