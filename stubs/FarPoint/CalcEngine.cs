// Stand-in for the FarPoint spreadsheet component (no registry serves it): the calc engine types
// that Lanralin.SpreadSheet calls, written from those callers.
using System;
using System.Globalization;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// A function that formulas can call by its name.
    /// </summary>
    public abstract class FunctionInfo
    {
        public abstract string Name { get; }

        public abstract int MinArgs { get; }

        public abstract int MaxArgs { get; }

        /// <summary>
        /// A context-sensitive function is evaluated with the formula's own cell as a CalcReference.
        /// </summary>
        public virtual bool IsContextSensitive
        {
            get { return false; }
        }

        public virtual bool IsVolatile()
        {
            return false;
        }

        /// <summary>
        /// Whether argument i may be an error value; otherwise an error there becomes the result.
        /// </summary>
        public virtual bool AcceptsError(int i)
        {
            return false;
        }

        public abstract object Evaluate(object[] args);

        public virtual object Evaluate(object[] args, object context)
        {
            return Evaluate(args);
        }
    }

    /// <summary>
    /// An error value of a formula.
    /// </summary>
    public sealed class CalcError
    {
        public static readonly CalcError NotAvailable = new CalcError("#N/A");
        public static readonly CalcError Value = new CalcError("#VALUE!");
        public static readonly CalcError DivideByZero = new CalcError("#DIV/0!");

        private readonly string m_Text;

        private CalcError(string text)
        {
            m_Text = text;
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    /// <summary>
    /// The cell a formula stands in, 0-based.
    /// </summary>
    public class CalcReference
    {
        public CalcReference(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }
    }

    /// <summary>
    /// The values of a range argument, row by row.
    /// </summary>
    public class CalcArray
    {
        public CalcArray(object[] values)
        {
            Values = values;
        }

        public object[] Values { get; private set; }
    }

    public static class CalcConvert
    {
        /// <summary>
        /// Numbers are true when not zero, null is false, text must be TRUE, FALSE or a number.
        /// </summary>
        public static bool ToBool(object o)
        {
            if (o is string && bool.TryParse((string)o, out bool b))
            {
                return b;
            }

            return o is bool ? (bool)o : ToDouble(o) != 0;
        }

        /// <summary>
        /// Numbers are truncated, null is 0, a bool is 1 or 0, text must be a number.
        /// </summary>
        public static int ToInt(object o)
        {
            return o is bool ? ((bool)o ? 1 : 0) : (int)Math.Truncate(ToDouble(o));
        }

        private static double ToDouble(object o)
        {
            if (o == null)
            {
                return 0;
            }

            if (o is string)
            {
                if (double.TryParse((string)o, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                {
                    return d;
                }
            }
            else if (IsNumber(o))
            {
                return Convert.ToDouble(o, CultureInfo.InvariantCulture);
            }

            throw new InvalidCastException();
        }

        internal static bool IsNumber(object o)
        {
            return o is double || o is int || o is long || o is float || o is decimal || o is short;
        }
    }

    /// <summary>
    /// The built-in AVERAGE: the mean of the numbers among the arguments and inside range arguments.
    /// </summary>
    public class AverageFunctionInfo : FunctionInfo
    {
        public override string Name
        {
            get { return "AVERAGE"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 255; }
        }

        public override object Evaluate(object[] args)
        {
            double sum = 0;
            int count = 0;
            foreach (object arg in args)
            {
                object[] values = arg is CalcArray ? ((CalcArray)arg).Values : new object[] { arg };
                foreach (object value in values)
                {
                    if (value is CalcError)
                    {
                        return value;
                    }

                    if (CalcConvert.IsNumber(value))
                    {
                        sum += Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        count++;
                    }
                }
            }

            return count == 0 ? CalcError.DivideByZero : (object)(sum / count);
        }
    }
}
