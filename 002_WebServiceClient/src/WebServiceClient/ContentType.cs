namespace WebServiceClient {
	/// <summary>
	/// コンテンツの種類を表す値です。
	/// </summary>
	public enum ContentType {
		/// <summary>
		/// 不明です。
		/// </summary>
		Unknown,

		/// <summary>
		/// バイナリ ファイルです。
		/// </summary>
		Stream,

		/// <summary>
		/// テキスト ファイルです。
		/// </summary>
		Text,

		/// <summary>
		/// HTML 文書ファイルです。
		/// </summary>
		HTML,

		/// <summary>
		/// XHTML 文書ファイルです。
		/// </summary>
		XHTML,

		/// <summary>
		/// XML 文書ファイルです。
		/// </summary>
		XML,

		// テキスト
		/// <summary>
		/// HDML 文書ファイルです。
		/// </summary>
		HDML,

		/// <summary>
		/// CSS 文書ファイルです。
		/// </summary>
		CSS,

		/// <summary>
		/// JS 文書ファイルです。
		/// </summary>
		JS,

		/// <summary>
		/// CSV 文書ファイルです。
		/// </summary>
		CSV,

		/// <summary>
		/// TSV 文書ファイルです。
		/// </summary>
		TSV,

		// ドキュメント
		/// <summary>
		/// PDF 文書ファイルです。
		/// </summary>
		PDF,

		/// <summary>
		/// Excel 文書ファイルです。
		/// </summary>
		Excel,

		/// <summary>
		/// Word 文書ファイルです。
		/// </summary>
		Word,

		/// <summary>
		/// PowerPoint 文書ファイルです。
		/// </summary>
		PowerPoint,


		// 画像
		/// <summary>
		/// JPEG 文書ファイルです。
		/// </summary>
		JPEG,

		/// <summary>
		/// JPEG2000 文書ファイルです。
		/// </summary>
		JPEG2000,

		/// <summary>
		/// GIF 文書ファイルです。
		/// </summary>
		GIF,

		/// <summary>
		/// PNG 文書ファイルです。
		/// </summary>
		PNG,

		/// <summary>
		/// BMP 文書ファイルです。
		/// </summary>
		BMP,

		/// <summary>
		/// TIFF 文書ファイルです。
		/// </summary>
		TIFF,


		// 音声
		/// <summary>
		/// MIDI 文書ファイルです。
		/// </summary>
		MIDI,

		/// <summary>
		/// WAV 文書ファイルです。
		/// </summary>
		WAV,

		/// <summary>
		/// WMA 文書ファイルです。
		/// </summary>
		WMA,

		/// <summary>
		/// MP3 文書ファイルです。
		/// </summary>
		MP3,

		/// <summary>
		/// OGGV 文書ファイルです。
		/// </summary>
		OGGV,


		// 動画
		/// <summary>
		/// SWF 文書ファイルです。
		/// </summary>
		SWF,

		/// <summary>
		/// FLV 文書ファイルです。
		/// </summary>
		FLV,

		/// <summary>
		/// MPEG4 文書ファイルです。
		/// </summary>
		MPEG4,

		/// <summary>
		/// WMV 文書ファイルです。
		/// </summary>
		WMV,

		/// <summary>
		/// RM 文書ファイルです。
		/// </summary>
		RM,

		/// <summary>
		/// QT 文書ファイルです。
		/// </summary>
		QT,

		/// <summary>
		/// OGGT 文書ファイルです。
		/// </summary>
		OGGT,
		
		// 圧縮
		/// <summary>
		/// TAR 文書ファイルです。
		/// </summary>
		TAR,

		/// <summary>
		/// CAB 文書ファイルです。
		/// </summary>
		CAB,

		/// <summary>
		/// ZIP 文書ファイルです。
		/// </summary>
		ZIP,

		/// <summary>
		/// LZH 文書ファイルです。
		/// </summary>
		LZH,

		/// <summary>
		/// RAR 文書ファイルです。
		/// </summary>
		RAR
	}
}
