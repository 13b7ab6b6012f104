using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security;
using Lanralin.Core;
using Lanralin.SpreadSheet;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    /// <summary>
    /// The caller's data provider: records each question and answers "FUNC:last argument".
    /// </summary>
    public class RecordingExecuter : EmptySpreadFuncExecuter
    {
        public List<(string Func, string Cell, object[] Args, string Kind)> Calls = new List<(string, string, object[], string)>();

        public int Cleared;
        public int Recalcs;
        public bool Throw;

        public override void BeforeRecalc()
        {
            Recalcs++;
        }

        public override void ClearData()
        {
            Cleared++;
        }

        public override object GetFuncData(string func, string cellContext, object[] args)
        {
            Calls.Add((func, cellContext, (object[])args.Clone(), UserPseudoKind));
            if (Throw) throw new InvalidOperationException("provider down");
            return func + ":" + (args.Length == 0 ? "" : args[args.Length - 1]);
        }

        /// <summary>
        /// The arguments of the one question asked for the cell.
        /// </summary>
        public object[] ArgsOf(string cell)
        {
            return Calls.Single(c => c.Cell == cell).Args;
        }
    }

    public static class Book
    {
        public static readonly Item Ibm = new Item { Symbol = "IBM" };

        public static string Formula(int row, int column, string formula)
        {
            return $"<Cell Row=\"{row}\" Column=\"{column}\"><Formula>{SecurityElement.Escape(formula)}</Formula></Cell>";
        }

        public static string Value(int row, int column, string type, string value)
        {
            return $"<Cell Row=\"{row}\" Column=\"{column}\"><Value Type=\"{type}\">{value}</Value></Cell>";
        }

        /// <summary>
        /// A workbook file of one sheet per argument, each the content of a DataArea.
        /// </summary>
        public static string Xml(params string[] sheets)
        {
            string xml = "<Spread><Data><Sheets>";
            for (int i = 0; i < sheets.Length; i++)
            {
                xml += $"<Sheet Index=\"{i}\"><DataArea>{sheets[i]}</DataArea></Sheet>";
            }

            return xml + "</Sheets></Data></Spread>";
        }

        public static string File(string xml)
        {
            string path = Path.GetTempFileName();
            System.IO.File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>
        /// A workbook with a recording executer and the active item IBM, loaded from the cells.
        /// </summary>
        public static Workbook Load(out RecordingExecuter executer, params string[] cells)
        {
            executer = new RecordingExecuter();
            Workbook book = new Workbook(executer);
            book.SetActiveItem(Ibm);
            Assert.True(book.LoadFromXml(Xml(string.Concat(cells))));
            return book;
        }
    }
}
