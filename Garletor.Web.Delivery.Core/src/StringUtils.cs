using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// String helpers: name casing for JSON, message formatting and wildcard matching.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// How property names are cased: None leaves them as written, Lower gives lower camel case.
        /// </summary>
        public enum CamelCase
        {
            None,
            Lower
        }

        /// <summary>
        /// Lower camel case lowers the leading run of capitals except the last one before a
        /// lower-case letter: "PublicationId" gives "publicationId", "URLPath" "urlPath", "URI" "uri".
        /// </summary>
        public static string ToCamelCase(string value, CamelCase camelCase)
        {
            if (camelCase == CamelCase.None || string.IsNullOrEmpty(value) || !char.IsUpper(value[0]))
            {
                return value;
            }

            char[] chars = value.ToCharArray();
            for (int i = 0; i < chars.Length && char.IsUpper(chars[i]); i++)
            {
                if (i > 0 && i + 1 < chars.Length && !char.IsUpper(chars[i + 1]))
                {
                    // The capital before a lower-case letter starts the next word.
                    if (char.IsLower(chars[i + 1]))
                    {
                        break;
                    }
                }
                chars[i] = char.ToLowerInvariant(chars[i]);
            }
            return new string(chars);
        }

        /// <summary>
        /// string.Format; without arguments the text is returned as it is.
        /// </summary>
        public static string Format(string format, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return format;
            }
            return string.Format(format, args);
        }

        /// <summary>
        /// Matches the whole text against a pattern where '*' stands for any run of characters and
        /// '?' for one character, ignoring case.
        /// </summary>
        public static bool Match(string path, string wildcardPattern)
        {
            if (path == null || wildcardPattern == null)
            {
                return false;
            }

            var regex = new StringBuilder("^");
            foreach (char c in wildcardPattern)
            {
                switch (c)
                {
                    case '*':
                        regex.Append(".*");
                        break;
                    case '?':
                        regex.Append('.');
                        break;
                    default:
                        regex.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }
            regex.Append('$');
            return Regex.IsMatch(path, regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
