/*
 * Finds by reflection every concrete AceCustomFunction subclass in this assembly and files its
 * single public constructor of zero or one parameter under that parameter's type name. It then
 * builds instances, passing the executer to constructors that take one, and registers them with a
 * FarPoint sheet model. The constructor table is scanned once into a static field. Each later call
 * reads that table and, for Excel, keeps only classes whose attribute says UseInExcel.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using FarPoint.Win.Spread.Model;
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    /// <summary>
    /// load ace custom functions for spread model
    /// support various argument constructors
    /// all functions must inherit AceCustomFunction class
    /// </summary>
    public class SpreadFuncsFactory
    {
        #region public methods


        /// <summary>
        /// Registers every discovered function, and AVG, with the sheet model, passing param to
        /// constructors that take an executer.
        /// </summary>
        public static void LoadCustomFunctions(DefaultSheetDataModel sheetDataModel, ISpreadFuncsExecuter param)
        {
            // forExcel is false here, so functions without the Excel attribute are registered too.
            List<AceCustomFunction> cfList = GetCustomFunctions(param, false);
            foreach (AceCustomFunction cf in cfList)
            {
                sheetDataModel.AddCustomFunction(cf);
            }

            // AVG is created directly and added after the discovered functions.
            sheetDataModel.AddCustomFunction(new AvgFunctionInfo());
        }

        /// <summary>
        /// Runs parameterless constructors first, then, only when param is not null, those taking
        /// the executer, so the list holds the parameterless-built functions first. With param
        /// null, no executer constructor runs.
        /// </summary>
        public static List<AceCustomFunction> GetCustomFunctions(ISpreadFuncsExecuter param, bool forExcel)
        {
            List<AceCustomFunction> cfList = new List<AceCustomFunction>();
            GetCustomFuncsForType(null, forExcel, cfList);  //null arg constructor type

            if (param != null) GetCustomFuncsForType(param, forExcel, cfList); // executer arg constructor type
            return cfList;
        }
        #endregion

        #region private methods


        /// <summary>
        /// Builds one instance per matching constructor and appends it to cfList. A constructor
        /// failure is rethrown as AceException naming the type, which ends the whole load.
        /// </summary>
        private static void GetCustomFuncsForType(ISpreadFuncsExecuter param, bool forExcel, List<AceCustomFunction> cfList)
        {
            List<ConstructorInfo> constructors = GetConstructorForArgType(param, forExcel);
            if (constructors == null)
            {
                return;
            }
            foreach (ConstructorInfo constructor in constructors)
            {
                try
                {
                    ParameterInfo[] ps = constructor.GetParameters();
                    object[] args = null;
                    // The scan admits only constructors with zero or one parameter, so a
                    // constructor with parameters always receives param.
                    if (ps == null || ps.Length == 0)
                    {
                        args = new object[0];
                    }
                    else
                    {
                        args = new object[] { param };
                    }

                    AceCustomFunction cf = constructor.Invoke(args) as AceCustomFunction;
                    cfList.Add(cf);
                }
                catch (Exception ex)
                {
                    throw new AceException(string.Format("Failed to invoke {0}", constructor.DeclaringType.FullName), ex);
                }
            }
        }

        private static List<ConstructorInfo> GetConstructorForArgType(ISpreadFuncsExecuter param, bool forExcel)
        {
            // The scan runs once and is cached statically for all later calls; it keeps every
            // function, and forExcel is applied to what it found on each call. There is no lock
            // around this.
            if (m_ConstructorInfo == null)
            {
                m_ConstructorInfo = GetCustomFunctionConstructors(forExcel);
            }

            if (m_ConstructorInfo == null)
            {
                throw new AceException("No vaild Spread custom functions???");
            }

            List<ConstructorInfo> ret;
            // The key is the parameter type's short Name, e.g. "ISpreadFuncsExecuter", as the scan
            // stored it. A constructor whose one parameter has any other type is filed under that
            // type's name and is never looked up.
            string argTypeName = string.Empty;
            if (param != null)
            {
                argTypeName = typeof(ISpreadFuncsExecuter).Name;
            }

            if (m_ConstructorInfo.TryGetValue(argTypeName, out ret))
            {
                // For Excel only the classes marked [AceSpreadCustomFunction(true)] are used.
                return forExcel ? ret.FindAll(c => c.DeclaringType.GetCustomAttribute<AceSpreadCustomFunctionAttribute>()?.UseInExcel == true) : ret;
            }

            // No constructor of this shape was found; GetCustomFuncsForType then adds nothing.
            return null;
        }

        /// <summary>
        /// Scans the executing assembly for non-abstract classes deriving from AceCustomFunction.
        /// Each class must have exactly one public constructor with zero or one parameter; having
        /// none, or two, stops the scan with AceException.
        /// </summary>
        private static Dictionary<string, List<ConstructorInfo>> GetCustomFunctionConstructors(bool forExcel)
        {
            Dictionary<string, List<ConstructorInfo>> ret = new Dictionary<string, List<ConstructorInfo>>();
            Assembly executing = Assembly.GetExecutingAssembly();
            Type[] types = null;
            try
            {
                // GetTypes throws when some type in the assembly cannot be loaded; that is
                // rethrown as AceException with the assembly name.
                types = executing.GetTypes();
            }
            catch (Exception ex)
            {
                throw new AceException(string.Format("Failed to load types from {0}. {1}", executing.FullName, ex.Message), ex);
            }

            foreach (Type t in types)
            {
                if (t.IsClass == false || t.IsAbstract || t.IsSubclassOf(typeof(AceCustomFunction)) == false)
                {
                    continue;
                }

                ConstructorInfo[] constructors = t.GetConstructors(BindingFlags.Instance | BindingFlags.Public);
                ConstructorInfo selectedConstructor = null;

                foreach (ConstructorInfo constructor in constructors)
                {
                    ParameterInfo[] parameterInfos = constructor.GetParameters();
                    // Constructors with two or more parameters are ignored and do not count
                    // against the one-constructor rule.
                    if (parameterInfos != null && parameterInfos.Length > 1)
                    {
                        continue;
                    }

                    string argType = string.Empty;
                    if (parameterInfos != null && parameterInfos.Length == 1)
                    {
                        argType = parameterInfos[0].ParameterType.Name;
                    }

                    // A second candidate in the same class aborts the scan, e.g. a class with both
                    // a parameterless and an executer constructor.
                    if (selectedConstructor != null)
                    {
                        throw new AceException(argType + " has more then one vaild constructor");
                    }

                    selectedConstructor = constructor;

                    if (ret.ContainsKey(argType) == false)
                    {
                        ret.Add(argType, new List<ConstructorInfo>());
                    }

                    ret[argType].Add(selectedConstructor);
                }

                // A class whose public constructors all take two or more parameters also aborts
                // the scan.
                if (selectedConstructor == null)
                {
                    throw new AceException(string.Format("{0} has no valid constructor ( void or {1}) ", t.FullName, typeof(ISpreadFuncsExecuter).ToString()));
                }
            }

            return ret;
        }

        #endregion

        #region private fields

        /// <summary>
        /// Maps a parameter type name, or "" for a parameterless constructor, to the constructors
        /// found; null until the first lookup.
        /// </summary>
        private static Dictionary<string, List<ConstructorInfo>> m_ConstructorInfo;

        #endregion
    }
}
