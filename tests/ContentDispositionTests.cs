using System;
using System.Globalization;
using WebServiceClient.Net;
using Xunit;

namespace Tests
{
	public class ContentDispositionTests
	{
		[Fact]
		public void QuotedParametersAreReadEachOnItsOwn()
		{
			var cd = new ContentDisposition("form-data; name=\"upload\"; filename=\"a.txt\"");
			Assert.Equal("upload", cd["name"]);
			Assert.Equal("a.txt", cd.Filename);
		}

		[Fact]
		public void DatesParseUnderAnyCulture()
		{
			// 16:29:51 at -0500 is 21:29:51 UTC, so all three headers must give this same instant.
			var date = new DateTime(1997, 2, 12, 21, 29, 51, DateTimeKind.Utc);
			CultureInfo culture = CultureInfo.CurrentCulture;
			// A non-English culture makes the parse fail if it reads the English day and month
			// names through the current culture. The finally block restores the culture for later
			// tests.
			CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
			try
			{
				var cd = new ContentDisposition("attachment; filename=a.txt; modification-date=\"Wed, 12 Feb 1997 16:29:51 -0500\"");
				Assert.Equal(date, cd.ModificationDate.ToUniversalTime());
				cd = new ContentDisposition("attachment; filename=a.txt; modification-date=\"12 Feb 1997 16:29:51 -0500\"");
				Assert.Equal(date, cd.ModificationDate.ToUniversalTime());
				cd = new ContentDisposition("attachment; creation-date = \"Wed, 12 Feb 1997 16:29:51 -0500\"");
				Assert.Equal(date, cd.CreationDate.ToUniversalTime());
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ExtendedFileNameKeepsPlusSign()
		{
			// In the extended form '+' is a literal character and must not be turned into a space.
			Assert.Equal("a+b.txt", new ContentDisposition("attachment; filename*=UTF-8''a+b.txt").Filename);
		}
	}
}
