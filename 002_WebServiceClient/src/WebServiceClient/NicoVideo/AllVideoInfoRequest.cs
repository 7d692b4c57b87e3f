using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// サムネイル情報・視聴ページ・動画情報をまとめて取得する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class AllVideoInfoRequest : NicoHttpRequest
	{
		protected InternalContents _contents;
		private AllVideoInfoCompletedEventHandler _allVideoInfoCompleted;

		public AllVideoInfoRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public AllVideoInfoRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event AllVideoInfoCompletedEventHandler AllVideoInfoCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _allVideoInfoCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _allVideoInfoCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.AllVideoInfo; }
		}

		internal void SetParam(string videoId)
		{
			_contents = new InternalContents(videoId);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new AllVideoInfoResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			try
			{
				RaiseExceptionIfCancelled();
				using (ThumbnailInfoRequest request = OpenChildRequest<ThumbnailInfoRequest>(this, true))
				{
					request.SetParam(_contents.VideoId);
					ThumbnailInfoResponse response = request.GetResponse() as ThumbnailInfoResponse;
					RaiseExceptionIfImpracticality(response);
					_contents.SetThumbnailInfo(response.Contents);
				}
				using (WatchInfoRequest request = OpenChildRequest<WatchInfoRequest>(this, true))
				{
					request.SetParam(_contents.VideoId);
					WatchInfoResponse response = request.GetResponse() as WatchInfoResponse;
					RaiseExceptionIfImpracticality(response);
					_response = response.InternalResponse;
					_contents.SetWatchInfo(response.Contents);
				}
				using (VideoInfoRequest request = OpenChildRequest<VideoInfoRequest>(this, true))
				{
					request.SetParam(_contents.VideoId, "");
					VideoInfoResponse response = request.GetResponse() as VideoInfoResponse;
					RaiseExceptionIfImpracticality(response);
					_contents.SetVideoInfo(response.Contents);
				}
				_contents.SetLocale(_userInfo.Locale);
			}
			catch (Exception ex)
			{
				throw new AllVideoInfoException(ex);
			}
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new AllVideoInfoCompletedEventArgs(new AllVideoInfoResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_allVideoInfoCompleted, e);
					_allVideoInfoCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}

		/// <summary>
		/// 3 つの情報を 1 つにまとめます。
		/// </summary>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : AllVideoInfoContents
		{
			public InternalContents(string videoId)
			{
				_videoId = videoId ?? "";
			}

			public void SetThumbnailInfo(ThumbnailInfoContents info)
			{
				_step |= NicoRequestFlags.ThumbnailInfo;
				_errorCode = info.ErrorCode;
				_errorDescription = info.ErrorDescription;
				_deleted = info.Deleted;
				_title = info.Title;
				_description = info.Description;
				_type = info.Type;
				_length = info.Length;
				_firstRetrieve = info.FirstRetrieve;
				_lastResBody = info.LastResBody;
				_embeddable = info.Embeddable;
				_watchUrl = info.WatchUrl;
				_thumbnailUrl = info.ThumbnailUrl;
				_viewCount = info.ViewCount;
				_commentCount = info.CommentCount;
				_mylistCount = info.MylistCount;
				_tags = info.Tags;
			}

			public void SetWatchInfo(WatchInfoContents info)
			{
				_step |= NicoRequestFlags.WatchInfo;
				_apiAccessTime = info.ApiAccessTime;
				if (info.Deleted != NicoDeletedStatus.None)
					_deleted = info.Deleted;
				_nicowariId = info.NicowariId;
				_communityId = info.CommunityId;
				_communityGlobalId = info.CommunityGlobalId;
				_isMymemory = info.IsMymemory;
				_isMonetized = info.IsMonetized;
				_isMessenger = info.IsMessenger;
				_isCommunityVideo = info.IsCommunityVideo;
				_isCommunityThread = info.IsCommunityThread;
				_isCommunityMember = info.IsCommunityMember;
				_threadPublic = info.ThreadPublic;
				_isChannel = info.IsChannel;
				_isNicowari = info.IsNicowari;
				_isRelatedVideo = info.IsRelatedVideo;
				if (_title == "")
				{
					_title = info.Title;
					_description = info.Description;
					_type = info.Type;
					_length = TimeSpan.FromSeconds(info.Length);
					_firstRetrieve = info.FirstRetrieve;
					_thumbnailUrl = info.ThumbnailUrl;
					_viewCount = info.ViewCount;
					_mylistCount = info.MylistCount;
					_tags = info.Tags;
				}
			}

			public void SetVideoInfo(VideoInfoContents info)
			{
				_step |= NicoRequestFlags.VideoInfo;
				_apiAccessTime = info.ApiAccessTime;
				if (info.ErrorCode != "")
					_errorCode = info.ErrorCode;
				if (info.Deleted != NicoDeletedStatus.None)
					_deleted = info.Deleted;
				_loggedIn = info.LoggedIn;
				_userId = info.UserId;
				_nickname = info.Nickname;
				_threadId = info.ThreadId;
				_optionalId = info.OptionalId;
				_nicoScriptId = info.NicoScriptId;
				_isPremium = info.IsPremium;
				_isEconomy = info.IsEconomy;
				_fileUrl = info.FileUrl;
				_reportUrl = info.ReportUrl;
				_messageServer = info.MessageServer;
				_replace = info.Replace;
				_NgRv = info.NgRv;
				_hms = info.hms;
				_hmsp = info.hmsp;
				_hmst = info.hmst;
				_hmstk = info.hmstk;
			}

			public void SetLocale(LocaleCode locale)
			{
				_localeCode = locale;
			}
		}
	}
}
