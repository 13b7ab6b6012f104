// Stand-in for the FarPoint spreadsheet component (no registry serves it): the sheet data model
// that Lanralin.SpreadSheet calls, written from those callers. Formulas are function calls,
// numbers, "text", TRUE, FALSE, A1 references and A1:B2 ranges; there are no operators.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FarPoint.CalcEngine;

namespace FarPoint.Win.Spread.Model
{
    public interface ISheetDataModel
    {
    }

    /// <summary>
    /// The cells of one sheet, their formulas and the functions the formulas may call.
    /// </summary>
    public class DefaultSheetDataModel : ISheetDataModel
    {
        #region Private Fields

        private class Cell
        {
            public object Value;
            public string Formula;
            public Func<object> Expression;
        }

        private static readonly Regex s_Token = new Regex(
            @"\G\s*(?:(?<num>-?\d+(?:\.\d+)?(?:[eE][-+]?\d+)?)|""(?<str>(?:[^""]|"""")*)""|(?<bool>TRUE|FALSE)(?![\w(])" +
            @"|(?<ref>[A-Z]+\d+(?::[A-Z]+\d+)?)(?![\w(])|(?<func>[A-Z_][\w.]*)\s*\(|(?<sep>[,)]))",
            RegexOptions.IgnoreCase);

        private SortedDictionary<(int Row, int Column), Cell> m_Cells = new SortedDictionary<(int Row, int Column), Cell>();
        private Dictionary<string, FunctionInfo> m_Functions = new Dictionary<string, FunctionInfo>(StringComparer.OrdinalIgnoreCase);
        private HashSet<(int, int)> m_Updated;
        private HashSet<(int, int)> m_Updating;

        #endregion Private Fields

        public DefaultSheetDataModel()
        {
            AddCustomFunction(new AverageFunctionInfo());
        }

        #region Public Properties

        /// <summary>
        /// When true, SetValue and SetFormula recalculate the sheet.
        /// </summary>
        public bool AutoCalculation { get; set; } = true;

        /// <summary>
        /// The index of the last row that holds a value or a formula, plus one.
        /// </summary>
        public int NonEmptyRowCount
        {
            get { return m_Cells.Count == 0 ? 0 : m_Cells.Keys.Max(k => k.Row) + 1; }
        }

        public int NonEmptyColumnCount
        {
            get { return m_Cells.Count == 0 ? 0 : m_Cells.Keys.Max(k => k.Column) + 1; }
        }

        #endregion Public Properties

        #region Public Methods

        public object GetValue(int row, int column)
        {
            Cell cell;
            return m_Cells.TryGetValue((row, column), out cell) ? cell.Value : null;
        }

        /// <summary>
        /// A value replaces the cell's formula.
        /// </summary>
        public void SetValue(int row, int column, object value)
        {
            Store(row, column, value, null, null);
            if (AutoCalculation) Recalculate();
        }

        /// <summary>
        /// The formula text without a leading "=".
        /// </summary>
        public string GetFormula(int row, int column)
        {
            Cell cell;
            return m_Cells.TryGetValue((row, column), out cell) ? cell.Formula : null;
        }

        /// <summary>
        /// Null or empty clears the formula and its value; a formula that doesn't parse throws
        /// ParseException.
        /// </summary>
        public void SetFormula(int row, int column, string formula)
        {
            if (formula != null && formula.StartsWith("=")) formula = formula.Substring(1);
            if (string.IsNullOrEmpty(formula)) Store(row, column, null, null, null);
            else Store(row, column, null, formula, Parse(formula, row, column));
            if (AutoCalculation) Recalculate();
        }

        /// <summary>
        /// Names match case-insensitively; a function of the same name is replaced.
        /// </summary>
        public void AddCustomFunction(FunctionInfo function)
        {
            m_Functions[function.Name] = function;
        }

        /// <summary>
        /// Parses the formulas read by the Serializer; one that fails throws ParseException unless
        /// ignoreErrors is set, which leaves it unparsed.
        /// </summary>
        public void LoadFormulas(bool ignoreErrors)
        {
            foreach (var pair in m_Cells.Where(p => p.Value.Formula != null && p.Value.Expression == null).ToList())
            {
                try
                {
                    pair.Value.Expression = Parse(pair.Value.Formula, pair.Key.Row, pair.Key.Column);
                }
                catch (ParseException) when (ignoreErrors)
                {
                }
            }
        }

        /// <summary>
        /// There is no dependency tracking here, so this brings every formula cell up to date, as
        /// RecalculateAll does.
        /// </summary>
        public void Recalculate()
        {
            RecalculateAll();
        }

        public void RecalculateAll()
        {
            m_Updated = new HashSet<(int, int)>();
            m_Updating = new HashSet<(int, int)>();
            try
            {
                foreach (var key in m_Cells.Keys.ToList())
                {
                    UpdateCell(key);
                }
            }
            finally
            {
                m_Updated = null;
            }
        }

        /// <summary>
        /// The next row after row that holds a value or a formula; -1 when there is none.
        /// </summary>
        public int NextNonEmptyRow(int row)
        {
            foreach (var key in m_Cells.Keys)
            {
                if (key.Row > row) return key.Row;
            }

            return -1;
        }

        public int NextNonEmptyColumnInRow(int row, int column)
        {
            foreach (var key in m_Cells.Keys)
            {
                if (key.Row == row && key.Column > column) return key.Column;
            }

            return -1;
        }

        #endregion Public Methods

        #region Internal Methods

        internal IEnumerable<(int Row, int Column, object Value, string Formula)> Cells
        {
            get { return m_Cells.Select(p => (p.Key.Row, p.Key.Column, p.Value.Value, p.Value.Formula)); }
        }

        /// <summary>
        /// Keeps a read cell; its formula is parsed by LoadFormulas.
        /// </summary>
        internal void LoadCell(int row, int column, object value, string formula)
        {
            Store(row, column, value, formula, null);
        }

        #endregion Internal Methods

        #region Private Methods

        private void Store(int row, int column, object value, string formula, Func<object> expression)
        {
            if (value == null && formula == null)
            {
                m_Cells.Remove((row, column));
                return;
            }

            m_Cells[(row, column)] = new Cell { Value = value, Formula = formula, Expression = expression };
        }

        /// <summary>
        /// Brings a formula cell up to date once a recalculation; a cell met again while it is
        /// being calculated is a cycle and gives #VALUE!.
        /// </summary>
        private object UpdateCell((int, int) key)
        {
            Cell cell;
            if (!m_Cells.TryGetValue(key, out cell)) return null;
            if (cell.Expression == null || m_Updated == null || m_Updated.Contains(key)) return cell.Value;
            if (!m_Updating.Add(key)) return CalcError.Value;

            cell.Value = cell.Expression();
            m_Updating.Remove(key);
            m_Updated.Add(key);
            return cell.Value;
        }

        private Func<object> Parse(string formula, int row, int column)
        {
            int pos = 0;
            Func<object> expression = ParseExpression(formula, ref pos, row, column);
            if (formula.Substring(pos).Trim().Length > 0) throw new ParseException("Unexpected text in " + formula);
            return expression;
        }

        private Match NextToken(string formula, ref int pos)
        {
            Match token = s_Token.Match(formula, pos);
            if (!token.Success) throw new ParseException("Bad formula " + formula);
            pos += token.Length;
            return token;
        }

        private Func<object> ParseExpression(string formula, ref int pos, int row, int column)
        {
            Match token = NextToken(formula, ref pos);
            if (token.Groups["num"].Success)
            {
                double number = double.Parse(token.Groups["num"].Value, CultureInfo.InvariantCulture);
                return () => number;
            }

            if (token.Groups["str"].Success || token.Groups["bool"].Success)
            {
                object constant = token.Groups["str"].Success ? token.Groups["str"].Value.Replace("\"\"", "\"") : (object)bool.Parse(token.Groups["bool"].Value);
                return () => constant;
            }

            if (token.Groups["ref"].Success)
            {
                CellRange range;
                if (!CellRange.TryParse(token.Groups["ref"].Value, out range)) throw new ParseException("Bad reference in " + formula);
                if (range.RowCount == 1 && range.ColumnCount == 1) return () => UpdateCell((range.Row, range.Column));
                return () => new CalcArray(Enumerable.Range(range.Row, range.RowCount)
                    .SelectMany(r => Enumerable.Range(range.Column, range.ColumnCount).Select(c => UpdateCell((r, c)))).ToArray());
            }

            if (!token.Groups["func"].Success) throw new ParseException("Unexpected " + token.Value + " in " + formula);

            FunctionInfo function;
            if (!m_Functions.TryGetValue(token.Groups["func"].Value, out function)) throw new ParseException("Unknown function " + token.Groups["func"].Value);
            List<Func<object>> args = new List<Func<object>>();
            int close = pos;
            if (NextToken(formula, ref close).Groups["sep"].Value == ")")
            {
                pos = close;
            }
            else
            {
                do
                {
                    args.Add(ParseExpression(formula, ref pos, row, column));
                    token = NextToken(formula, ref pos);
                }
                while (token.Groups["sep"].Value == ",");
                if (token.Groups["sep"].Value != ")") throw new ParseException("Missing ) in " + formula);
            }

            if (args.Count < function.MinArgs || args.Count > function.MaxArgs) throw new ParseException("Wrong argument count for " + function.Name);
            return () => Call(function, args, row, column);
        }

        /// <summary>
        /// Arguments are evaluated left to right; an error argument the function doesn't accept is
        /// the result, and the function is not called.
        /// </summary>
        private object Call(FunctionInfo function, List<Func<object>> args, int row, int column)
        {
            object[] values = args.Select(a => a()).ToArray();
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is CalcError && !function.AcceptsError(i)) return values[i];
            }

            return function.IsContextSensitive ? function.Evaluate(values, new CalcReference(row, column)) : function.Evaluate(values);
        }

        #endregion Private Methods
    }

    /// <summary>
    /// A block of cells from an A1 or A1:B2 label, 0-based.
    /// </summary>
    public class CellRange
    {
        public CellRange(int row, int column, int rowCount, int columnCount)
        {
            Row = row;
            Column = column;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public int RowCount { get; private set; }
        public int ColumnCount { get; private set; }

        public static bool TryParse(string label, out CellRange range)
        {
            range = null;
            Match match = Regex.Match(label ?? "", @"^([A-Z]{1,3})(\d{1,7})(?::([A-Z]{1,3})(\d{1,7}))?$", RegexOptions.IgnoreCase);
            if (!match.Success) return false;

            int row = int.Parse(match.Groups[2].Value) - 1, column = ColumnIndex(match.Groups[1].Value);
            int lastRow = match.Groups[4].Success ? int.Parse(match.Groups[4].Value) - 1 : row;
            int lastColumn = match.Groups[3].Success ? ColumnIndex(match.Groups[3].Value) : column;
            if (row < 0 || lastRow < 0) return false;

            range = new CellRange(Math.Min(row, lastRow), Math.Min(column, lastColumn), Math.Abs(lastRow - row) + 1, Math.Abs(lastColumn - column) + 1);
            return true;
        }

        private static int ColumnIndex(string letters)
        {
            int index = 0;
            foreach (char letter in letters.ToUpperInvariant())
            {
                index = index * 26 + letter - 'A' + 1;
            }

            return index - 1;
        }
    }

    public class ParseException : Exception
    {
        public ParseException()
        {
        }

        public ParseException(string message)
            : base(message)
        {
        }
    }
}
