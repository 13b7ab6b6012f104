/*
 * Checks workbook upkeep. Cell errors are stored by location until Clear. A file is a system file
 * when it lies under AceFile's SysFolder. Relative folder paths are worked out from a root.
 * Dispose clears the workbook and drops its sheets. The system folder test sets shared state on
 * AceFile.Instance.
 */
using System.IO;
using Lanralin.Core;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class WorkbookUpkeepTests
    {
        [Fact]
        public void CellErrorIsReadBackUntilClear()
        {
            RecordingExecuter executer = new RecordingExecuter();
            Workbook book = new Workbook(executer);
            book.SetCellError(new CellLocation(1, 2), "bad");

            Assert.Equal("bad", book.GetCellError(new CellLocation(1, 2)));
            // Errors are stored by exact location, so (2, 1) does not find the error set at (1,
            // 2).
            Assert.Null(book.GetCellError(new CellLocation(2, 1)));

            // Clear removes the stored errors and also calls the executer's ClearData once.
            book.Clear();

            Assert.Null(book.GetCellError(new CellLocation(1, 2)));
            Assert.Equal(1, executer.Cleared);
        }

        [Fact]
        public void FileUnderTheSystemFolderIsASystemFile()
        {
            string sys = Directory.CreateTempSubdirectory().FullName;
            AceFile.Instance.SysFolder = sys;
            Directory.CreateDirectory(Path.Combine(sys, "sub"));
            string inside = Path.Combine(sys, "sub", "book.xml");
            File.WriteAllText(inside, Book.Xml(Book.Value(0, 0, "Double", "1")));
            Workbook book = new Workbook(new RecordingExecuter());
            Assert.False(book.IsSysFile);

            Assert.True(book.LoadFromFile(inside));
            Assert.True(book.IsSysFile);
            // sys + "x.xml" has no separator, so the file sits beside the folder and only shares
            // its name as a prefix. It therefore does not count as a system file.
            File.Copy(inside, sys + "x.xml");
            Assert.True(book.LoadFromFile(sys + "x.xml"));
            Assert.False(book.IsSysFile);
        }

        [Fact]
        public void RelativeFolderIsThePathBelowTheRoot()
        {
            // The root is cut off and the file name dropped, and the rest comes out in lower case:
            // "/Sub/Deeper/f.xml" gives "/sub/deeper".
            Assert.Equal("/sub/deeper", Workbook.GetRelativeFolder("/data/books", "/data/books/Sub/Deeper/f.xml"));
        }

        [Fact]
        public void DisposeClearsAndDropsTheSheets()
        {
            string path = Book.File(Book.Xml(Book.Value(0, 0, "Double", "1")));
            RecordingExecuter executer = new RecordingExecuter();
            Workbook book = new Workbook(executer);
            Assert.True(book.LoadFromFile(path));

            book.Dispose();

            // Dispose sets the sheets, the active sheet and the file name to null, and calls
            // ClearData once through Clear.
            Assert.Equal((null, null, null, 1), (book.Sheets, book.ActiveSheetData, book.LoadedFileName, executer.Cleared));
        }
    }
}
