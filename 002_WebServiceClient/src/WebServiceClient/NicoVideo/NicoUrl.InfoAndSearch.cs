namespace WebServiceClient.NicoVideo
{
	public partial class NicoUrl
	{
		/// <summary> 動画サムネイル HTML ({0}: 動画 ID) </summary>
		public string ThumbnailHtml
		{
			get { return Ext + "thumb_watch/{0}"; }
		}

		/// <summary> 関連動画 API </summary>
		public string GetRelation
		{
			// Unlike the other URLs here, this API is built on FlashApi, not Ext.
			get { return FlashApi + "api/getrelation"; }
		}

		/// <summary> 提供 (ニコニ広告) API </summary>
		public string GetSponsor
		{
			get { return Ext + "api/getsponsor"; }
		}

		/// <summary> 動画検索 API ({0}: search (キーワード) または tag, {1}: キーワード) </summary>
		public string VideoSearch
		{
			get { return Ext + "api/search/{0}/{1}"; }
		}
	}
}
