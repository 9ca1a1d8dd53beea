// Stand-in for the maker's Neuron framework: general helpers; CStringWithFormat fills a printf-style format ("%d Coins", "%s_%d", "%.2f", "%@", "%%").
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Neuron
{
	public static partial class CUtilities
	{
		// %[n$][flags][width][.precision][length]conversion
		private static readonly Regex sFormatSpec = new Regex(@"%(?:(\d+)\$)?([-+ 0#]*)(\d*)(?:\.(\d+))?(?:hh|h|ll|l|q|L|z|j|t)?([diuxXfFs@%])");

		/// <summary>
		/// Each conversion takes the next argument (or the n-th one for "%n$d"). A conversion left
		/// without an argument stays in the text as written.
		/// </summary>
		public static string CStringWithFormat(string inFormat, params object[] inArgs)
		{
			if (inFormat == null)
			{
				return string.Empty;
			}

			int aNextArg = 0;
			return sFormatSpec.Replace(inFormat, delegate(Match inMatch)
			{
				char aConversion = inMatch.Groups[5].Value[0];
				if (aConversion == '%')
				{
					return "%";
				}

				int aArgIndex = inMatch.Groups[1].Success ? int.Parse(inMatch.Groups[1].Value) - 1 : aNextArg++;
				if (inArgs == null || aArgIndex < 0 || aArgIndex >= inArgs.Length)
				{
					return inMatch.Value;
				}

				string aFlags = inMatch.Groups[2].Value;
				string aText = FormatArgument(inArgs[aArgIndex], aConversion, inMatch.Groups[4].Success ? int.Parse(inMatch.Groups[4].Value) : -1);
				if (aFlags.Contains("+") && "dif".IndexOf(aConversion) >= 0 && !aText.StartsWith("-"))
				{
					aText = "+" + aText;
				}

				int aWidth = inMatch.Groups[3].Value.Length > 0 ? int.Parse(inMatch.Groups[3].Value) : 0;
				if (aFlags.Contains("-"))
				{
					return aText.PadRight(aWidth);
				}
				if (aFlags.Contains("0") && "diuxXfF".IndexOf(aConversion) >= 0 && aText.Length < aWidth)
				{
					bool aSigned = aText.StartsWith("-") || aText.StartsWith("+");
					return aSigned ? aText[0] + aText.Substring(1).PadLeft(aWidth - 1, '0') : aText.PadLeft(aWidth, '0');
				}
				return aText.PadLeft(aWidth);
			});
		}

		private static string FormatArgument(object inArg, char inConversion, int inPrecision)
		{
			CultureInfo aCulture = CultureInfo.InvariantCulture;
			switch (inConversion)
			{
			case 'd':
			case 'i':
			case 'u':
				return IsNumber(inArg) ? Convert.ToInt64(inArg, aCulture).ToString(aCulture) : Convert.ToString(inArg, aCulture);
			case 'x':
				return Convert.ToInt64(inArg, aCulture).ToString("x", aCulture);
			case 'X':
				return Convert.ToInt64(inArg, aCulture).ToString("X", aCulture);
			case 'f':
			case 'F':
				return Convert.ToDouble(inArg, aCulture).ToString("F" + (inPrecision < 0 ? 6 : inPrecision), aCulture);
			default:
				string aText = inArg == null ? "(null)" : Convert.ToString(inArg, aCulture);
				return (inPrecision >= 0 && aText.Length > inPrecision) ? aText.Substring(0, inPrecision) : aText;
			}
		}

		private static bool IsNumber(object inArg)
		{
			return inArg is sbyte || inArg is byte || inArg is short || inArg is ushort || inArg is int || inArg is uint
				|| inArg is long || inArg is ulong || inArg is float || inArg is double || inArg is decimal;
		}
	}
}
