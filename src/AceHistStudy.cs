/*
 * Declares ACEHISTSTUDY with 2 or 3 arguments, forwarded unchanged to the executer's GetFuncData;
 * marked for Excel.
 */
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceHistStudy : AceCustomFunction
    {
        public AceHistStudy(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEHISTSTUDY", 2, 3)
        {
        }
    }
}
