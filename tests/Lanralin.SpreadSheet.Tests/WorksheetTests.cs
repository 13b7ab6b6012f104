/*
 * Checks single-sheet work. A formula and a value set on a sheet show up after recalculation, and
 * SearchForFunctions finds cells by function name. Two static helpers are also checked: one gives
 * Excel column letters and one escapes quotes in a function argument.
 */
using System.Linq;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class WorksheetTests
    {
        [Fact]
        public void FormulaSetOnASheetIsAskedOnRecalculate()
        {
            Workbook book = Book.Load(out RecordingExecuter executer, Book.Value(4, 2, "String", "x"));
            IWorksheet sheet = book.Sheets[0];

            // The leading "=" is dropped when the formula is stored, as the next asserts show.
            sheet.SetCellFormula(new CellLocation(1, 1), "=ACE(\"BID\")");
            sheet.SetCellValue(new CellLocation(0, 0), 7.0);
            sheet.Recalculate();

            Assert.Equal("ACE:BID", sheet.GetCellValue(new CellLocation(1, 1)));
            Assert.Equal("ACE(\"BID\")", sheet.GetCellFormula(new CellLocation(1, 1)));
            Assert.Equal(7.0, sheet.GetCellValue(new CellLocation(0, 0)));
            // The counts come from the furthest used cell, not from how many cells are filled: the
            // value at (4, 2) gives 5 rows and 3 columns.
            Assert.Equal((5, 3), (sheet.NonEmptyRowCount, sheet.NonEmptyColumnCount));
        }

        [Fact]
        public void SearchForFunctionsFindsMatchingFormulasOrGivesNull()
        {
            Workbook book = Book.Load(out _, Book.Formula(0, 0, "NEWALERT(1,2,3,4,5)"), Book.Formula(1, 0, "ACE(\"LAST\")"),
                Book.Value(1, 1, "String", "ALERT"), Book.Formula(2, 3, "alertcompare(1,2,3)"));

            // Matching is on whole function names and ignores case, so "alertcompare" is found.
            // The text "ALERT" and the NEWALERT formula do not match a search for "ALERT".
            Assert.Equal(new[] { new CellLocation(0, 0) }, book.Sheets[0].SearchForFunctions("NEWALERT"));
            Assert.Equal(new[] { new CellLocation(2, 3) }, book.Sheets[0].SearchForFunctions("ALERTCOMPARE"));
            // When nothing matches, the search gives null, not an empty array.
            Assert.Null(book.Sheets[0].SearchForFunctions("ALERT"));
            Assert.Null(book.Sheets[0].SearchForFunctions("ACEHIST"));
        }

        [Fact]
        public void ColumnNamesAndEscapedParams()
        {
            // Column numbers are one-based: 27 = 26 + 1 gives "AA", 52 = 2 × 26 gives "AZ", and 0
            // gives an empty name.
            Assert.Equal(new[] { "A", "Z", "AA", "AZ", "" }, new[] { 1, 26, 27, 52, 0 }.Select(Worksheet.GetExcelColumnName));
            // Double quotes are doubled, as formula strings need, and null becomes an empty
            // string.
            Assert.Equal("say \"\"hi\"\"", Worksheet.EscapeFunctionParam("say \"hi\""));
            Assert.Equal("", Worksheet.EscapeFunctionParam(null));
        }
    }
}
