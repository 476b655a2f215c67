/*
 * String helpers: Replicate repeats a value, as for the heading marker "##" at level 2, and F
 * wraps string.Format.
 */
using System.Text;

namespace DocConvert
{
	static class StringExtensions
	{
		public static string Replicate(this string value, int times)
		{
			var sb = new StringBuilder(value.Length * times);

			for (int i = 0; i < times; i++)
			{
				sb.Append(value);
			}

			return sb.ToString();
		}

		public static string F(this string format, params object[] s)
		{
			return string.Format(format, s);
		}
	}
}
