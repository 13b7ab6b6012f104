using System;
using System.IO;

namespace Lanralin.Core
{
    /// <summary>
    /// Knows the system folder, whose workbooks are the system's own.
    /// </summary>
    public class AceFile
    {
        #region Private Fields

        private static readonly AceFile m_Instance = new AceFile();

        #endregion Private Fields

        #region Public Properties

        public static AceFile Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// The system folder; by default the folder "Sys" beside the program.
        /// </summary>
        public string SysFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Sys");

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// True when the path lies inside the system folder, at any depth.
        /// </summary>
        public bool IsSysPath(string path)
        {
            string folder = Path.GetFullPath(SysFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Public Methods
    }
}
