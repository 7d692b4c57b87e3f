using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using WebServiceClient;
using WebServiceClient.NicoVideo;
using Xunit;

namespace Tests
{
	public class NicoFileInfoTests
	{
		[XmlRoot("sample")]
		public class Sample
		{
			[XmlElement("name")]
			public string Name = "";

			[XmlAttribute("count")]
			public int Count;
		}

		/// <summary>Write と ReadIsEconomy を試すための NicoFileInfo。</summary>
		private class EconomyFileInfo : NicoFileInfo
		{
			/// <summary>
			/// Setting the fields directly lets Write run without a download.
			/// </summary>
			public EconomyFileInfo(bool economy) { _videoId = "sm9"; _isEconomy = economy; }
		}

		private static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void FileNamesFollowThePathFormat()
		{
			string format = Path.Combine("videos", "<TITLE>(<ID>).<EXT>");
			// タイトルの中の <EXT> は置き換えず、ファイル名に使えない文字だけを置き換える
			string title = FileIOHelper.ReplaceInvalidFileNameChars("a/b<EXT>");
			// The "/" becomes the full-width "／", which is valid in a file name.
			Assert.StartsWith("a／b", title);
			// "<EXT>" inside the title is kept as it is. Only the placeholders in the format are
			// replaced.
			Assert.Equal(Path.Combine("videos", title + "(sm9).mp4"), NicoFileInfo.GetFileName(format, "sm9", "a/b<EXT>", "mp4"));
			Assert.Equal(Path.Combine("videos", "a／b(sm9).tmp"), NicoFileInfo.GetTemporaryFileName(format, "sm9", "a/b"));
			// A format without "<EXT>" still gets ".tmp" added.
			Assert.Equal("sm9.tmp", NicoFileInfo.GetTemporaryFileName("<ID>", "sm9", "t"));
		}

		[Fact]
		public void NicoReplacesParsesNgUp()
		{
			// The string constructor is non-public, so it is reached through reflection.
			ConstructorInfo parse = typeof(NicoReplaces).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null);
			// Both inputs must parse alike. "x=y=z" splits at the first "=", "=q" has no key and
			// is dropped, and the repeated key "x" keeps its first value.
			foreach (string ngUp in new[] { "%E3%81%82%3D%E3%81%84%26x%3Dy%3Dz%26%3Dq%26x%3Dw", "あ=い&x=y=z&=q&x=w" })
			{
				NicoReplaces replaces = (NicoReplaces)parse.Invoke(new object[] { ngUp });
				Assert.Equal(2, replaces.Count);
				Assert.Equal("い", replaces.FindValue("あ").Replace);
				Assert.Equal("y=z", replaces[1].Replace);
				Assert.Null(replaces.FindValue("q"));
			}
			// An empty string gives an empty list.
			Assert.Equal(0, ((NicoReplaces)parse.Invoke(new object[] { "" })).Count);
		}

		[Fact]
		public void XmlSerializeRoundTripsThroughAFile()
		{
			string dir = NewFolder();
			try
			{
				// Each round trip is run once as a plain file and once through an NTFS stream.
				foreach (bool ntfsStream in new[] { false, true })
				{
					string path = Path.Combine(dir, "settings" + ntfsStream + ".dat");
					SerializeHelper.XmlSerialize(new Sample { Name = "ニコ", Count = 3 }, path, Encoding.Unicode, ntfsStream);
					Sample read = SerializeHelper.XmlDeserialize<Sample>(path, ntfsStream);
					Assert.Equal("ニコ", read.Name);
					Assert.Equal(3, read.Count);
				}
				Assert.Throws<FileNotFoundException>(() => SerializeHelper.XmlDeserialize<Sample>(Path.Combine(dir, "none"), false));
				// This overload parses XML text with an overriding root element.
				Assert.Equal("x", SerializeHelper.XmlDeserialize<Sample>("<packet><name>x</name></packet>", new XmlRootAttribute("packet")).Name);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void WriteStoresTheEconomyModeBesideTheFile()
		{
			string dir = NewFolder();
			try
			{
				MethodInfo readIsEconomy = typeof(NicoFileInfo).GetMethod("ReadIsEconomy", BindingFlags.NonPublic | BindingFlags.Static);
				string path = Path.Combine(dir, "video.tmp");
				File.WriteAllBytes(path, new byte[] { 1 });
				// A file with no stored mode reads as not economy.
				Assert.False((bool)readIsEconomy.Invoke(null, new object[] { path }));
				new EconomyFileInfo(true).Write(path);
				Assert.True((bool)readIsEconomy.Invoke(null, new object[] { path }));
				new EconomyFileInfo(false).Write(path);
				Assert.False((bool)readIsEconomy.Invoke(null, new object[] { path }));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
