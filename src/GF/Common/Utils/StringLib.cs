using System.Globalization;
using System.Text;

namespace GF.Common.Utils
{
	public static class StringLib
	{
		/// <summary>"Crédito" gives "Credito".</summary>
		public static string RemoveDiacritics(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text.Normalize(NormalizationForm.FormD))
			{
				if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
					sb.Append(c);
			}
			return sb.ToString().Normalize(NormalizationForm.FormC);
		}

		/// <summary>Only the ASCII letters and digits, so the result fits a file name or an XML tag.</summary>
		public static string SanitizeString(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in RemoveDiacritics(text))
			{
				if (c < 128 && char.IsLetterOrDigit(c))
					sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
