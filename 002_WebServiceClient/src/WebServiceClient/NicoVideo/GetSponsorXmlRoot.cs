using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// <para>GetSponsorのXML要素</para>
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	[DebuggerDisplay("ResultSucceed = {ResultSucceed}, AvailableCount = {AvailableCount}")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[XmlTypeAttribute("GetSponsorXmlRoot")]
	public class GetSponsorXmlRoot
	{
		
		/// <summary>
		/// <para>結果の総件数を取得します。</para>
		/// </summary>
		[XmlAttribute("resultCount")]
		public int ResultCount;
		
		/// <summary>
		/// <para>利用可能な総数を取得します。</para>
		/// </summary>
		[XmlAttribute("availableCount")]
		public int AvailableCount;
		
		/// <summary>
		/// <para>リクエスト実行結果ステータスを取得します。</para>
		/// </summary>
		[XmlAttribute("resultSucceed")]
		public string ResultSucceed = "";
		
		/// <summary>
		/// <para>提供情報を取得します。</para>
		/// </summary>
		[XmlElement("Result", typeof(SponsorResultXml), IsNullable = true)]
		public SponsorResultXml[] Sponsors;
		
		/// <summary>
		/// <para>その他のXML要素を取得します。</para>
		/// </summary>
		[XmlAnyElement]
		public XmlElement[] Any;

		/// <summary>
		/// <para>WebServiceClient.NicoVideo.GetSponsorXmlRootクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		public GetSponsorXmlRoot()
		{
			
		}

		/// <summary>
		/// <para>提供情報のXML要素</para>
		/// </summary>
		[Serializable]
		[ComVisible(false)]
		[DebuggerDisplay("Name = {Name}, Point = {Point}")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class SponsorResultXml
		{
			/// <summary>
			/// <para>提供ポイントの合計を取得します。</para>
			/// </summary>
			[XmlElement("sum", typeof(int), IsNullable = false)]
			public int Point;

			/// <summary>
			/// <para>件数を取得します。</para>
			/// </summary>
			[XmlElement("count", typeof(int), IsNullable = false)]
			public int Count;

			/// <summary>
			/// <para>その他のXML要素を取得します。</para>
			/// </summary>
			[XmlAnyElement]
			public XmlElement[] Any;

			/// <summary>
			/// <para>通貨IDを取得します。</para>
			/// </summary>
			[XmlElement("idcurrency", typeof(string), IsNullable = false)]
			public string IdCurrency = "";

			/// <summary>
			/// <para>動画IDを取得します。</para>
			/// </summary>
			[XmlElement("idvideo", typeof(string), IsNullable = false)]
			public string VideoId = "";

			/// <summary>
			/// <para>提供者名を取得します。</para>
			/// </summary>
			[XmlElement("contact", typeof(string), IsNullable = false)]
			public string Name = "";

			/// <summary>
			/// <para>キャッチフレーズを取得します。</para>
			/// </summary>
			[XmlElement("campaignname", typeof(string), IsNullable = true)]
			public string Catchphrase = "";

			/// <summary>
			/// <para>タイムスタンプを取得します。</para>
			/// </summary>
			[XmlElement("timestamp", typeof(string), IsNullable = false)]
			public string Timestamp = "";

			/// <summary>
			/// <para>WebServiceClient.NicoVideo.GetSponsorXmlRoot.SponsorResultXmlクラスの新しいインスタンスを初期化します。</para>
			/// </summary>
			public SponsorResultXml()
			{

			}
		}
	}
}
