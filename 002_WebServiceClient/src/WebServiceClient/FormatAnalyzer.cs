using System.Runtime.InteropServices;

namespace WebServiceClient
{
	/// <summary>
	/// ファイルの先頭のシグネチャから FLV / MP4 / SWF を判別します。
	/// </summary>
	[ComVisible(false)]
	public class FormatAnalyzer : IFormatAnalyzer
	{
		private readonly FormatType _formatType;

		public FormatAnalyzer(FormatType formatType)
		{
			_formatType = formatType;
		}

		/// <summary> 形式を調べる前の既定のアナライザー </summary>
		public static IFormatAnalyzer DefaultAnalyzer
		{
			get { return new FormatAnalyzer(FormatType.Unknown); }
		}

		public FormatType FormatType
		{
			get { return _formatType; }
		}

		public IFormatAnalyzer Analyze(byte[] buffer, int count)
		{
			if (count >= 3 && buffer[0] == 'F' && buffer[1] == 'L' && buffer[2] == 'V')
				return new FormatAnalyzer(FormatType.Flv);
			if (count >= 3 && (buffer[0] == 'F' || buffer[0] == 'C' || buffer[0] == 'Z') && buffer[1] == 'W' && buffer[2] == 'S')
				return new FormatAnalyzer(FormatType.Swf);
			if (count >= 8 && buffer[4] == 'f' && buffer[5] == 't' && buffer[6] == 'y' && buffer[7] == 'p')
				return new FormatAnalyzer(FormatType.Mp4);
			return new FormatAnalyzer(FormatType.Unknown);
		}
	}
}
