using System;
using System.Globalization;
using System.Text;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Date helpers. Formats are written in the Java SimpleDateFormat style the content service
    /// uses (quoted literals such as 'T', S for fractions, a for AM/PM, Z/X for the offset).
    /// </summary>
    public static class TimeUtils
    {
        /// <summary>
        /// The date format of broker criteria values.
        /// </summary>
        public const string DATE_FORMAT = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// Parses the text with the given format; throws FormatException when it does not match.
        /// </summary>
        public static DateTime ParseDate(string date, string format)
        {
            if (date == null)
            {
                throw new ArgumentNullException("date");
            }
            return DateTime.ParseExact(date.Trim(), ToDotNetFormat(format), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
        }

        /// <summary>
        /// Formats a date with a Java-style format.
        /// </summary>
        public static string FormatDate(DateTime date, string format)
        {
            return date.ToString(ToDotNetFormat(format), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a Java-style date format into a .NET custom format string.
        /// </summary>
        private static string ToDotNetFormat(string javaFormat)
        {
            var result = new StringBuilder();
            for (int i = 0; i < javaFormat.Length; i++)
            {
                char c = javaFormat[i];
                if (c == '\'')
                {
                    // '' is a literal quote; 'text' is literal text.
                    if (i + 1 < javaFormat.Length && javaFormat[i + 1] == '\'')
                    {
                        result.Append("\\'");
                        i++;
                        continue;
                    }
                    int end = javaFormat.IndexOf('\'', i + 1);
                    if (end < 0)
                    {
                        end = javaFormat.Length;
                    }
                    foreach (char literal in javaFormat.Substring(i + 1, end - i - 1))
                    {
                        result.Append('\\').Append(literal);
                    }
                    i = end;
                    continue;
                }

                int run = 1;
                while (i + run < javaFormat.Length && javaFormat[i + run] == c)
                {
                    run++;
                }
                switch (c)
                {
                    case 'S':
                        result.Append('f', Math.Min(run, 7));
                        break;
                    case 'a':
                        result.Append("tt");
                        break;
                    case 'Z':
                        result.Append("zzz");
                        break;
                    case 'X':
                        result.Append('K');
                        break;
                    case 'E':
                        result.Append(run >= 4 ? "dddd" : "ddd");
                        break;
                    default:
                        if (char.IsLetter(c) || char.IsWhiteSpace(c))
                        {
                            // y, M, d, H, h, m and s mean the same in both styles; spaces stay spaces.
                            result.Append(c, run);
                        }
                        else
                        {
                            // Separators such as '/' and ':' stay literal whatever the culture.
                            for (int r = 0; r < run; r++)
                            {
                                result.Append('\\').Append(c);
                            }
                        }
                        break;
                }
                i += run - 1;
            }
            return result.ToString();
        }
    }
}
