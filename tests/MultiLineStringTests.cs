using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using WebServiceClient.Text;
using Xunit;

namespace Tests
{
	public class MultiLineStringXmlHolder
	{
		public MultiLineString Text;
		public int After;
	}

	public class MultiLineStringTests
	{
		[Fact]
		public void RemoveLineRemovesWholeLines()
		{
			var text = new MultiLineString("a\r\nb\r\nc\r\nd");
			text.RemoveLine(1, 2);
			Assert.Equal("a\r\nd", text.ToString());

			// The list view works on the same text, so RemoveAt changes it too.
			IList<string> list = text;
			list.RemoveAt(1);
			Assert.Equal("a", text.ToString());
			Assert.Single(list);
		}

		[Fact]
		public void AddThroughTheListAddsALine()
		{
			IList<string> list = new MultiLineString("a\r\nb");
			list.Add("c");
			Assert.Equal(new[] { "a", "b", "c" }, list);
		}

		[Fact]
		public void InsertingBuildersAfterAScanSplitsTheNewLines()
		{
			var text = new MultiLineString("a\r\nb");
			Assert.Equal(2, text.Lines);
			// Lines was already counted, so the inserted "\r\n" must still split into a new line.
			text.Insert(0, new StringBuilder("xyz\r\n"));
			Assert.Equal(new[] { "xyz", "a", "b" }, text.ToArray());
			text.Insert(0, (IMultiLineString)new MultiLineString("\r\n"));
			Assert.Equal(new[] { "", "xyz", "a", "b" }, text.ToArray());
		}

		[Fact]
		public void SettingAnEmptyLineSetsIt()
		{
			var text = new MultiLineString("a\r\n");
			// "a\r\n" has two lines, the second one empty, so index 1 is valid.
			text[1] = "b";
			Assert.Equal("a\r\nb", text.ToString());
		}

		[Fact]
		public void EditingAfterASeparatorKeepsThePreviousLine()
		{
			var text = new MultiLineString("ab\r\nc");
			Assert.Equal(2, text.Lines);
			// Index 5 is the end of "ab\r\nc". Inserting there extends "c", not "ab".
			text.Insert(5, "d");
			Assert.Equal(new[] { "ab", "cd" }, text.ToArray());
		}

		[Fact]
		public void BinaryCopyKeepsTheDefaultSeparator()
		{
			var formatter = new BinaryFormatter();
			using (var stream = new MemoryStream())
			{
				// The "\n" separator must survive the copy, or AppendLine would use another one.
				formatter.Serialize(stream, new MultiLineString("a", "\n"));
				stream.Position = 0;
				var copy = (MultiLineString)formatter.Deserialize(stream);
				copy.AppendLine();
				Assert.Equal("a\n", copy.ToString());
				Assert.Equal(2, copy.Lines);
			}
		}

		[Fact]
		public void XmlCopyReadsTheMembersAfterItAndSplitsLines()
		{
			var serializer = new XmlSerializer(typeof(MultiLineStringXmlHolder));
			var writer = new StringWriter();
			// After follows Text, so reading Text must stop at its end element or After is lost.
			serializer.Serialize(writer, new MultiLineStringXmlHolder { Text = new MultiLineString("a<br>b", "<br>"), After = 7 });
			var copy = (MultiLineStringXmlHolder)serializer.Deserialize(new StringReader(writer.ToString()));
			Assert.Equal(7, copy.After);
			Assert.Equal(new[] { "a", "b" }, copy.Text.ToArray());
			copy.Text.AppendLine();
			Assert.Equal("a<br>b<br>", copy.Text.ToString());
		}
	}
}
