/*
 * Keeps a function's name, argument-count range, volatility and context sensitivity as fixed at
 * construction. It returns them through the FunctionInfo overrides that the FarPoint calc engine
 * reads, and nothing changes them later.
 */
using System.Diagnostics;
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    public abstract class AceCustomFuncBase : FunctionInfo
    {
        // Fields
        private string m_Name;
        private int m_MinArgs;
        private int m_MaxArgs;
        private bool m_IsVolatile;
        private bool m_IsContextSensitive;

        public AceCustomFuncBase(string name, int min, int max, bool isContextSensitive, bool isVolatile)
        {
            this.m_Name = name;
            this.m_MinArgs = min;
            this.m_MaxArgs = max;
            this.m_IsContextSensitive = isContextSensitive;
            this.m_IsVolatile = isVolatile;
        }

        // Properties
        public override string Name
        {
            get
            {
                // Trace.Assert reports a null or empty name but does not stop, so the value is
                // returned regardless.
                Trace.Assert(!string.IsNullOrEmpty(this.m_Name), "Name is not supposed to be empty");
                return this.m_Name;
            }
        }

        /// <summary>
        /// Sealed, so subclasses set context sensitivity only through the constructor.
        /// </summary>
        public sealed override bool IsContextSensitive
        {
            get
            {
                return this.m_IsContextSensitive;
            }
        }

        public override int MinArgs
        {
            get
            {
                return this.m_MinArgs;
            }
        }

        public override int MaxArgs
        {
            get
            {
                return this.m_MaxArgs;
            }
        }

        // Methods


        public override bool IsVolatile()
        {
            // AceCustomFunction defaults this to true, and none of its subclasses here pass false.
            return this.m_IsVolatile;
        }
    }
}
