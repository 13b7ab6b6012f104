using System;
using System.IO;
using System.Xml;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    public partial class WorkbookLoad
    {
        #region Implementation

        /// <summary>
        /// Puts the sheets in place of the content of the file's Spread/Data/Sheets element and
        /// keeps every other element as it was. A file that can't be read, or has no such element,
        /// is left as it was and gives false.
        /// </summary>
        private bool UpdateExistsFile(string fileName, IWorksheet[] sheets)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlNode node = doc.SelectSingleNode("Spread/Data/Sheets");
                if (node == null) throw new XmlException("No Spread/Data/Sheets in " + fileName);

                StringWriter sw = new StringWriter();
                using (XmlTextWriter w = new XmlTextWriter(sw))
                {
                    if (!CreateSheetsNode(w, sheets))
                        return false;
                }

                node.InnerXml = sw.ToString();
                doc.Save(fileName);
                return true;
            }
            catch (Exception e)
            {
                Logger.WriteException(GetInnerException(e), "Failed to update " + fileName);
                return false;
            }
        }

        #endregion Implementation
    }
}
