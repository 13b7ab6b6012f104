/*
 * Declares ACEYIELD with 1 to 4 arguments; a first argument of 0 becomes the active item; not for
 * Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;
namespace Lanralin.SpreadSheet
{
    public class AceYieldFunction : AceCustomFunction
    {
        public AceYieldFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEYIELD", 1, 4, true, true, true)
        {
        }
    }
}
