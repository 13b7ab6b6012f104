using System;
using System.Diagnostics;

using FarPoint.CalcEngine;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    /// <summary>
    /// define a custom calcengin function class, all ace function class should inherit from this class
    /// </summary>
    public abstract class AceCustomFunction : AceCustomFuncBase
    {
        /// <summary>
        /// When true, DoEvaluate replaces a first argument of 0 or "0" with the active item.
        /// </summary>
        protected bool m_FirstArgIsItemZero;
        /// <summary>
        /// A shared two-slot buffer reused on every call, so concurrent evaluations on one instance
        /// would overwrite each other.
        /// </summary>
        private object[] m_ItemArgs = new object[2];

        /// <summary>
        /// if the first argument is always a item, a firstarg number  must be 0 || emtpy || object,item 0 means use current active item
        /// this is just for safety style: not the provider create functions
        /// </summary>
        public AceCustomFunction(ISpreadFuncsExecuter funcsExecuter, string name, int minArgs, int maxArgs, bool isContextSensitive = true, bool itemAtFirst = false, bool isVolatile = true)
            : base(name, minArgs, maxArgs, isContextSensitive, isVolatile)
        {
            this.m_FirstArgIsItemZero = itemAtFirst;
            this.FuncsExecuter = funcsExecuter;
            Trace.Assert(this.FuncsExecuter != null);
        }

        public ISpreadFuncsExecuter FuncsExecuter { get; protected set; }

        /// <summary>
        /// With one argument, the active item is put in front of it; with more, the first argument
        /// is treated as the item and resolved.
        /// </summary>
        protected object EvaluateP1WithItem(object[] args, object context)
        {
            if (args.Length == 1)
            {
                m_ItemArgs[0] = FuncsExecuter.ActiveItem;
                m_ItemArgs[1] = args[0];
                return DoEvaluate(m_ItemArgs, context);
            }

            args[0] = SetItemOrActive(args[0]);
            return DoEvaluate(args, context);
        }

        public override object Evaluate(object[] args)
        {
            return this.Evaluate(args, null);
        }

        public override object Evaluate(object[] args, object context)
        {
            return this.DoEvaluate(args, context);
        }

        protected object DoEvaluate(object[] args, object context)
        {
            try
            {
                Trace.Assert(FuncsExecuter != null);
                string cellContext = null;
                // Only a CalcReference context gives a cell label; without one the provider
                // receives null.
                CalcReference cr = context as CalcReference;
                if (cr != null)
                {
                    cellContext = new CellLocation(cr.Row, cr.Column).GetLabel();
                }

                if (m_FirstArgIsItemZero)
                {
                    // Writes into the caller's args array.
                    args[0] = SetItemOrActive(args[0]);
                }

                return FuncsExecuter.GetFuncData(Name, cellContext, args);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return CalcError.NotAvailable;
            }
        }

        /// <summary>
        /// if obj is 0 or emtpy or null ,set it to active item, if in threading environment, I can create a process args object
        /// </summary>
        public object SetItemOrActive(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            if(obj is double && (double)obj == 0 || obj is int && (int)obj == 0)
            {
                return FuncsExecuter.ActiveItem;
            }

            string s = SpreadTypeConvert.ToString(obj);
            if (s == "0")
            {
                return FuncsExecuter.ActiveItem;
            }

            return obj;
        }
    }
}
