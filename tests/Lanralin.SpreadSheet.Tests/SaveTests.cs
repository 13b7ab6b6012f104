/*
 * Checks saving a workbook to an XML file. A new file can be loaded back with the same cells.
 * Saving over an existing file keeps its other elements unless only data is written, and a file
 * with no sheets part is left untouched. Files are made in the temp folder and reloaded with a
 * fresh workbook to compare.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class SaveTests
    {
        [Fact]
        public void NewFileLoadsBackWithTheSameCells()
        {
            Workbook book = Book.Load(out _, Book.Value(0, 0, "String", "IBM"), Book.Formula(0, 1, "ACE(\"LAST\")"), Book.Value(1, 0, "Double", "2.5"), Book.Value(1, 1, "Boolean", "True"));
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            Assert.True(book.SaveToFile(path));

            Workbook loaded = new Workbook(new RecordingExecuter());
            Assert.True(loaded.LoadFromFile(path));
            IWorksheet sheet = loaded.Sheets[0];
            // The reloaded workbook has not been recalculated, so the formula cell is still null.
            // The other values keep their string, double and boolean types.
            Assert.Equal(new object[] { "IBM", null, 2.5, true }, new[] { sheet.GetCellValue(0, 0), sheet.GetCellValue(0, 1), sheet.GetCellValue(1, 0), sheet.GetCellValue(1, 1) });
            // Only the formula text is saved, not the executer's answer.
            Assert.Equal("ACE(\"LAST\")", sheet.GetCellFormula(0, 1));
        }

        [Fact]
        public void SavingOverAFileKeepsItsOtherElementsAndDataOnlyOverwrites()
        {
            // Two sheets are written, plus a Presentation element that the workbook does not read.
            string path = Book.File(Book.Xml(Book.Value(0, 0, "Double", "1"), Book.Value(0, 0, "Double", "2")).Replace("</Spread>", "<Presentation Zoom=\"2\" /></Spread>"));
            Workbook book = new Workbook(new RecordingExecuter());
            Assert.True(book.LoadFromFile(path));
            book.Sheets[1].SetCellValue(3, 4, "new");

            // SaveToFile writes into the existing document, so the Presentation element stays.
            book.SaveToFile(path);

            Assert.Contains("<Presentation Zoom=\"2\" />", File.ReadAllText(path));
            Workbook loaded = new Workbook(new RecordingExecuter());
            Assert.True(loaded.LoadFromFile(path));
            Assert.Equal(2, loaded.Sheets.Length);
            Assert.Equal("new", loaded.Sheets[1].GetCellValue(3, 4));
            Assert.Equal(1.0, loaded.Sheets[0].GetCellValue(0, 0));

            // SaveDataToFile writes only the data, so the Presentation element goes but the edited
            // cell remains.
            book.SaveDataToFile(path);

            Assert.DoesNotContain("Presentation", File.ReadAllText(path));
            Assert.True(loaded.LoadFromFile(path));
            Assert.Equal("new", loaded.Sheets[1].GetCellValue(3, 4));
        }

        [Fact]
        public void FileWithoutSheetsIsLeftAsItWas()
        {
            Workbook book = Book.Load(out _, Book.Value(0, 0, "Double", "1"));
            string path = Book.File("<Other />");

            // With no sheets part to write into, the save returns false and does not change the
            // file.
            Assert.False(book.SaveToFile(path));

            Assert.Equal("<Other />", File.ReadAllText(path));
        }
    }
}
