/*
 * Declares ACALCBSIMPS with 6 to 8 arguments, passed unchanged to the executer's GetFuncData;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AClacBSImpliedSpotFunction : AceCustomFunction
    {
        public AClacBSImpliedSpotFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACALCBSIMPS", 6, 8)
        {
        }
    }
}
