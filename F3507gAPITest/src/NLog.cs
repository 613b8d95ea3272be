/*
 * Writes timestamped lines to the console and reports whether an API result matched the expected
 * error code.
 */
using System;

namespace F3507gAPI_Test
{
	public static class NLog
	{
		private static string AddTimeStamp(string str)
		{
			// The "hh" pattern is a 12-hour clock with no AM/PM, so 13:05:09.042 prints as
			// "01:05:09.042".
			return DateTime.Now.ToString("hh:mm:ss.fff  ") + str;
		}

		internal static void FormatResult(int result, F3507gAPI.Errors expected)
		{
			// A code not defined in Errors still prints, as its number.
			FormatResult((F3507gAPI.Errors)result, expected);
		}
		internal static void FormatResult(F3507gAPI.Errors result, F3507gAPI.Errors expected)
		{
			if(result == expected)
			{
				Write("    Success, got " + result + ", as expected");
			}
			else
			{
				Write("!! Failure, got " + result + ", expected " + expected);
			}
		}

		public static void Write(string txt)
		{
			Console.WriteLine(AddTimeStamp(txt));
		}
	}
}
