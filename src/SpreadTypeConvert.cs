using System;

using FarPoint.CalcEngine; // for CalcError
using System.Globalization;

namespace Lanralin.SpreadSheet
{
    //just for Spread arg convert
    public class SpreadTypeConvert
    {
        /// <summary>
        /// True only for CalcError values, such as the NotAvailable that AceCustomFunction returns
        /// on failure.
        /// </summary>
        public static bool IsErrorr(object o)
        {
            return o is CalcError;
        }
        /// <summary>
        /// Null, bool, dates and unparsable text all give NaN. Text is parsed with the current
        /// culture, so the result for "1,5" depends on the machine setting.
        /// </summary>
        public static double ToDouble(object o)
        {
            if (o == null)
            {
                return double.NaN;
            }

            if (o is double)
            {
                return (double)o;
            }

            if (o is decimal)
            {
                return (double)(decimal)o;
            }

            if (o is int)
            {
                return (int)o;
            }

            if (o is float || o is long || o is short || o is byte || o is sbyte || o is uint || o is ulong || o is ushort)
            {
                return Convert.ToDouble(o);
            }

            double result;
            if (o is string && double.TryParse(o as string, out result))
            {
                return result;
            }

            return double.NaN;
        }

        public static bool ToBool(object o)
        {
            return CalcConvert.ToBool(o);
        }

        /// <summary>
        /// Text that is not a whole number, such as "1.5" or "", gives 0 rather than an error.
        /// </summary>
        public static int ToInt(object o)
        {
            if (o is string)
            {
                int v;
                if (int.TryParse(o as string, out v))
                {
                    return v;
                }
                else
                {
                    return 0;
                }
            }

            return CalcConvert.ToInt(o);
        }

        /// <summary>
        /// Booleans give "TRUE" or "FALSE", and other non-text values use the current culture. For
        /// example, decimal 0 gives "0", which SetItemOrActive treats as the active item.
        /// </summary>
        public static string ToString(object value)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                else if (value is bool)
                {
                    return (bool)value ? "TRUE" : "FALSE";
                }
                else if (value is string)
                {
                    return (string)value;
                }
                else if (value is CalcArray)
                {
                    throw new InvalidCastException(); // Cannot cast array to string
                }
                else
                {
                    return Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
            catch
            {
                // Any failure, the array case included, surfaces as a bare InvalidCastException
                // without the inner cause.
                throw new InvalidCastException();
            }
        }
    }
}
