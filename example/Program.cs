using System;
using System.Collections.Generic;
using System.Globalization;
using Lanralin.Core;

namespace Lanralin.SpreadSheet.Example
{
    /// <summary>
    /// The caller's part: answers ACE from the fields of the item it is given, an Item or the
    /// symbol of one of its items, and leaves other functions to the base class.
    /// </summary>
    public class ItemExecuter : EmptySpreadFuncExecuter
    {
        private Dictionary<string, Item> m_Items = new Dictionary<string, Item>();

        public void AddItem(Item item)
        {
            m_Items[item.Symbol] = item;
        }

        public override object GetFuncData(string func, string cellContext, object[] args)
        {
            if (func != "ACE")
            {
                return base.GetFuncData(func, cellContext, args);
            }

            Item item = args[0] as Item;
            if (item == null)
            {
                m_Items.TryGetValue(SpreadTypeConvert.ToString(args[0]), out item);
            }

            return item == null ? null : item[SpreadTypeConvert.ToString(args[1])];
        }
    }

    public static class Program
    {
        /// <summary>
        /// Loads the workbook named first, calculates it with IBM as the active item and prints its
        /// cells; saves it to the file named second, if any.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example book.xml [out.xml]");
                return 2;
            }

            ItemExecuter executer = new ItemExecuter();
            Item ibm = new Item { Symbol = "IBM" };
            ibm["LAST"] = 131.5;
            ibm["BID"] = 131.25;
            Item msft = new Item { Symbol = "MSFT" };
            msft["LAST"] = 420.75;
            executer.AddItem(ibm);
            executer.AddItem(msft);
            CoreStringObject context = new CoreStringObject { Symbol = "Desk A" };
            context["Rate"] = 0.05;

            Workbook book = new Workbook(executer);
            if (!book.LoadFromFile(args[0]))
            {
                return 1;
            }

            book.SetActiveItem(ibm);
            book.SetActiveContext(context);
            book.RecalculateSheets();

            for (int i = 0; i < book.Sheets.Length; i++)
            {
                IWorksheet sheet = book.Sheets[i];
                Console.WriteLine("Sheet {0}", i);
                for (int row = 0; row < sheet.NonEmptyRowCount; row++)
                {
                    for (int column = 0; column < sheet.NonEmptyColumnCount; column++)
                    {
                        string formula = sheet.GetCellFormula(row, column);
                        object value = sheet.GetCellValue(row, column);
                        if (formula != null || value != null)
                        {
                            Console.WriteLine("{0,-6} {1,-22} {2}", new CellLocation(row, column).GetLabel(), formula == null ? "" : "=" + formula, Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }
            }

            if (args.Length > 1 && !book.SaveToFile(args[1]))
            {
                return 1;
            }

            return 0;
        }
    }
}
