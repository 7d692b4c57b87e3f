using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// ニコニコ動画の API クライアントのうち、INicoApiClient のほかの呼び出しです。
	/// </summary>
	[ComDefaultInterface(typeof(INicoApiClient))]
	public partial class NicoApiClient : INicoApiClient, IWebClient
	{
		#region イベント
		/// <summary>
		/// The client's events are copied onto each request when it is created, so a handler added
		/// here afterwards is not raised for requests already made. A null event adds nothing.
		/// </summary>
		public event ThumbnailInfoCompletedEventHandler ThumbnailInfoCompleted;
		public event ThumbnailHtmlCompletedEventHandler ThumbnailHtmlCompleted;
		public event WatchInfoCompletedEventHandler WatchInfoCompleted;
		public event VideoInfoCompletedEventHandler VideoInfoCompleted;
		public event PostCommentCompletedEventHandler PostCommentCompleted;
		public event GetRelationCompletedEventHandler GetRelationCompleted;
		public event GetSponsorCompletedEventHandler GetSponsorCompleted;
		public event VideoSearchProgressEventHandler VideoSearchProgress;
		public event VideoSearchCompletedEventHandler VideoSearchCompleted;
		public event TagSearchProgressEventHandler TagSearchProgress;
		public event TagSearchCompletedEventHandler TagSearchCompleted;
		#endregion

		#region 要求
		/// <summary>
		/// 最後にログインしたメール アドレスとパスワードで、もう一度ログインします。
		/// </summary>
		public bool Relogin(object tag)
		{
			// Logs in again with the mail address and password kept in _userInfo from the last
			// login. Returns the LoggedIn flag of the response, not an exception, when the login
			// is refused.
			return GetResponse<LoginResponse>(CreateLoginRequest(_userInfo.MailAddress, _userInfo.Password, tag)).Contents.LoggedIn;
		}

		/// <summary>
		/// Sends the same login request as Relogin, but through BeginRequest. The returned int is
		/// what BeginRequest gives, not the login result.
		/// </summary>
		public int ReloginAsync(object tag)
		{
			return BeginRequest(CreateLoginRequest(_userInfo.MailAddress, _userInfo.Password, tag));
		}

		/// <summary>
		/// Each Create*Request builds the typed request, sets its parameters and wires the client's
		/// events. The sync and async calls share it, so both send the same request and raise the
		/// same events.
		/// </summary>
		private ThumbnailInfoRequest CreateThumbnailInfoRequest(LocaleCode locale, string videoId, object tag)
		{
			ThumbnailInfoRequest request = CreateRequest<ThumbnailInfoRequest>(NicoRequestType.ThumbnailInfo, locale, tag);
			request.SetParam(videoId);
			request.ThumbnailInfoCompleted += ThumbnailInfoCompleted;
			return request;
		}

		public ThumbnailInfoResponse ThumbnailInfo(LocaleCode locale, string videoId, object tag)
		{
			return GetResponse<ThumbnailInfoResponse>(CreateThumbnailInfoRequest(locale, videoId, tag));
		}

		public int ThumbnailInfoAsync(LocaleCode locale, string videoId, object tag)
		{
			return BeginRequest(CreateThumbnailInfoRequest(locale, videoId, tag));
		}

		private ThumbnailHtmlRequest CreateThumbnailHtmlRequest(LocaleCode locale, string videoId, object tag)
		{
			ThumbnailHtmlRequest request = CreateRequest<ThumbnailHtmlRequest>(NicoRequestType.ThumbnailHtml, locale, tag);
			request.SetParam(videoId);
			request.ThumbnailHtmlCompleted += ThumbnailHtmlCompleted;
			return request;
		}

		public ThumbnailHtmlResponse ThumbnailHtml(LocaleCode locale, string videoId, object tag)
		{
			return GetResponse<ThumbnailHtmlResponse>(CreateThumbnailHtmlRequest(locale, videoId, tag));
		}

		public int ThumbnailHtmlAsync(LocaleCode locale, string videoId, object tag)
		{
			return BeginRequest(CreateThumbnailHtmlRequest(locale, videoId, tag));
		}

		private WatchInfoRequest CreateWatchInfoRequest(LocaleCode locale, string videoId, object tag)
		{
			WatchInfoRequest request = CreateRequest<WatchInfoRequest>(NicoRequestType.WatchInfo, locale, tag);
			request.SetParam(videoId);
			request.WatchInfoCompleted += WatchInfoCompleted;
			return request;
		}

		public WatchInfoResponse WatchInfo(LocaleCode locale, string videoId, object tag)
		{
			return GetResponse<WatchInfoResponse>(CreateWatchInfoRequest(locale, videoId, tag));
		}

		public int WatchInfoAsync(LocaleCode locale, string videoId, object tag)
		{
			return BeginRequest(CreateWatchInfoRequest(locale, videoId, tag));
		}

		private VideoInfoRequest CreateVideoInfoRequest(LocaleCode locale, string videoId, object tag)
		{
			VideoInfoRequest request = CreateRequest<VideoInfoRequest>(NicoRequestType.VideoInfo, locale, tag);
			// VideoInfo sends only the video ID; the second parameter is always empty here.
			request.SetParam(videoId, "");
			request.VideoInfoCompleted += VideoInfoCompleted;
			return request;
		}

		public VideoInfoResponse VideoInfo(LocaleCode locale, string videoId, object tag)
		{
			return GetResponse<VideoInfoResponse>(CreateVideoInfoRequest(locale, videoId, tag));
		}

		public int VideoInfoAsync(LocaleCode locale, string videoId, object tag)
		{
			return BeginRequest(CreateVideoInfoRequest(locale, videoId, tag));
		}

		private PostCommentRequest CreatePostCommentRequest(LocaleCode locale, string videoId, int position, bool anonymous, string command, string comment, object tag)
		{
			PostCommentRequest request = CreateRequest<PostCommentRequest>(NicoRequestType.PostComment, locale, tag);
			// Only the video ID, position, anonymous flag, command and comment come from the
			// caller; the other SetParam arguments are fixed.
			request.SetParam(videoId, false, "", "", position, anonymous, command, comment);
			request.PostCommentCompleted += PostCommentCompleted;
			return request;
		}

		/// <param name="position">コメントの位置 (ミリ秒)</param>
		/// <param name="anonymous">匿名 (184) で投稿するかどうか</param>
		/// <param name="command">コマンド (mail)</param>
		public PostCommentResponse PostComment(LocaleCode locale, string videoId, int position, bool anonymous, string command, string comment, object tag)
		{
			return GetResponse<PostCommentResponse>(CreatePostCommentRequest(locale, videoId, position, anonymous, command, comment, tag));
		}

		public int PostCommentAsync(LocaleCode locale, string videoId, int position, bool anonymous, string command, string comment, object tag)
		{
			return BeginRequest(CreatePostCommentRequest(locale, videoId, position, anonymous, command, comment, tag));
		}

		private GetRelationRequest CreateGetRelationRequest(LocaleCode locale, string videoId, NicoRelationSort sort, NicoRelationOrder order, int page, object tag)
		{
			GetRelationRequest request = CreateRequest<GetRelationRequest>(NicoRequestType.GetRelation, locale, tag);
			// The page number is passed on unchanged; no range check is made here.
			request.SetParam(videoId, sort, order, page);
			request.GetRelationCompleted += GetRelationCompleted;
			return request;
		}

		public GetRelationResponse GetRelation(LocaleCode locale, string videoId, NicoRelationSort sort, NicoRelationOrder order, int page, object tag)
		{
			return GetResponse<GetRelationResponse>(CreateGetRelationRequest(locale, videoId, sort, order, page, tag));
		}

		public int GetRelationAsync(LocaleCode locale, string videoId, NicoRelationSort sort, NicoRelationOrder order, int page, object tag)
		{
			return BeginRequest(CreateGetRelationRequest(locale, videoId, sort, order, page, tag));
		}

		private GetSponsorRequest CreateGetSponsorRequest(LocaleCode locale, string videoId, int count, object tag)
		{
			GetSponsorRequest request = CreateRequest<GetSponsorRequest>(NicoRequestType.GetSponsor, locale, tag);
			// A count of 0 asks for all entries, as the GetSponsor parameter says.
			request.SetParam(videoId, count);
			request.GetSponsorCompleted += GetSponsorCompleted;
			return request;
		}

		/// <param name="count">取得する件数。0 ならすべて</param>
		public GetSponsorResponse GetSponsor(LocaleCode locale, string videoId, int count, object tag)
		{
			return GetResponse<GetSponsorResponse>(CreateGetSponsorRequest(locale, videoId, count, tag));
		}

		public int GetSponsorAsync(LocaleCode locale, string videoId, int count, object tag)
		{
			return BeginRequest(CreateGetSponsorRequest(locale, videoId, count, tag));
		}

		private VideoSearchRequest CreateVideoSearchRequest(LocaleCode locale, string keyword, NicoVideoSearchTarget target, NicoVideoSearchSort sort, NicoVideoSearchOrder order, int start, int pages, bool getImage, object tag)
		{
			VideoSearchRequest request = CreateRequest<VideoSearchRequest>(NicoRequestType.VideoSearch, locale, tag);
			request.SetParam(keyword, target, sort, order, start, pages, getImage);
			// Search requests get two events: progress while pages are fetched, then completed
			// once at the end.
			request.VideoSearchProgress += VideoSearchProgress;
			request.VideoSearchCompleted += VideoSearchCompleted;
			return request;
		}

		/// <param name="start">最初に取得するページ (1 から)</param>
		/// <param name="pages">取得するページ数</param>
		/// <param name="getImage">サムネイル画像も取得するかどうか</param>
		public VideoSearchResponse VideoSearch(LocaleCode locale, string keyword, NicoVideoSearchTarget target, NicoVideoSearchSort sort, NicoVideoSearchOrder order, int start, int pages, bool getImage, object tag)
		{
			return GetResponse<VideoSearchResponse>(CreateVideoSearchRequest(locale, keyword, target, sort, order, start, pages, getImage, tag));
		}

		public int VideoSearchAsync(LocaleCode locale, string keyword, NicoVideoSearchTarget target, NicoVideoSearchSort sort, NicoVideoSearchOrder order, int start, int pages, bool getImage, object tag)
		{
			return BeginRequest(CreateVideoSearchRequest(locale, keyword, target, sort, order, start, pages, getImage, tag));
		}

		private TagSearchRequest CreateTagSearchRequest(LocaleCode locale, string keyword, int start, int pages, object tag)
		{
			TagSearchRequest request = CreateRequest<TagSearchRequest>(NicoRequestType.TagSearch, locale, tag);
			request.SetParam(keyword, start, pages);
			// Like the video search, tag search raises progress before its single completed event.
			request.TagSearchProgress += TagSearchProgress;
			request.TagSearchCompleted += TagSearchCompleted;
			return request;
		}

		/// <param name="start">最初に取得するページ (1 から)</param>
		/// <param name="pages">取得するページ数</param>
		public TagSearchResponse TagSearch(LocaleCode locale, string keyword, int start, int pages, object tag)
		{
			return GetResponse<TagSearchResponse>(CreateTagSearchRequest(locale, keyword, start, pages, tag));
		}

		public int TagSearchAsync(LocaleCode locale, string keyword, int start, int pages, object tag)
		{
			return BeginRequest(CreateTagSearchRequest(locale, keyword, start, pages, tag));
		}
		#endregion
	}
}
