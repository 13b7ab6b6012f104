/*
 * Checks cell labels and the value conversions used by spreadsheet formulas. Labels are read in
 * both R1C1 and A1 form into zero-based locations, and bad labels either return false or throw.
 * The conversion helpers turn any input into a number, a whole number, a flag or text.
 */
using System;
using FarPoint.CalcEngine;
using FarPoint.Win.Spread.Model;
using Xunit;

namespace Lanralin.SpreadSheet.Tests
{
    public class CellLocationAndConvertTests
    {
        [Fact]
        public void LabelsParseInBothForms()
        {
            CellLocation cell;

            // R1C1 labels are one-based, so the zero-based location (0, 0) is written as R1C1, and
            // "R3C2" and "B3" both name row 2, column 1.
            Assert.Equal("R1C1", new CellLocation(0, 0).GetLabel());
            Assert.True(CellLocation.TryParse("R3C2", out cell));
            Assert.Equal(new CellLocation(2, 1), cell);
            Assert.True(CellLocation.TryParse("B3", out cell));
            Assert.Equal(new CellLocation(2, 1), cell);
            // Only the first cell of a range is kept: "A2:C4" gives row 1, column 0.
            Assert.Equal(new CellLocation(1, 0), CellLocation.Parse("A2:C4"));
            Assert.False(CellLocation.TryParse("3B", out cell));
            // A failed TryParse leaves the out value as CellLocation.None, not as a default
            // location.
            Assert.Equal(CellLocation.None, cell);
            Assert.False(CellLocation.TryParse("R40000C1", out cell));
        }

        [Theory]
        [InlineData("no label")]
        [InlineData("R0C0")]
        public void BadLabelThrowsParseException(string label)
        {
            Assert.Throws<ParseException>(() => CellLocation.Parse(label));
        }

        [Fact]
        public void ConversionsFollowSpreadRules()
        {
            Assert.True(double.IsNaN(SpreadTypeConvert.ToDouble(null)));
            Assert.True(double.IsNaN(SpreadTypeConvert.ToDouble("x")));
            Assert.Equal(3.0, SpreadTypeConvert.ToDouble("3"));
            Assert.Equal(4.0, SpreadTypeConvert.ToDouble(4));
            Assert.Equal(1.5, SpreadTypeConvert.ToDouble(1.5m));
            Assert.Equal(2.5, SpreadTypeConvert.ToDouble(2.5f));
            Assert.Equal(7.0, SpreadTypeConvert.ToDouble(7L));

            // A string that is not a whole number gives 0, while the double 2.9 is cut to 2 rather
            // than rounded.
            Assert.Equal(0, SpreadTypeConvert.ToInt("1.5"));
            Assert.Equal(7, SpreadTypeConvert.ToInt("7"));
            Assert.Equal(2, SpreadTypeConvert.ToInt(2.9));

            Assert.True(SpreadTypeConvert.ToBool("TRUE"));
            Assert.False(SpreadTypeConvert.ToBool(0.0));

            Assert.Equal("TRUE", SpreadTypeConvert.ToString(true));
            Assert.Equal("", SpreadTypeConvert.ToString(null));
            Assert.Throws<InvalidCastException>(() => SpreadTypeConvert.ToString(new CalcArray(new object[0])));

            // Only error objects count as errors; the text of an error, such as "#VALUE!", does
            // not.
            Assert.True(SpreadTypeConvert.IsErrorr(CalcError.Value));
            Assert.False(SpreadTypeConvert.IsErrorr("#VALUE!"));
        }
    }
}
