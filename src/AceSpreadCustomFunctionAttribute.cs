using System;

namespace Lanralin.SpreadSheet
{
    /// <summary>
    /// use this attribute to differ the property of various customfunctions, currently just keep it a boolean
    /// it can be expanded in anyway, eg. function name, provdider type and whatever you like
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AceSpreadCustomFunctionAttribute : Attribute
    {
        #region public properties

        public bool UseInExcel
        {
            get { return m_UseInExcel; }
        }
        #endregion

        #region private fields

        /// <summary>
        /// The constructor always sets this, so the true default never takes effect.
        /// </summary>
        private bool m_UseInExcel = true;

        #endregion

        #region public constructor

        public AceSpreadCustomFunctionAttribute(bool useInExcel)
        {
            this.m_UseInExcel = useInExcel;
        }
        #endregion
    }
}
