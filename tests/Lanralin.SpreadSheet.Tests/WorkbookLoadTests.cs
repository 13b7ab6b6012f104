/*
 * Checks loading a workbook from a file or an XML string. A loaded formula is asked about on
 * recalculation, while a formula that does not parse, a missing or broken source, or an empty
 * sheet list makes the load return false. A missing name throws instead. LoadFromFile with no
 * argument reloads the last loaded file.
 */
using System;
using System.IO;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class WorkbookLoadTests
    {
        [Fact]
        public void LoadedFormulaAsksTheExecuterForItsCell()
        {
            RecordingExecuter executer = new RecordingExecuter();
            Workbook book = new Workbook(executer);
            book.SetActiveItem(Book.Ibm);
            string path = Book.File(Book.Xml(Book.Value(0, 0, "String", "IBM") + Book.Formula(0, 1, "ACE(\"LAST\")")));

            Assert.True(book.LoadFromFile(path));
            book.RecalculateSheets();

            var call = Assert.Single(executer.Calls);
            // The cell at row 0, column 1 is asked about under its R1C1 label "R1C2", with the
            // active item put in front of "LAST".
            Assert.Equal(("ACE", "R1C2"), (call.Func, call.Cell));
            Assert.Equal(new object[] { Book.Ibm, "LAST" }, call.Args);
            Assert.Equal("ACE:LAST", book.Sheets[0].GetCellValue(0, 1));
            Assert.Equal("IBM", book.Sheets[0].GetCellValue(0, 0));
        }

        [Theory]
        [InlineData("NOSUCH(1)")]
        [InlineData("ACEX(0,\"A\")")]
        [InlineData("ACE(\"LAST\"")]
        public void FormulaThatDoesNotParseFailsTheLoad(string formula)
        {
            Workbook book = new Workbook(new RecordingExecuter());
            Assert.False(book.LoadFromFile(Book.File(Book.Xml(Book.Formula(0, 0, formula)))));
        }

        [Fact]
        public void MissingOrBadSourceGivesFalseAndAnEmptyNameThrows()
        {
            Workbook book = new Workbook(new RecordingExecuter());

            Assert.False(book.LoadFromFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
            // A file cut off before its closing tags, and XML with an empty Sheets element, both
            // give false.
            Assert.False(book.LoadFromFile(Book.File("<Spread><Data>")));
            Assert.False(book.LoadFromXml("<Spread><Data><Sheets /></Data></Spread>"));
            // Failed loads never set LoadedFileName.
            Assert.Null(book.LoadedFileName);
            // With no file loaded yet, the call with no name has nothing to reload and throws,
            // just as an empty name does.
            Assert.Throws<ArgumentNullException>(() => book.LoadFromFile());
            Assert.Throws<ArgumentNullException>(() => book.LoadFromFile(""));
            Assert.Throws<ArgumentNullException>(() => book.LoadFromXml(null));
        }

        [Fact]
        public void LoadFromFileWithoutANameReloadsTheLoadedFile()
        {
            string path = Book.File(Book.Xml(Book.Value(0, 0, "Double", "1")));
            Workbook book = new Workbook(new RecordingExecuter());
            Assert.True(book.LoadFromFile(path));
            book.Sheets[0].SetCellValue(0, 0, 2.0);

            // Reloading reads the file again and drops the unsaved 2.0.
            Assert.True(book.LoadFromFile());

            Assert.Equal(1.0, book.Sheets[0].GetCellValue(0, 0));
            // After the reload, the active sheet is the first of the newly loaded sheets.
            Assert.Same(book.Sheets[0], book.ActiveSheetData);
        }
    }
}
