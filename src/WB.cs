/*
 * Registers the custom formula functions the spreadsheets expose, and loads, saves and
 * recalculates workbooks made of FarPoint sheet models. Most custom function classes only pass a
 * formula name and an argument range to AceCustomFunction, and a few also set the shared
 * executer's UserPseudoKind before evaluating. WorkbookLoad reads the XML layout
 * Spread/Data/Sheets/Sheet/DataArea into Worksheet objects and writes the same layout back.
 * Workbook loads the sheets, registers custom functions on each model, then loads its formulas. It
 * routes the active item, context, recalculation and clearing through one ISpreadFuncsExecuter and
 * keeps per-cell error text under a lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FarPoint.CalcEngine;
using FarPoint.Win.Spread.Model;
using System.Linq;
using System.IO;
using FarPoint.Win;
using System.Xml;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    #region UserCustomFunctions

    /// <summary>
    /// Unlike the other registrations in this file, WBOLL and WXBOLL carry the
    /// AceSpreadCustomFunction attribute and pass true as the second flag to the base constructor;
    /// WBOLL takes 3 to 4 arguments and WXBOLL 4 to 5.
    /// </summary>
    [AceSpreadCustomFunction(true)]
    public class WBOLL : AceCustomFunction
    {
        public WBOLL(ISpreadFuncsExecuter funcsExecuter) : base(funcsExecuter, "WBOLL", 3, 4, true, true, true) { }
    }

    [AceSpreadCustomFunction(true)]
    public class WXBOLL : AceCustomFunction
    {
        public WXBOLL(ISpreadFuncsExecuter funcsExecuter) : base(funcsExecuter, "WXBOLL", 4, 5, true, true, true) { }
    }


    #endregion UserCustomFunctions

    /// <summary>
    /// ACEBUTTON accepts 3 to 10 arguments; like most classes here it adds no behaviour and relies
    /// on AceCustomFunction with the given name and range.
    /// </summary>
    public class AceButtonFunctionInfo : AceCustomFunction
    {
        public AceButtonFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEBUTTON", 3, 10, true, false, true)
        { }
    }

    public class AcePrevFunctionInfo : AceCustomFunction
    {
        public AcePrevFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEPREV", 1, 1, true, false, true)
        { }
    }

    public class AlertCompareFunctionInfo : AceCustomFunction
    {
        public AlertCompareFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ALERTCOMPARE", 3, 3, true, false, true)
        { }
    }

    public class AlertDistanceFunctionInfo : AceCustomFunction
    {
        public AlertDistanceFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ALERTDISTANCE", 3, 3, true, false, true)
        { }
    }

    public class AceEnvFunction : AceCustomFunction
    {
        public AceEnvFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACEENV", 1, 5, true, false, true)
        { }
    }

    public class NewFieldFunction : AceCustomFunction
    {
        public NewFieldFunction(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "NEWFIELD", 2, 6, true, false, true)
        { }

        /// <summary>
        /// Setting UserPseudoKind before delegating lets the shared executer see "userformula"
        /// while this call is evaluated; this override does not reset it afterwards.
        /// </summary>
        public override object Evaluate(object[] args, object context)
        {
            FuncsExecuter.UserPseudoKind = "userformula";
            return base.Evaluate(args, context);
        }
    }

    public class DofiOrderFunctionInfo : AceCustomFunction
    {
        public DofiOrderFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "DOFIORDER", 4, 5, true, false, true) { }

        /// <summary>
        /// DOFIORDER and DOFIORDERIF both mark evaluation as "dofi" this way; the other DOFI
        /// functions leave UserPseudoKind as it is.
        /// </summary>
        public override object Evaluate(object[] args, object context)
        {
            FuncsExecuter.UserPseudoKind = "dofi";
            return base.Evaluate(args, context);
        }
    }

    public class DofiOrderIfFunctionInfo : AceCustomFunction
    {
        public DofiOrderIfFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "DOFIORDERIF", 5, 6, true, false, true) { }

        public override object Evaluate(object[] args, object context)
        {
            FuncsExecuter.UserPseudoKind = "dofi";
            return base.Evaluate(args, context);
        }
    }

    public class DofiStageFunctionInfo : AceCustomFunction
    {
        /// <summary>
        /// DOFISTAGE accepts 0 to 2 arguments and DOFIRUNTIME below accepts none, so both can be
        /// called with empty parentheses.
        /// </summary>
        public DofiStageFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "DOFISTAGE", 0, 2, true, false, true) { }
    }

    public class DofiSetStageFunctionInfo : AceCustomFunction
    {
        /// <summary>
        /// DOFISETSTAGE accepts 2 to 20 arguments, the widest range registered in this file.
        /// </summary>
        public DofiSetStageFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "DOFISETSTAGE", 2, 20, true, false, true) { }
    }

    public class DofiRunTimeFunctionInfo : AceCustomFunction
    {
        public DofiRunTimeFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "DOFIRUNTIME", 0, 0, true, false, true) { }
    }

    public class DofiOrderCountersFunctionInfo : AceCustomFunction
    {
        public DofiOrderCountersFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "DOFIORDERCOUNTERS", 0, 3, true, false, true) { }
    }

    public class DofiOrderStatusFunctionInfo : AceCustomFunction
    {
        public DofiOrderStatusFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "DOFIORDERSTATUS", 2, 3, true, false, true) { }
    }

    public class NewAlertFunctionInfo : AceCustomFunction
    {
        public NewAlertFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "NEWALERT", 5, 6, true, false, true)
        { }

        public override object Evaluate(object[] args, object context)
        {
            FuncsExecuter.UserPseudoKind = "alert";
            return base.Evaluate(args, context);
        }

        #region IAceExtendedIFunction Members

        /// <summary>
        /// Only arguments at index 0 and 1 may arrive as error values; for example i = 1 returns
        /// true and i = 2 returns false, so errors from the third argument on are not accepted.
        /// </summary>
        public override bool AcceptsError(int i)
		{
			if (i<2) return true;
			return false;
		}

        #endregion
    }

    public class AlertMatchFunctionInfo : AceCustomFunction
    {
        public AlertMatchFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "AlertMatch", 1, 1, true, false, true) { }
    }


    public class AlertACalcDiffCaptionFunctionInfo : AceCustomFunction
    {
        public AlertACalcDiffCaptionFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "AlertACalcDiffCaption", 1, 4, true, false, true) { }
        
    }

    /// <summary>
    /// Shared base for the AlertParam functions: it fixes the three flags passed to
    /// AceCustomFunction, so subclasses supply only a name and an argument range.
    /// </summary>
    public abstract class AlertParamBase : AceCustomFunction
    {
        public AlertParamBase(ISpreadFuncsExecuter funcsExecuter, string name, int minArgs, int maxArgs)
            : base(funcsExecuter, name, minArgs, maxArgs, true, false, true) { }
    }


    public class AlertParamBool : AlertParamBase
    {
        public AlertParamBool(ISpreadFuncsExecuter funcsExecuter): base(funcsExecuter, "AlertParamBool", 1, 2) { }
    }

    public class AlertParamNumber : AlertParamBase
    {
        public AlertParamNumber(ISpreadFuncsExecuter funcsExecuter): base(funcsExecuter, "AlertParamNumber", 1, 5) { }
    }

    public class AlertParamString : AlertParamBase
    {
        public AlertParamString(ISpreadFuncsExecuter funcsExecuter): base(funcsExecuter, "AlertParamString", 1, 2) { }
    }

    public class AlertParamFieldValue : AlertParamBase
    {
        /// <summary>
        /// AlertParamFieldValue is the only AlertParam function that requires exactly three
        /// arguments.
        /// </summary>
        public AlertParamFieldValue(ISpreadFuncsExecuter funcsExecuter) : base(funcsExecuter, "AlertParamFieldValue", 3, 3) { }
    }

    public class AlertParamField : AlertParamBase
    {
        public AlertParamField(ISpreadFuncsExecuter funcsExecuter): base(funcsExecuter, "AlertParamField", 1, 2) { }
    }

    public class AlertParamItem : AlertParamBase
    {
        public AlertParamItem(ISpreadFuncsExecuter funcsExecuter): base(funcsExecuter, "AlertParamItem", 1, 2) { }
    }

    public class AlertParamOperator : AlertParamBase
    {
        public AlertParamOperator(ISpreadFuncsExecuter funcsExecuter): base(funcsExecuter, "AlertParamOperator", 1, 2) { }
    }

    public class AJoinClustersFunction:AceCustomFunction
    {
        public AJoinClustersFunction(ISpreadFuncsExecuter funcsExecuter): base(funcsExecuter, "AJOINCLUSTERS", 2, 10, true, false, true) { }
    }

    public class AceStyleFunctionInfo : AceCustomFunction
    {
        public AceStyleFunctionInfo(ISpreadFuncsExecuter funcsExecuter)
            : base(funcsExecuter, "ACESTYLE", 2, 4, true, false, true)
        { }
        public override object Evaluate(object[] args, object context)
        {
            FuncsExecuter.UserPseudoKind = "style";
            return base.Evaluate(args, context);
        }
    }

    /// <summary>
    /// Reuses FarPoint's AverageFunctionInfo unchanged and only exposes it under the formula name
    /// AVG.
    /// </summary>
    public class AvgFunctionInfo : AverageFunctionInfo
    {
        public override string Name
        {
            get { return "AVG"; }
        }
    }

    public partial class WorkbookLoad
    {
        #region Private Properties

        #endregion Private Properties

        #region Implementation

        /// <summary>
        /// Returns null, after logging, when the file cannot be read or parsed; otherwise it hands
        /// the document to LoadSheetsFromDoc, which may also return null. Clearing XmlResolver
        /// stops the parser from fetching external resources the XML refers to.
        /// </summary>
        public IWorksheet[] LoadSheetsFromFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(fileName);
            }
            catch (Exception e)
            {
                Logger.WriteException(e, "Failed to load " + fileName);
                return null;
            }

            return LoadSheetsFromDoc(doc);
        }

        /// <summary>
        /// Same as LoadSheetsFromFile but parses an XML string; a parse error is logged and gives
        /// null.
        /// </summary>
        public IWorksheet[] LoadSheetsFromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch (Exception e)
            {
                Logger.WriteException(e, "Failed to load form xml ");
                return null;
            }

            return LoadSheetsFromDoc(doc);
        }

        /// <summary>
        /// Builds one Worksheet per Sheet/DataArea element, in document order, so sheet indexes
        /// follow element order. Any failure, including a single unreadable sheet, is logged and
        /// makes the whole load return null.
        /// </summary>
        private IWorksheet[] LoadSheetsFromDoc(XmlDocument document)
        {
            try
            {
                // A document without this node, or with no DataArea elements under it, yields null
                // rather than an empty array.
                XmlNode node = document.SelectSingleNode("Spread/Data/Sheets");
                if (node == null) return null;
                XmlNodeList nodeList = node.SelectNodes("Sheet/DataArea");
                if (nodeList.Count == 0) return null;
                IWorksheet[] sheets = new Worksheet[nodeList.Count];
                for (int i = 0; i < nodeList.Count; i++)
                {
                    XmlNodeReader reader = new XmlNodeReader(nodeList[i]);
                    // Read moves the reader onto the DataArea element itself so the serializer
                    // starts at that element.
                    reader.Read();
                    DefaultSheetDataModel m = (DefaultSheetDataModel)Serializer.CreateObjectInstanceAndDeserialize(reader, typeof(DefaultSheetDataModel));
                    if (m == null) throw new Exception("Bad or missing sheet model element?");
                    // Automatic calculation is turned off so the model does not recalculate on its
                    // own; Workbook recalculates explicitly through RecalculateSheets.
                    m.AutoCalculation = false;
                    sheets[i] = new Worksheet(m);
                }

                return sheets;
            }
            catch (Exception e)
            {
                // TargetInvocationException layers are unwrapped so the log shows the underlying
                // exception.
                Logger.WriteException(GetInnerException(e), "Failed to load FarPoint");
                return null;
            }
        }

        public bool SaveSheetsToFile(string fileName, IWorksheet[] sheets,bool dataOnly)
        {
            // When the file already exists and the full workbook is being saved, UpdateExistsFile
            // updates that file instead of this method writing a new one. A data-only save always
            // overwrites the file.
            if (File.Exists(fileName) && !dataOnly) return UpdateExistsFile(fileName, sheets);

            try
            {
                // Writes the same Spread/Data/Sheets layout that LoadSheetsFromDoc reads, so a
                // saved file can be loaded back.
                using (XmlTextWriter w = new XmlTextWriter(fileName, Encoding.UTF8))
                {
                    w.Formatting = Formatting.Indented;
                    // Writes the XML declaration as a processing instruction at the top of the
                    // file.
                    w.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    w.WriteStartElement("Spread");
                    w.WriteStartElement("Data");
                    w.WriteElementString("EnableCrossSheetReference", "True");
                    w.WriteStartElement("Sheets");

                    // Returning false here still disposes the writer through the using block.
                    if (!CreateSheetsNode(w, sheets))
                        return false;

                    // <!-- /Sheets -->
                    w.WriteEndElement();
                    // <!-- /Data --> 
                    w.WriteEndElement();
                    // <!-- /Spread -->
                    w.WriteEndElement();
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception while writing, such as an InvalidCastException from a sheet that
                // is not a Worksheet in CreateSheetsNode, is logged and reported as false.
                Logger.WriteException(GetInnerException(e), "Failed to Save " + fileName);
                return false;
            }
        }

        /// <summary>
        /// Writes one Sheet element per sheet with a zero-based Index attribute and the sheet's
        /// data model inside it as a DataArea element; it stops with false at the first sheet the
        /// serializer fails on.
        /// </summary>
        private bool CreateSheetsNode(XmlTextWriter xw, IWorksheet[] sheets)
        {
            for (int i = 0; i < sheets.Length; i++)
            {
                xw.WriteStartElement("Sheet");
                xw.WriteAttributeString("Index", i.ToString());
                // Flushing writes out the pending start tag and attribute before
                // Serializer.SerializeData writes through the same writer.
                xw.Flush();

                // The cast requires each sheet to be a Worksheet, since only that class exposes
                // DataModel.
                var sheetData = ((Worksheet)sheets[i]).DataModel;
                if (!Serializer.SerializeData(sheetData, "DataArea", xw))
                    return false;
                xw.WriteEndElement();
                xw.Flush();
            }

            return true;
        }

        /// <summary>
        /// Follows InnerException only through TargetInvocationException layers: a
        /// TargetInvocationException wrapping another one that wraps an IOException returns the
        /// IOException, and any other exception type is returned as is.
        /// </summary>
        private Exception GetInnerException(Exception ex)
        {
            while (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            return ex;
        }

        #endregion Implementation
    }

    /// <summary>
    /// Read-only view of a loaded workbook; Workbook implements it.
    /// </summary>
    public interface IWorkbook : IDisposable
    {
        #region Public Properties

        string LoadedFileName { get; set; }

        IWorksheet[] Sheets { get; }

        #endregion Public Properties

        #region Public Functions

        bool CellChanged { get; }

        bool LoadFromFile(string fileName);

        bool IsSysFile { get; }

        IWorksheet ActiveSheetData { get; }

        EditStat EditStat { get; set; }

        #endregion Public Functions
    }

    public enum EditStat
    {
        CalcReadOnly,
        BeforeEdit,
        AfterEdit,
        AfterSaveAndLoad
    }

    public enum ButtonInfoKind
    {
        None,
        Exe,
        Message,
        Checkbox,
        ComboBox,
        Copy,
        Func
    }

    /// <summary>
    /// The workbook and the functions registered through its AddCustomFunctions share this
    /// executer: functions set UserPseudoKind before evaluating, Workbook calls BeforeRecalc before
    /// recalculating and ClearData from Clear, and stores the active item and context on it.
    /// </summary>
    public interface ISpreadFuncsExecuter
    {
        Item ActiveItem { get; set; }
        Context ActiveContext { get; set; }

        string UserPseudoKind { get; set; }

        void BeforeRecalc();
        object GetFuncData(string func, string cellContext, object[] args);
        void ClearData();
        int NANum { get; }      
    }


    public class Workbook : WorkbookLoad, IWorkbook
    {
        #region Private Properties

        /// <summary>
        /// Stays null when the parameterless constructor is used and FuncsExecuter is never set;
        /// members that need it either check for null or throw.
        /// </summary>
        ISpreadFuncsExecuter m_FuncsExecute;
        IWorksheet[] m_Sheets;
        private int m_CurrSheetIdx;
        /// <summary>
        /// Error text per cell; every access below locks on the dictionary itself.
        /// </summary>
        Dictionary<CellLocation, string> m_CellsError;
        #endregion Private Properties

        #region Public Properties

        /// <summary>
        /// Chains to the parameterless constructor first so the error dictionary exists before the
        /// executer is stored.
        /// </summary>
        public Workbook(ISpreadFuncsExecuter funcsExecute)
            : this()
        {
            m_FuncsExecute = funcsExecute;
        }

        public Workbook()
        {
            m_CellsError = new Dictionary<CellLocation, string>();
        }

        public string LoadedFileName { get; set; }

        /// <summary>
        /// Always false in this class.
        /// </summary>
        public bool CellChanged => false;

        public IWorksheet[] Sheets
        {
            get { return m_Sheets; }
        }

        /// <summary>
        /// Returns null when no sheets are loaded or the current index is past the last sheet.
        /// </summary>
        public virtual IWorksheet ActiveSheetData { get { return m_Sheets == null || m_CurrSheetIdx >= m_Sheets.Length ? null : m_Sheets[m_CurrSheetIdx]; } }

        public ISpreadFuncsExecuter FuncsExecuter
        {
            get { return m_FuncsExecute; }
            set { m_FuncsExecute = value; }
        }

        public EditStat EditStat { get; set; }

        #endregion Public Properties

        #region Public Functions

        /// <summary>
        /// A later call for the same cell replaces the earlier text.
        /// </summary>
        public void SetCellError(CellLocation cell, string err)
        {
            lock (m_CellsError)
                m_CellsError[cell] = err;
        }

        /// <summary>
        /// The error text set for the cell, or null.
        /// </summary>
        public string GetCellError(CellLocation cell)
        {
            string err;
            lock (m_CellsError)
                return m_CellsError.TryGetValue(cell, out err) ? err : null;
        }

        /// <summary>
        /// Reloads from LoadedFileName; if no file name is set, the overload throws
        /// ArgumentNullException.
        /// </summary>
        public bool LoadFromFile()
        {
            return LoadFromFile(LoadedFileName);
        }

        /// <summary>
        /// Sheets is replaced before the result is checked, so a failed load leaves it null.
        /// LoadedFileName changes only after the XML has been parsed into sheets, and InitSheets
        /// then decides the return value.
        /// </summary>
        public virtual bool LoadFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("File Name");
            }

            m_Sheets = LoadSheetsFromFile(fileName);
            if (m_Sheets == null) return false;

            LoadedFileName = fileName;
            return InitSheets();
        }

        /// <summary>
        /// Works like LoadFromFile but leaves LoadedFileName unchanged.
        /// </summary>
        public virtual bool LoadFromXml(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new ArgumentNullException("Xml");
            }

            m_Sheets = LoadSheetsFromXml(xml);
            if (m_Sheets == null) return false;

            return InitSheets();
        }

        /// <summary>
        /// For each sheet, custom functions are added to the model before LoadFormulas, so formulas
        /// that call them are loaded with those functions already registered. AfterLoad runs only
        /// when every sheet loads; an exception on any sheet is logged and returns false, and
        /// sheets handled before it stay initialised.
        /// </summary>
        private bool InitSheets()
        {
            try
            {
                foreach (var lSheet in m_Sheets)
                {
                    var lWorksheet = (Worksheet)lSheet;
                    AddCustomFunctions(lWorksheet);
                    lWorksheet.DataModel.LoadFormulas(false);
                }
            }
            catch (Exception e)
            {
                Logger.WriteException(e, "Failed to load " + (LoadedFileName == null ? " from Xml" : LoadedFileName));
                return false;
            }

            AfterLoad();

            return true;
        }

        public void SetActiveItem(Item item)
        {
            // Throws when either the item or the executer is null.
            if (item == null || FuncsExecuter == null)
                throw new AceException("You must set FuncsExecute fisrt");
            FuncsExecuter.ActiveItem = item;
        }

        public void SetActiveContext(Context context)
        {
            if (FuncsExecuter == null)
                throw new AceException("You must set FuncsExecute fisrt");
            FuncsExecuter.ActiveContext = context;
        }

        public bool IsSysFile
        {
            // False when no file is loaded; otherwise AceFile decides from the path.
            get { return string.IsNullOrEmpty(LoadedFileName) ? false : AceFile.Instance.IsSysPath(LoadedFileName); }
        }

        #endregion Public Functions

        #region Protected Functions

        /// <summary>
        /// Hook for subclasses, called once after every sheet has its functions and formulas
        /// loaded.
        /// </summary>
        protected virtual void AfterLoad()
        {
        }

        /// <summary>
        /// Registers functions on the sheet's model through SpreadFuncsFactory with the workbook's
        /// executer, which may be null if none was set.
        /// </summary>
        protected virtual void AddCustomFunctions(Worksheet sheet)
        {
            SpreadFuncsFactory.LoadCustomFunctions(sheet.DataModel, m_FuncsExecute);
        }

        #endregion Protected Functions

        #region Public Methods

        /// <summary>
        /// Does nothing before a load; otherwise BeforeRecalc runs once, then every sheet
        /// recalculates in array order.
        /// </summary>
        public void RecalculateSheets()
        {
            if (m_Sheets == null) return;

            if (FuncsExecuter != null) FuncsExecuter.BeforeRecalc();

            foreach (var lSheet in m_Sheets)
            {
                lSheet.RecalculateAll();
            }
        }

        /// <summary>
        /// Passes dataOnly = false, so an existing file takes the update path in SaveSheetsToFile.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            return SaveSheetsToFile(fileName, m_Sheets,false);
        }

        public bool SaveDataToFile(string fileName)
        {
            return SaveSheetsToFile(fileName, m_Sheets, true);
        }

        /// <summary>
        /// Lowercases the file's full directory and removes every occurrence of the lowercased root
        /// from it; for example root "C:\Data" and file "C:\Data\Forms\a.xml" give "\forms". The
        /// result is lowercase and keeps the leading separator.
        /// </summary>
        public static string GetRelativeFolder(string rootFolder, string fileName)
        {
            string fullfilepath = Path.GetDirectoryName(Path.GetFullPath(fileName)).ToLower();
            return fullfilepath.Replace(rootFolder.ToLower(), "");
        }

        /// <summary>
        /// Clears executer data and cell errors first, then disposes each sheet and drops the
        /// sheets and the file name; a second call skips the sheet loop because Sheets is already
        /// null.
        /// </summary>
        public virtual void Dispose()
        {
            Clear();
            if (m_Sheets != null)
            {
                foreach (var lIWorksheet in m_Sheets)
                {
                    lIWorksheet.Dispose();
                }

                m_Sheets = null;
            }

            LoadedFileName = null;
        }

        /// <summary>
        /// Clears executer data as well as cell errors; loaded sheets are kept.
        /// </summary>
        public virtual void Clear()
        {
            if (FuncsExecuter != null) FuncsExecuter.ClearData();
            if (m_CellsError != null)
                lock (m_CellsError)
                    m_CellsError.Clear();
        }

        #endregion Public Methods
    }
}
