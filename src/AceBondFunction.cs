/*
 * Declares ACEBOND with 2 to 13 arguments; a first argument of 0 becomes the active item, and it
 * is not for Excel.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;
namespace Lanralin.SpreadSheet
{
    public class AceBondFunction : AceCustomFunction
    {
        public AceBondFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEBOND", 2, 13, true, true, true)
        {
        }
    }
}
