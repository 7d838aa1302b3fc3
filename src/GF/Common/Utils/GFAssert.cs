/*
 * Argument guards that throw on null, or on a null or empty string, and always name the parameter
 * "value".
 */
using System;

namespace GF.Common.Utils
{
	public static class GFAssert
	{
		public static void NotNull(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
		}

		public static void NotNullOrEmpty(string value)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentException("A value is required.", "value");
		}
	}
}
