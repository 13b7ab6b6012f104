/*
 * Checks the list of custom functions that SpreadFuncsFactory builds by reflection. The full list
 * holds one object for every concrete AceCustomFunction subclass in the assembly. The Excel list
 * holds only those marked UseInExcel. A second test checks AVG against the built-in AVERAGE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class FunctionRegistryTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ForExcelHoldsOnlyTheMarkedFunctionsWhateverTheCallOrder(bool excelFirst)
        {
            // Clearing the factory's static m_ConstructorInfo cache lets each case start fresh.
            // Then the two call orders show that whichever list is built first does not change the
            // other.
            typeof(SpreadFuncsFactory).GetField("m_ConstructorInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            RecordingExecuter executer = new RecordingExecuter();
            List<AceCustomFunction> excel = excelFirst ? SpreadFuncsFactory.GetCustomFunctions(executer, true) : null;
            List<AceCustomFunction> all = SpreadFuncsFactory.GetCustomFunctions(executer, false);
            excel = excel ?? SpreadFuncsFactory.GetCustomFunctions(executer, true);

            Type[] classes = typeof(AceCustomFunction).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(AceCustomFunction)) && !t.IsAbstract).ToArray();
            Assert.Equal(classes.Length, all.Count);
            Assert.Equal(classes.Where(t => t.GetCustomAttribute<AceSpreadCustomFunctionAttribute>()?.UseInExcel == true).OrderBy(t => t.Name), excel.Select(f => f.GetType()).OrderBy(t => t.Name));
            Assert.Subset(all.Select(f => f.Name).ToHashSet(), new HashSet<string> { "ACE", "ACEX", "WBOLL", "ACEBUTTON", "NEWALERT", "ACEBOND" });
            Assert.Subset(excel.Select(f => f.Name).ToHashSet(), new HashSet<string> { "ACE", "ACEX", "WBOLL" });
            Assert.DoesNotContain(excel, f => f.Name == "ACEBUTTON" || f.Name == "NEWALERT" || f.Name == "ACEBOND");
        }

        [Fact]
        public void AvgOfARangeIsItsAverage()
        {
            Workbook book = Book.Load(out _, Book.Value(0, 0, "Double", "1"), Book.Value(1, 0, "Double", "2"), Book.Value(2, 0, "Double", "6"),
                Book.Formula(0, 1, "AVG(A1:A3)"), Book.Formula(1, 1, "AVERAGE(A1:A3)"));

            book.RecalculateSheets();

            // AVG of 1, 2 and 6 is (1 + 2 + 6) / 3 = 3, the same as AVERAGE over that range.
            Assert.Equal(3.0, book.Sheets[0].GetCellValue(0, 1));
            Assert.Equal(book.Sheets[0].GetCellValue(1, 1), book.Sheets[0].GetCellValue(0, 1));
        }
    }
}
