using System.Runtime.InteropServices;

namespace WebServiceClient
{
	/// <summary>
	/// ダウンロードしたデータの形式を表します。
	/// </summary>
	[ComVisible(true)]
	public enum FormatType
	{
		Unknown,
		Flv,
		Mp4,
		Swf,
	}
}
