/*
 * Checks how a workbook sends formula calls to its executer, the data provider that answers them,
 * and turns the answers into cell values. A test workbook is built with an active item and loaded
 * from XML, and RecalculateSheets then asks the executer once for each function cell. The tests
 * cover filling in the active item, answering from the active context, error arguments, a provider
 * that throws, and the default executer.
 */
using System.Linq;
using FarPoint.CalcEngine;
using Lanralin.Core;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class FunctionCallTests
    {
        [Fact]
        public void RecalculateSheetsCallsBeforeRecalcOnceAndCalculatesEverySheet()
        {
            RecordingExecuter executer = new RecordingExecuter();
            Workbook book = new Workbook(executer);
            book.SetActiveItem(Book.Ibm);
            Assert.True(book.LoadFromXml(Book.Xml(Book.Formula(0, 0, "ACE(\"LAST\")"), Book.Formula(2, 1, "ACE(\"BID\")"))));

            // The test workbook has two sheets, and BeforeRecalc runs once for the whole workbook
            // rather than once per sheet.
            book.RecalculateSheets();

            Assert.Equal(1, executer.Recalcs);
            Assert.Equal("ACE:LAST", book.Sheets[0].GetCellValue(0, 0));
            Assert.Equal("ACE:BID", book.Sheets[1].GetCellValue(2, 1));
        }

        [Fact]
        public void ZeroOrMissingItemBecomesTheActiveItem()
        {
            // Each cell uses a zero, a missing symbol or a "0" string in place of the item. The
            // cells are asked about by their R1C1 labels.
            Workbook book = Book.Load(out RecordingExecuter executer, Book.Formula(0, 0, "ACEX(0,\"A\",\"B\")"), Book.Formula(0, 1, "ACE(\"LAST\")"),
                Book.Formula(0, 2, "ACE(\"IBM\",\"LAST\")"), Book.Formula(0, 3, "ACEPARAM(\"P\")"), Book.Formula(0, 4, "WMA(\"0\",5)"), Book.Formula(0, 5, "ACE(0,\"BID\")"));

            book.RecalculateSheets();

            // ArgsOf uses Single, so each of these cells was asked exactly once. A numeric 0 or
            // the string "0" becomes the active item, while a real symbol such as "IBM" is passed
            // on unchanged.
            Assert.Equal(new object[] { Book.Ibm, "A", "B" }, executer.ArgsOf("R1C1"));
            Assert.Equal(new object[] { Book.Ibm, "LAST" }, executer.ArgsOf("R1C2"));
            Assert.Equal(new object[] { "IBM", "LAST" }, executer.ArgsOf("R1C3"));
            Assert.Equal(new object[] { Book.Ibm, "P" }, executer.ArgsOf("R1C4"));
            // The number 5 in WMA arrives as the double 5.0, as formula numbers do.
            Assert.Equal(new object[] { Book.Ibm, 5.0 }, executer.ArgsOf("R1C5"));
            Assert.Equal(new object[] { Book.Ibm, "BID" }, executer.ArgsOf("R1C6"));
        }

        [Fact]
        public void ActiveItemAndContextNeedAnExecuter()
        {
            // Setting the item or the context needs an executer, and a null item is refused even
            // when there is one.
            Assert.Throws<AceException>(() => new Workbook().SetActiveItem(Book.Ibm));
            Assert.Throws<AceException>(() => new Workbook().SetActiveContext(new Context()));
            Assert.Throws<AceException>(() => new Workbook(new RecordingExecuter()).SetActiveItem(null));
        }

        [Fact]
        public void ContextGivesItsSymbolOrNamedValueAndValueErrorWithoutOne()
        {
            Workbook book = Book.Load(out RecordingExecuter executer, Book.Formula(0, 0, "ACE(\"context\")"), Book.Formula(0, 1, "ACE(\"Context\",\"Rate\")"));
            book.RecalculateSheets();
            // Before any context is set, asking for the context gives #VALUE!.
            Assert.Equal(CalcError.Value, book.Sheets[0].GetCellValue(0, 0));

            CoreStringObject context = new CoreStringObject { Symbol = "Desk" };
            context["Rate"] = 0.05;
            book.SetActiveContext(context);
            book.RecalculateSheets();

            // Once a context is set, "context" gives its symbol and "Context","Rate" gives its
            // named value. Both spellings are answered by the context, and the executer is never
            // asked.
            Assert.Equal("Desk", book.Sheets[0].GetCellValue(0, 0));
            Assert.Equal(0.05, book.Sheets[0].GetCellValue(0, 1));
            Assert.Empty(executer.Calls);
        }

        [Theory]
        [InlineData("NEWFIELD(\"F\",1)", "userformula")]
        [InlineData("DOFIORDER(1,2,3,4)", "dofi")]
        [InlineData("DOFIORDERIF(1,2,3,4,5)", "dofi")]
        [InlineData("NEWALERT(1,2,3,4,5)", "alert")]
        [InlineData("ACESTYLE(1,2)", "style")]
        public void ExecuterSeesTheCallKind(string formula, string kind)
        {
            Workbook book = Book.Load(out RecordingExecuter executer, Book.Formula(0, 0, formula));

            book.RecalculateSheets();

            // UserPseudoKind is read inside GetFuncData, so it shows the kind the workbook set for
            // the call that is in progress.
            Assert.Equal(kind, Assert.Single(executer.Calls).Kind);
        }

        [Fact]
        public void OnlyNewAlertIsAskedWithAnErrorArgument()
        {
            // AVERAGE of the empty cell Z1 divides by zero, so A1 holds #DIV/0!, and that error is
            // then fed into the other formulas.
            Workbook book = Book.Load(out RecordingExecuter executer, Book.Formula(0, 0, "AVERAGE(Z1)"),
                Book.Formula(0, 1, "NEWALERT(A1,A1,3,4,5)"), Book.Formula(0, 2, "ACE(A1,\"LAST\")"), Book.Formula(0, 3, "NEWALERT(1,2,A1,4,5)"));

            book.RecalculateSheets();

            // Only the NEWALERT call with the error in its first two arguments reaches the
            // executer, with the error objects passed on as they are.
            Assert.Equal(new object[] { CalcError.DivideByZero, CalcError.DivideByZero, 3.0, 4.0, 5.0 }, Assert.Single(executer.Calls).Args);
            // The answer ends with "5" because the recording executer answers with the last
            // argument, 5.0.
            Assert.Equal("NEWALERT:5", book.Sheets[0].GetCellValue(0, 1));
            // ACE with an error argument, and NEWALERT with the error in its third place, both
            // give the error without asking the executer.
            Assert.Equal(CalcError.DivideByZero, book.Sheets[0].GetCellValue(0, 2));
            Assert.Equal(CalcError.DivideByZero, book.Sheets[0].GetCellValue(0, 3));
        }

        [Fact]
        public void ExecuterThatThrowsGivesNotAvailable()
        {
            Workbook book = Book.Load(out RecordingExecuter executer, Book.Formula(0, 0, "ACE(\"LAST\")"));
            executer.Throw = true;

            book.RecalculateSheets();

            // An exception from the provider does not escape the recalculation. The cell gets #N/A
            // instead.
            Assert.Equal(CalcError.NotAvailable, book.Sheets[0].GetCellValue(0, 0));
        }

        [Fact]
        public void DefaultExecuterLeavesFunctionCellsEmpty()
        {
            Workbook book = new Workbook(new EmptySpreadFuncExecuter());
            Assert.True(book.LoadFromXml(Book.Xml(Book.Value(0, 0, "Double", "1") + Book.Formula(0, 1, "ACE(A1,\"LAST\")") + Book.Formula(0, 2, "ACEBUTTON(\"Go\",\"exe\",\"x\")"))));

            book.RecalculateSheets();

            Assert.Null(book.Sheets[0].GetCellValue(0, 1));
            Assert.Null(book.Sheets[0].GetCellValue(0, 2));
        }
    }
}
