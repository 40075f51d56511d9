// Stand-in for the Microsoft.VisualBasic runtime members this program calls (VB meaning).
using System;
using System.Globalization;

namespace Microsoft.VisualBasic
{
    /// <summary>
    /// Mimics the Visual Basic runtime helpers with plain .NET calls in the current culture,
    /// parsing strings as decimal before any numeric conversion.
    /// </summary>
    public enum CompareMethod { Binary = 0, Text = 1 }

    public static class Constants
    {
        public const CompareMethod vbBinaryCompare = CompareMethod.Binary;
        public const string vbCrLf = "\r\n";
    }

    public static class Strings
    {
        public static string Trim(string s)
        {
            return s == null ? "" : s.Trim(' ');
        }

        public static string Replace(string expression, string find, string replacement, int start = 1, int count = -1, CompareMethod compare = CompareMethod.Binary)
        {
            if (start < 1) throw new ArgumentException("start");
            if (string.IsNullOrEmpty(expression) || start > expression.Length) return "";
            string s = expression.Substring(start - 1);
            if (string.IsNullOrEmpty(find) || count == 0) return s;
            StringComparison cmp = compare == CompareMethod.Text ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var sb = new System.Text.StringBuilder();
            int pos = 0, done = 0, hit;
            while ((count < 0 || done < count) && (hit = s.IndexOf(find, pos, cmp)) >= 0)
            {
                sb.Append(s, pos, hit - pos).Append(replacement);
                pos = hit + find.Length;
                done++;
            }
            return sb.Append(s, pos, s.Length - pos).ToString();
        }

        public static string Format(object expression, string style = "")
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            if (expression == null) return "";
            string text = expression as string;
            if (text != null)
            {
                decimal m;
                double d;
                if (decimal.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, ci, out m)) expression = m;
                else if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, ci, out d)) expression = d;
                else return text;
            }
            IFormattable f = expression as IFormattable;
            return f != null ? f.ToString(style ?? "", ci) : expression.ToString();
        }
    }

    public static class Interaction
    {
        public static object MsgBox(object prompt)
        {
            return (int)System.Windows.Forms.MessageBox.Show(prompt == null ? "" : prompt.ToString());
        }
    }

    public static class DateAndTime
    {
        public static DateTime Now { get { return DateTime.Now; } }
    }

    public static class Conversion
    {
        public static decimal Fix(decimal d) { return decimal.Truncate(d); }
        public static double Fix(double d) { return Math.Truncate(d); }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    public static class Conversions
    {
        private static decimal Parse(string s)
        {
            decimal m;
            if (!decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out m))
                throw new InvalidCastException("Conversion from string \"" + s + "\" is not valid.");
            return m;
        }

        public static int ToInteger(object value)
        {
            // Unlike Visual Basic, which also reads "&H" hex and "&O" octal strings, such strings
            // throw InvalidCastException here.
            return value is string ? Convert.ToInt32(Parse((string)value)) : Convert.ToInt32(value, CultureInfo.CurrentCulture);
        }

        public static long ToLong(object value)
        {
            return value is string ? Convert.ToInt64(Parse((string)value)) : Convert.ToInt64(value, CultureInfo.CurrentCulture);
        }

        public static decimal ToDecimal(object value)
        {
            return value is string ? Parse((string)value) : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
        }

        public static bool ToBoolean(object value)
        {
            bool b;
            if (value is string) return bool.TryParse(((string)value).Trim(), out b) ? b : Parse((string)value) != 0;
            return value is bool ? (bool)value : Convert.ToDecimal(value, CultureInfo.CurrentCulture) != 0;
        }

        public static DateTime ToDate(object value)
        {
            return value is string ? DateTime.Parse((string)value, CultureInfo.CurrentCulture) : Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }

        public static string ToString(DateTime value)
        {
            // A time of day whose date part equals DateTime.MinValue's gives both date and time
            // here, while Visual Basic returns only the time.
            return value.ToString(value.TimeOfDay == TimeSpan.Zero ? "d" : "G", CultureInfo.CurrentCulture);
        }

        public static string ToString(object value)
        {
            if (value == null) return "";
            return value is DateTime ? ToString((DateTime)value) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
