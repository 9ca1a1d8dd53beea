// Stand-in for the maker's Neuron framework: general helpers; CStringWithFormat fills a printf-style format ("%d Coins", "%s_%d", "%d%%").
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Neuron
{
	public static partial class CUtilities
	{
		// The conversions the game's formats use: %d (a whole number), %s (text) and %% (a percent sign).
		private static readonly Regex sFormatSpec = new Regex("%[ds%]");

		/// <summary>
		/// The name of the field or property the expression reads (() => mField gives "mField").
		/// </summary>
		public static string GetMemberName<T>(System.Linq.Expressions.Expression<System.Func<T>> inMember)
		{
			return ((System.Linq.Expressions.MemberExpression)inMember.Body).Member.Name;
		}

		/// <summary>
		/// Each conversion takes the next argument. A conversion left without an argument stays in the
		/// text as written.
		/// </summary>
		public static string CStringWithFormat(this string inFormat, params object[] inArgs)
		{
			if (inFormat == null)
			{
				return string.Empty;
			}

			int aNextArg = 0;
			return sFormatSpec.Replace(inFormat, delegate(Match inMatch)
			{
				if (inMatch.Value == "%%")
				{
					return "%";
				}
				if (inArgs == null || aNextArg >= inArgs.Length)
				{
					return inMatch.Value;
				}
				object aArg = inArgs[aNextArg++];
				if (inMatch.Value == "%d" && IsNumber(aArg))
				{
					return Convert.ToInt64(aArg, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
				}
				return Convert.ToString(aArg, CultureInfo.InvariantCulture);
			});
		}

		private static bool IsNumber(object inArg)
		{
			return inArg is sbyte || inArg is byte || inArg is short || inArg is ushort || inArg is int || inArg is uint
				|| inArg is long || inArg is ulong || inArg is float || inArg is double || inArg is decimal;
		}
	}
}
