/*
 * ACE answers two forms. When its first argument is the text "context", in any letter case, it
 * reads the executer's active context. Otherwise it goes through EvaluateP1WithItem, which puts
 * the active item before a lone argument or resolves a first argument of 0, and then calls
 * GetFuncData.
 */
using FarPoint.CalcEngine;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    [AceSpreadCustomFunctionAttribute(true)]
    public class AceValueFunction : AceCustomFunction
    {
        public AceValueFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACE", 1, 2)
        {
        }

        public override object Evaluate(object[] args, object context)
        {
            if (args.Length > 0 && args[0] != null && string.Compare(args[0].ToString(), "context", true) == 0)
            {
                return GetContext(args);
            }

            return this.EvaluateP1WithItem(args, context);
        }

        //参数条目，条目属性
        private object GetContext(object[] args)
        {
            // A missing context, or one without a Symbol, yields CalcError.Value.
            if (this.FuncsExecuter.ActiveContext == null || ((CoreStringObject)this.FuncsExecuter.ActiveContext).Symbol == null)
            {
                return CalcError.Value;
            }

            if (args.Length < 2 || args[1] == null)
            {
                return ((CoreStringObject)this.FuncsExecuter.ActiveContext).Symbol;
            }

            // Otherwise the second argument's text is the key into the context, e.g.
            // ACE("context","x") returns ActiveContext["x"].
            string csym = args[1].ToString();
            return this.FuncsExecuter.ActiveContext[csym];
        }
    }



}
