using System.Collections.Generic;

namespace Lanralin.Core
{
    /// <summary>
    /// A set of named values; ACE("context", name) reads them from the active context.
    /// </summary>
    public class Context
    {
        #region Private Fields

        private Dictionary<string, object> m_Values = new Dictionary<string, object>();

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// An unknown name gives null.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                return m_Values.TryGetValue(name, out value) ? value : null;
            }
            set { m_Values[name] = value; }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// A context known by its symbol; ACE("context") returns the symbol of the active one.
    /// </summary>
    public class CoreStringObject : Context
    {
        public string Symbol { get; set; }
    }

    /// <summary>
    /// A traded item; the functions get the active item in place of a first argument 0.
    /// </summary>
    public class Item : CoreStringObject
    {
    }
}
