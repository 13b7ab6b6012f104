// Stand-in for the FarPoint spreadsheet component (no registry serves it): the serializer that
// Lanralin.SpreadSheet calls, written from those callers. A sheet is written as
// <DataArea><Cell Row="0" Column="1"><Formula>ACE("LAST")</Formula></Cell>
// <Cell Row="1" Column="0"><Value Type="Double">2.5</Value></Cell></DataArea>.
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win
{
    public static class Serializer
    {
        /// <summary>
        /// Reads a DefaultSheetDataModel from the element the reader stands on; its formulas stay
        /// text until LoadFormulas.
        /// </summary>
        public static object CreateObjectInstanceAndDeserialize(XmlReader reader, Type type)
        {
            DefaultSheetDataModel model = (DefaultSheetDataModel)Activator.CreateInstance(type);
            foreach (XElement cell in ((XElement)XNode.ReadFrom(reader)).Elements("Cell"))
            {
                XElement value = cell.Element("Value");
                model.LoadCell((int)cell.Attribute("Row"), (int)cell.Attribute("Column"),
                    value == null ? null : Convert.ChangeType(value.Value, Enum.Parse<TypeCode>((string)value.Attribute("Type")), CultureInfo.InvariantCulture),
                    (string)cell.Element("Formula"));
            }

            return model;
        }

        /// <summary>
        /// Writes the model as elementName: each cell's formula, or else its value with its type,
        /// in the invariant culture.
        /// </summary>
        public static bool SerializeData(object model, string elementName, XmlWriter writer)
        {
            DefaultSheetDataModel sheet = model as DefaultSheetDataModel;
            if (sheet == null) return false;

            writer.WriteStartElement(elementName);
            foreach (var cell in sheet.Cells)
            {
                writer.WriteStartElement("Cell");
                writer.WriteAttributeString("Row", cell.Row.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Column", cell.Column.ToString(CultureInfo.InvariantCulture));
                if (cell.Formula != null)
                {
                    writer.WriteElementString("Formula", cell.Formula);
                }
                else
                {
                    writer.WriteStartElement("Value");
                    writer.WriteAttributeString("Type", Convert.GetTypeCode(cell.Value).ToString());
                    writer.WriteString(Convert.ToString(cell.Value, CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            return true;
        }
    }
}
