using System;
using System.IO;
using System.Windows.Forms;
using WebServiceClient;
using WebServiceClient.Net;
using WebServiceClient.Text;
using Xunit;

namespace Tests
{
	public class HelperTests
	{
		[Fact]
		public void NaturalComparerOrdersNumbersByValue()
		{
			var comparer = new NaturalComparer(NaturalSortOrder.Ascending, NaturalComparerOptions.Default);
			// Full-width '１', letter case and the space in "part 3" do not change the order.
			// Digits compare by value, so "part10" comes last.
			var names = new[] { "part10", "Part2", "part１", "part 3" };
			Array.Sort(names, comparer.Compare);
			Assert.Equal(new[] { "part１", "Part2", "part 3", "part10" }, names);

			comparer.SortOrder = NaturalSortOrder.Descending;
			// Descending reverses the numeric order: "a2" now sorts after "a10".
			Assert.True(comparer.Compare("a2", "a10") > 0);
		}

		[Fact]
		public void ReplaceInvalidFileNameCharsKeepsTheTitleReadable()
		{
			// '/' becomes full-width '／' so the title stays readable, while '\0' becomes '_'.
			Assert.Equal("a／b\0c".Replace("\0", "_"), FileIOHelper.ReplaceInvalidFileNameChars("a/b\0c"));
		}

		[Fact]
		public void NtfsFileStreamOpensAndDeletesFiles()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			string path = FileIOHelper.GetTempFileName(dir, "nic");
			Assert.True(File.Exists(path));
			using (var stream = StreamHelper.GetNtfsFileStream(path, FileMode.Open, FileAccess.Write))
				stream.Write(new byte[] { 1, 2, 3 }, 0, 3);
			Assert.Equal(3, new FileInfo(path).Length);
			using (var stream = StreamHelper.GetNtfsFileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 0, true))
				Assert.True(stream.IsAsync);
			StreamHelper.DeleteNtfsStream(path);
			Assert.False(File.Exists(path));
			// After the delete, FileMode.Open must fail. FileNotFoundException is itself an
			// IOException.
			Assert.Throws<IOException>(() => StreamHelper.GetNtfsFileStream(path, FileMode.Open, FileAccess.Read, FileShare.None, 0, FileOptions.None));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void CreateFileCopiesTheSourceOverTheWholeTarget()
		{
			string source = Path.GetTempFileName(), target = Path.GetTempFileName();
			File.WriteAllBytes(source, new byte[] { 1, 2, 3 });
			File.WriteAllBytes(target, new byte[10]);
			StreamHelper.CreateFile(target, source, false).Close();
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(target));

			StreamHelper.CreateFile(target, source, true).Close();
			// Pending finalizers run first, so the source is checked only after any finalizer has
			// run.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(source));
			File.Delete(source);
		}

		[Fact]
		public void QueryValuesAndModifierKeys()
		{
			// For a repeated key, the last value wins.
			Assert.Equal("2", HttpHelper.ParseUrlValues("http://127.0.0.1/?a=1&a=2")["a"]);
			Assert.Equal(Keys.Shift | Keys.Control, Windows.MK.ToModifiers(Windows.MK.SHIFT | Windows.MK.CONTROL));
			Assert.Null(new WebCookie().CommentUri);
		}

		[Fact]
		public void FileTimeConversionRoundTrips()
		{
			var local = new DateTime(2009, 4, 24, 5, 17, 24);
			Assert.Equal(local, TimeHelper.FileTimeToTzSpecificLocalTime(TimeHelper.TzSpecificLocalTimeToFileTime(local)));
			Assert.Equal(local, TimeHelper.UnixtimeToLocaltime(TimeHelper.LocaltimeToUnixtime(local)));
			// The result must equal seconds since 1970 UTC for the same local time.
			Assert.Equal(new DateTimeOffset(local).ToUnixTimeSeconds(), TimeHelper.LocaltimeToUnixtime(local));
		}
	}
}
