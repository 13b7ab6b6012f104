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
            Assert.Null(book.GetCellError(new CellLocation(2, 1)));

            book.Clear();

            Assert.Null(book.GetCellError(new CellLocation(1, 2)));
            Assert.Equal(1, executer.Cleared);
        }
    }
}
