using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 視聴ページから動画の情報 (watchAPIDataContainer) を取得する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class WatchInfoRequest : NicoHttpRequest
	{
		protected WatchInfoContents _contents;
		private WatchInfoCompletedEventHandler _watchInfoCompleted;

		public WatchInfoRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public WatchInfoRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event WatchInfoCompletedEventHandler WatchInfoCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _watchInfoCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _watchInfoCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.WatchInfo; }
		}

		internal void SetParam(string videoId)
		{
			_contents = new WatchInfoContents(videoId);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new WatchInfoResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			RaiseExceptionIfCancelled();
			HttpGetResponse(string.Format(_userInfo.Url.Watch, _contents.VideoId), _userInfo.Url.TopPage);
			_contents.Parse(GetResponseText());
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new WatchInfoCompletedEventArgs(new WatchInfoResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_watchInfoCompleted, e);
					_watchInfoCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}
	}

	/// <summary>
	/// 視聴ページの動画情報です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IWatchInfoContents))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
	public class WatchInfoContents : IWatchInfoContents
	{
		private Dictionary<string, object> _detail = new Dictionary<string, object>();
		protected string _videoId;
		protected DateTime _apiAccessTime;
		protected string _csrfToken = "";
		protected NicoTags _tags = new NicoTags();
		protected NicoMylists _mylists = new NicoMylists();

		public WatchInfoContents(string videoId)
		{
			_videoId = videoId ?? "";
		}

		/// <summary>
		/// 視聴ページの watchAPIDataContainer の JSON を読み取ります。
		/// </summary>
		internal void Parse(string html)
		{
			_apiAccessTime = DateTime.Now;
			Match match = Regex.Match(html, "<div id=\"watchAPIDataContainer\"[^>]*>(?<json>.*?)</div>", RegexOptions.Singleline);
			if (!match.Success)
				throw new FormatException("watchAPIDataContainer");
			var data = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(HttpUtility.HtmlDecode(match.Groups["json"].Value));
			_detail = (Dictionary<string, object>)data["videoDetail"];
			_csrfToken = Convert.ToString(data.ContainsKey("csrfToken") ? data["csrfToken"] : "");
			object tagList;
			if (_detail.TryGetValue("tagList", out tagList) && tagList is IEnumerable)
			{
				foreach (Dictionary<string, object> tag in (IEnumerable)tagList)
					_tags.Add("jp", Convert.ToString(tag["tag"]), tag.ContainsKey("lck") && Convert.ToString(tag["lck"]) == "1");
			}
		}

		private string Text(string key)
		{
			object value;
			return _detail.TryGetValue(key, out value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : "";
		}

		private bool Flag(string key)
		{
			object value;
			return _detail.TryGetValue(key, out value) && value is bool && (bool)value;
		}

		private int Number(string key)
		{
			int value;
			return int.TryParse(Text(key), out value) ? value : 0;
		}

		public DateTime ApiAccessTime { get { return _apiAccessTime; } }
		public NicoDeletedStatus Deleted { get { return Flag("is_deleted") ? (NicoDeletedStatus)Number("deleted") : NicoDeletedStatus.None; } }
		public string VideoId { get { return Text("id") != "" ? Text("id") : _videoId; } }
		public string ThreadId { get { return Text("thread_id"); } }
		public string NicowariId { get { return Text("nicowari_id"); } }
		public string CommunityId { get { return Text("community_id"); } }
		public string CommunityGlobalId { get { return Text("community_global_id"); } }
		public string Title { get { return Text("title"); } }
		public string Description { get { return Text("description"); } }
		public string Type { get { return Text("movie_type"); } }
		public int Length { get { return Number("length"); } }
		public DateTime FirstRetrieve
		{
			get
			{
				DateTime value;
				return DateTime.TryParseExact(Text("postedAt") + "+09:00", "yyyy/MM/dd HH:mm:sszzz", CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
			}
		}
		public string Category { get { return Text("category"); } }
		public bool IsOwnerThread { get { return Flag("is_owner_thread"); } }
		public bool IsMymemory { get { return Flag("is_mymemory"); } }
		public bool IsMonetized { get { return Flag("is_monetized"); } }
		public bool IsMessenger { get { return Flag("is_messenger"); } }
		public bool IsR18 { get { return Flag("is_adult"); } }
		public bool IsCommunityVideo { get { return CommunityId != ""; } }
		public bool IsCommunityThread { get { return Flag("is_community_thread"); } }
		public bool IsCommunityMember { get { return Flag("is_community_member"); } }
		public bool ThreadPublic { get { return !Flag("is_thread_private"); } }
		public bool IsChannel { get { return Flag("is_official"); } }
		public bool IsNicowari { get { return NicowariId != ""; } }
		public bool IsRelatedVideo { get { return Flag("is_related_video"); } }
		public string ThumbnailUrl { get { return Text("thumbnail"); } }
		public int ViewCount { get { return Number("viewCount"); } }
		public int MylistCount { get { return Number("mylistCount"); } }
		public NicoTags Tags { get { return _tags; } }
		public string CsrfToken { get { return _csrfToken; } }
		public NicoMylists Mylists { get { return _mylists; } }
	}

	/// <summary>
	/// 視聴ページの応答です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IWatchInfoResponse))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class WatchInfoResponse : NicoHttpResponse<WatchInfoContents>, IWatchInfoResponse
	{
		public WatchInfoResponse(AsyncWebRequest request, WebResponse response, WatchInfoContents contents) : base(request, response, contents) { }

		ExceptionInfo IWatchInfoResponse.Error { get { return _request.Error != null ? new ExceptionInfo(_request.Error) : null; } }
		int IWatchInfoResponse.ContentLength { get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; } }
		WebCookieCollection IWatchInfoResponse.Cookies { get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); } }
		WebHeaders IWatchInfoResponse.Headers { get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); } }
		string IWatchInfoResponse.ProtocolVersion { get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); } }
		string IWatchInfoResponse.ResponseUri { get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; } }
		int IWatchInfoResponse.StatusCode { get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; } }

		public bool LoggedIn
		{
			get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
		}
	}
}
