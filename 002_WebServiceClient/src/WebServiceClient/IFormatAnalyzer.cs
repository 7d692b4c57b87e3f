namespace WebServiceClient
{
	/// <summary>
	/// ダウンロードしたデータの先頭からその形式を調べます。
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public interface IFormatAnalyzer
	{
		/// <summary> 調べた形式 </summary>
		FormatType FormatType { get; }

		/// <summary>
		/// データの先頭を調べ、その形式を表す新しいアナライザーを返します。
		/// </summary>
		IFormatAnalyzer Analyze(byte[] buffer, int count);
	}
}
