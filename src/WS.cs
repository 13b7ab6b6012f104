/*
 * Wraps a FarPoint DefaultSheetDataModel behind IWorksheet, so callers read and write cell values
 * and formulas by CellLocation or by row and column and trigger recalculation. Each cell and
 * calculation member forwards straight to the model. SearchForFunctions scans non-empty cells for
 * formulas that name a function, and two static helpers build column letters and escape quotes for
 * formula text.
 */
using System;
using System.Collections.Generic;
using FarPoint.Win.Spread.Model;
using System.Text.RegularExpressions;
using FarPoint.CalcEngine;

namespace Lanralin.SpreadSheet
{
    /// <summary>
    /// Cell access by CellLocation or by row and column index; both forms reach the same cell.
    /// </summary>
    public interface IWorksheet : IDisposable
    {
        #region Public Properties

        int NonEmptyRowCount { get; }

        int NonEmptyColumnCount { get; }

        #endregion Public Properties

        #region Public Methods

        object GetCellValue(CellLocation cellLocation);
        object GetCellValue(int Row, int Column);
        string GetCellFormula(CellLocation cellLocation);
        string GetCellFormula(int Row, int Column);
        void SetCellValue(CellLocation cellLocation, object val);
        void SetCellValue(int Row, int Column, object val);
        void SetCellFormula(CellLocation cellLocation, string formula);
        void SetCellFormula(int Row, int Column, string formula);
        void Recalculate();
        void RecalculateAll();

        void AddCustomFunction(AceCustomFuncBase func);
        List<CellLocation> SearchForFunctions(string funcName);

        #endregion Public Methods
    }
    public class Worksheet : IWorksheet
    {
        #region Private Fields and Properties

        private DefaultSheetDataModel m_SheetData;

        #endregion Private Fields and Properties

        #region Construction

        /// <summary>
        /// A model of another type leaves m_SheetData null, so later member calls throw
        /// NullReferenceException.
        /// </summary>
        public Worksheet(ISheetDataModel sheetDataModel)
        {
            m_SheetData = sheetDataModel as DefaultSheetDataModel;
        }

        public Worksheet(DefaultSheetDataModel sheetDataModel)
        {
            m_SheetData = sheetDataModel;
        }

        #endregion Construction

        #region Public Methods

        public DefaultSheetDataModel DataModel => m_SheetData;

        public int NonEmptyRowCount => m_SheetData.NonEmptyRowCount;

        public int NonEmptyColumnCount => m_SheetData.NonEmptyColumnCount;
        #endregion Public Methods

        public void AddCustomFunction(AceCustomFuncBase func)
        {
            m_SheetData.AddCustomFunction(func);
        }

        public object GetCellValue(CellLocation cellLocation)
        {
            return m_SheetData.GetValue(cellLocation.Row, cellLocation.Column);
        }

        public object GetCellValue(int row, int column)
        {
            return m_SheetData.GetValue(row, column);
        }

        public string GetCellFormula(CellLocation cellLocation)
        {
            return m_SheetData.GetFormula(cellLocation.Row, cellLocation.Column);
        }

        public string GetCellFormula(int row, int column)
        {
            return m_SheetData.GetFormula(row, column);
        }

        public void SetCellValue(CellLocation cellLocation, object val)
        {
            m_SheetData.SetValue(cellLocation.Row, cellLocation.Column, val);
        }

        public void SetCellValue(int row, int column, object val)
        {
            m_SheetData.SetValue(row, column, val);
        }

        public void SetCellFormula(CellLocation cellLocation, string formula)
        {
            m_SheetData.SetFormula(cellLocation.Row, cellLocation.Column, formula);
        }

        public void SetCellFormula(int row, int column, string formula)
        {
            m_SheetData.SetFormula(row, column, formula);
        }

        public void RecalculateAll()
        {
            m_SheetData.RecalculateAll();
        }

        public void Recalculate()
        {
            m_SheetData.Recalculate();
        }

        /// <summary>
        /// Returns null, not an empty list, when no formula matches, so callers must check for
        /// null.
        /// </summary>
        public List<CellLocation> SearchForFunctions(string funcName)
        {
            // Because funcName sits inside a non-capturing group, an alternation such as
            // "DOFIORDER|DOFISTAGE" finds cells using either function, and each matching cell is
            // listed once.
            List<CellLocation> cells = null;
            // funcName is used as a regular expression pattern, not as a literal name, and matches
            // only as a whole word, so "ALERT" doesn't match "NEWALERT" or "ALERTCOMPARE". Regex
            // metacharacters in the name change the match.
            Regex regex = new Regex("\\b(?:" + funcName + ")\\b", RegexOptions.IgnoreCase);

            // Each Next call returns the next non-empty index after the one given, or -1 when none
            // remains, so starting at -1 walks every non-empty cell row by row.
            int rowIndex = -1;
            while ((rowIndex = m_SheetData.NextNonEmptyRow(rowIndex)) != -1)
            {
                int columnIndex = -1;
                while ((columnIndex = m_SheetData.NextNonEmptyColumnInRow(rowIndex, columnIndex)) != -1)
                {
                    string formula = m_SheetData.GetFormula(rowIndex, columnIndex);
                    if (!string.IsNullOrEmpty(formula))
                    {
                        if (regex.IsMatch(formula))
                        {
                            if (cells == null)
                                cells = new List<CellLocation>();

                            cells.Add(new CellLocation(rowIndex, columnIndex));
                        }
                    }
                }
            }

            return cells;
        }



        #region IDisposable Members

        /// <summary>
        /// Does nothing; the wrapped model is not disposed here.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion

        #region Internal Static method

        /// <summary>
        /// Converts a 1-based column number to letters in bijective base 26: 28 gives modulo 1
        /// ('B') and dividend 1, which then gives 'A', producing "AB"; 26 gives "Z". Zero or
        /// negative numbers return an empty string.
        /// </summary>
        public static string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }

        /// <summary>
        /// Doubles each double quote so the text can sit inside a quoted formula string: say "hi"
        /// becomes say ""hi"". Null or empty input returns an empty string.
        /// </summary>
        public static string EscapeFunctionParam(string paramString)
        {
            return string.IsNullOrEmpty(paramString) ? string.Empty : paramString.Replace("\"", "\"\"");
        }
        #endregion Internal Static method
    }
}
