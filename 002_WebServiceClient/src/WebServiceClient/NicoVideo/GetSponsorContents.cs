using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// <para>情報提供者が提供している情報を取得するAPIのレスポンスボディの内容です。</para>
	/// </summary>
	[ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComDefaultInterface(typeof(IGetSponsorContents))]
	[ClassInterface(ClassInterfaceType.None)]
	[DebuggerDisplay("VideoId = {VideoId}, ResponseCount = {ResponseCount}, AvailableCount = {AvailableCount}")]
	public class GetSponsorContents : IGetSponsorContents
	{
		protected string _rawData;
		protected string _videoId;
		protected int _requestCount;
		protected int _responseCount;
		protected int _availableCount;
		protected NicoSponsors _sponsors;

		/// <summary>
		/// <para>WebServiceClient.NicoVideo.GetSponsorContentsクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		public GetSponsorContents()
		{
			_rawData = "";
			_videoId = "";
			_sponsors = new NicoSponsors();
		}

		/// <summary>
		/// <para>レスポンスボディの原文を取得します。</para>
		/// </summary>
		public string RawData
		{
			get { return _rawData; }
		}

		/// <summary>
		/// <para>動画IDを取得します。</para>
		/// </summary>
		public string VideoId
		{
			get { return _videoId; }
		}

		/// <summary>
		/// <para>要求した件数を取得します。</para>
		/// </summary>
		public int RequestCount
		{
			get { return _requestCount; }
		}

		/// <summary>
		/// <para>返された件数を取得します。</para>
		/// </summary>
		public int ResponseCount
		{
			get { return _responseCount; }
		}

		/// <summary>
		/// <para>利用可能な総数を取得します。</para>
		/// </summary>
		public int AvailableCount
		{
			get { return _availableCount; }
		}

		/// <summary>
		/// <para>提供情報を取得します。</para>
		/// </summary>
		public NicoSponsors Sponsors
		{
			get { return _sponsors; }
		}
	}
}
