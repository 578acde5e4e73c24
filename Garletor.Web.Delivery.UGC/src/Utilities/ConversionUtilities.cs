using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.Web.Delivery.UGC.Utilities
{
	/// <summary>
	/// Utility class to convert some JSON data into .NET Types.
	/// </summary>
	public class ConversionUtilities
	{
		private ConversionUtilities() { }

		/// <summary>
		/// Unspecified kind; used as the Unix epoch for millisecond timestamps.
		/// </summary>
		private static DateTime JAVA_START_DATE = new DateTime(1970, 1, 1, 0, 0, 0);
		private static String PLUS_MINUS_FORMAT = "(\\+|\\-)";
		private static Regex DATE_PATTERN = new Regex("/Date\\((\\d)*(" + PLUS_MINUS_FORMAT + "(\\d)*)?\\)/");
		private static Regex PLUS_MINUS_PATTERN = new Regex(PLUS_MINUS_FORMAT);

		/// <summary>
		/// Returns the JSON String which represents the provided Date.
		/// </summary>
		/// <param name="dateToConvert">the date which to be converted into its JSON string</param>
		/// <returns>the JSON String representing the provided Date</returns>
		public static String ToJSONDate(DateTime? dateToConvert)
		{
			StringBuilder sb = new StringBuilder();
			if (dateToConvert != null)
			{
				// The offset is the one at the current time, not at the date being converted, so
				// across a DST change it can differ from the date's own offset.
				TimeSpan currentOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
				long utcOffsetMinutes = (long)currentOffset.TotalMinutes;
				sb = new StringBuilder("\"\\/Date(");
				sb.Append(ToJavaLongDate((DateTime)dateToConvert));
				// The offset is written as signed hours and minutes, e.g. 120 gives "+0200" and
				// -330 gives "-0530"; zero is left out.
				if (utcOffsetMinutes != 0)
				{
					if (utcOffsetMinutes > 0)
					{
						sb.Append('+');
					}
					else
					{
						sb.Append('-');
					}
					sb.Append(currentOffset.ToString("hhmm"));
				}
				sb.Append(")\\/\"");
			}
			else
			{
				sb.Append("null");
			}
			return sb.ToString();
		}

		private static long ToJavaLongDate(DateTime date)
		{
			// The date is converted to UTC before the epoch is subtracted.
			return (long)(date.ToUniversalTime() - JAVA_START_DATE).TotalMilliseconds;
		}

		/// <summary>
		/// Appends quotes around a given non-empty string and escapes any double-quotes within it.
		/// </summary>
		/// <param name="unEscapedString">The string to escape.</param>
		/// <returns>A String that can be safely sent as a parameter in a JSON-RPC request object.</returns>
		public static String ToJSONString(String unEscapedString)
		{
			StringBuilder sb = new StringBuilder();
			// An empty string is sent as JSON null, the same as a null string.
			if (!String.IsNullOrEmpty(unEscapedString))
			{
				// Backslashes are escaped first, so the backslashes added by the later
				// replacements are not doubled.
				unEscapedString = unEscapedString.Replace("\\", "\\\\");
				unEscapedString = unEscapedString.Replace("\"", "\\\"");
				unEscapedString = unEscapedString.Replace("\n", "\\n");
				unEscapedString = unEscapedString.Replace("\t", "\\t");
				unEscapedString = unEscapedString.Replace("\r", "\\r");
				unEscapedString = unEscapedString.Replace("\b", "\\b");
				unEscapedString = unEscapedString.Replace("\f", "\\f");
				sb.Append('\"').Append(unEscapedString).Append('\"');
			}
			else
			{
				sb.Append("null");
			}
			return sb.ToString();
		}


		/// <summary>
		/// Converts a json string containing a date and converts it to a .Net DateTime Object
		/// </summary>
		/// <param name="stringDate">the date as retrieved from the Json String - ex : "\/Date(1314883003325+0200)\/"</param>
		/// <returns>corresponding DateTime object</returns>
		public static DateTime? parseJSONDate(String stringDate)
		{
			DateTime? dateTime = null;
			if (stringDate != null && !"null".Equals(stringDate))
			{
				if (DATE_PATTERN.IsMatch(stringDate))
				{
					// This strips the "/Date(" prefix of 6 characters and the ")/" suffix of 2,
					// leaving e.g. "1314883003325+0200".
					string cleanedString = stringDate.Substring(6, stringDate.Length - 8);
					// The offset part is dropped. The milliseconds are taken as UTC and converted
					// to local time.
					string[] splitDate = PLUS_MINUS_PATTERN.Split(cleanedString);
					if (splitDate != null && splitDate.Length >= 1)
					{
						try
						{
							Int64 tsLong = Convert.ToInt64(splitDate[0]);
							DateTime orig = new DateTime(1970, 1, 1, 0, 0, 0);

							DateTime ret = orig.AddMilliseconds(tsLong);

							dateTime = ret.ToLocalTime();
						}
						catch (FormatException fe)
						{
							throw new FormatException("Error getting long date out of " + splitDate[0] + ". Full json string was " + stringDate, fe);
						}
					}
				}
			}
			return dateTime;
		}
	}
}
