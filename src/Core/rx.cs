#pragma warning disable CS8981 // the lower-case names are the ones the callers use
using System;
using System.Text.RegularExpressions;

namespace Lanralin.Core
{
    /// <summary>
    /// A regular expression that text is compared with: text == someRx matches and keeps the match
    /// for this thread, so Pre and Post give the text before and after it.
    /// </summary>
    public class rx
    {
        #region Private Fields

        private Regex m_Regex;

        [ThreadStatic]
        private static Match m_LastMatch;

        #endregion Private Fields

        private rx(Regex regex)
        {
            m_Regex = regex;
        }

        #region Public Properties

        /// <summary>
        /// The text before this thread's last match.
        /// </summary>
        public static string Pre
        {
            get { return m_LastMatch.Result("$`"); }
        }

        /// <summary>
        /// The text after this thread's last match.
        /// </summary>
        public static string Post
        {
            get { return m_LastMatch.Result("$'"); }
        }

        #endregion Public Properties

        #region Operators

        public static explicit operator rx(rx_i pattern)
        {
            return new rx(new Regex(pattern.Pattern, RegexOptions.IgnoreCase));
        }

        public static bool operator ==(string text, rx regex)
        {
            m_LastMatch = regex.m_Regex.Match(text);
            return m_LastMatch.Success;
        }

        public static bool operator !=(string text, rx regex)
        {
            return !(text == regex);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return m_Regex.GetHashCode();
        }

        #endregion Operators
    }

    /// <summary>
    /// A case-insensitive pattern: (rx_i)"pattern", made a regex by (rx).
    /// </summary>
    public class rx_i
    {
        public rx_i(string pattern)
        {
            Pattern = pattern;
        }

        public string Pattern { get; private set; }

        public static explicit operator rx_i(string pattern)
        {
            return new rx_i(pattern);
        }
    }
}
