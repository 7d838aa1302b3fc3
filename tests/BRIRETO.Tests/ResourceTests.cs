/*
 * Checks that images and strings embedded in the application's assembly load through its resource
 * managers, and that the navigation date pattern keeps an inserted month name as literal text.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using Xunit;

namespace BRIRETO.Tests
{
	public class ResourceTests
	{
		static ResourceManager Manager(string baseName)
		{
			// Resources are looked up by base name in the assembly that contains Program.
			return new ResourceManager(baseName, typeof(BRIRETO.Program).Assembly);
		}

		[Fact]
		public void PropertiesImageLoads()
		{
			Assert.NotNull(BRIRETO.Presentation.Properties.Resources.cancel);
		}

		[Fact]
		public void FrmMainImageLoads()
		{
			Assert.IsAssignableFrom<Image>(Manager("BRIRETO.Presentation.FrmMain").GetObject("tsbNew.Image"));
		}

		[Fact]
		public void NavigationDatePatternKeepsMonthNameLiteral()
		{
			// The month name goes into a DateTime format: its letters must not act as format specifiers.
			string pattern = string.Format(Manager("BRIRETO.Localization.Res").GetString("navigationDatePattern"), "MAY");
			// The pattern is applied to a March date, so "MAY" can only appear if the pattern
			// keeps it as literal text.
			Assert.Contains("MAY", new DateTime(2024, 3, 7).ToString(pattern, CultureInfo.InvariantCulture));
		}
	}
}
