/*
 * Represents a zero-based row and column and converts it to and from one-based R1C1 labels. Labels
 * of other forms are handed to the Spread model's CellRange.TryParse, and None, (-1,-1), is what a
 * failed parse yields.
 */
using System;
using System.Text.RegularExpressions;

using FarPoint.Win.Spread.Model;

namespace Lanralin.SpreadSheet
{
    /// <summary>
    /// define a cell location in a sheet
    /// </summary>
    public struct CellLocation
    {
        public static readonly CellLocation None = new CellLocation(-1, -1);

        public int Row;
        public int Column;

        public CellLocation(int row, int column)
        {
            this.Row = row;
            this.Column = column;
        }

        /// <summary>
        /// Adds one to each part: Row 0, Column 2 gives "R1C3", the form AceCustomFunction sends as
        /// the cell context.
        /// </summary>
        public string GetLabel()
        {
            return string.Format("R{0}C{1}", this.Row + 1, this.Column + 1);
        }

        /// <summary>
        /// Tries the case-sensitive R1C1 form first, e.g. "R5C2" gives Row 4, Column 1. Anything
        /// else goes to CellRange.TryParse, whose Row and Column are taken as they are.
        /// </summary>
        public static bool TryParse(string cellLabel, out CellLocation cl)
        {
            Match match = Regex.Match(cellLabel, "^R(\\d+)C(\\d+)$");
            short row, column;
            if (match.Success)
            {
                // A number above 32767, or a row or column of 0, is no cell.
                if (!short.TryParse(match.Groups[1].Value, out row) || !short.TryParse(match.Groups[2].Value, out column) || row == 0 || column == 0)
                {
                    cl = None;
                    return false;
                }

                cl = new CellLocation(row - 1, column - 1);
                return true;
            }

            CellRange result;
            if (!CellRange.TryParse(cellLabel, out result))
            {
                cl = None;
                return false;
            }

            cl = new CellLocation(result.Row, result.Column);
            return true;
        }

        public static CellLocation Parse(string cellLabel)
        {
            CellLocation location;
            // Throws ParseException both when parsing fails and when the result equals None.
            if (!TryParse(cellLabel, out location) || location.Equals(None))
            {
                throw new ParseException();
            }

            return location;
        }
    }
}
