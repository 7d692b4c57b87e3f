using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// サムネイル情報 API (getthumbinfo) から動画の公開情報を取得する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class ThumbnailInfoRequest : NicoHttpRequest
	{
		/// <summary>
		/// Filled by SetParam, which must run before the request starts. RequestWorker,
		/// CreateResponse and OnAsyncCompleted all read it.
		/// </summary>
		protected InternalContents _contents;
		private ThumbnailInfoCompletedEventHandler _thumbnailInfoCompleted;

		public ThumbnailInfoRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public ThumbnailInfoRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event ThumbnailInfoCompletedEventHandler ThumbnailInfoCompleted
		{
			// Synchronized locks on the request instance, so concurrent add and remove calls do
			// not lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _thumbnailInfoCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _thumbnailInfoCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.ThumbnailInfo; }
		}

		internal void SetParam(string videoId)
		{
			_contents = new InternalContents(videoId);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new ThumbnailInfoResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			try
			{
				RaiseExceptionIfCancelled();
				// The ThumbnailInfo URL takes the video ID as its {0} placeholder.
				HttpGetResponse(string.Format(_userInfo.Url.ThumbnailInfo, _contents.VideoId), "");
				_contents.Parse(GetResponseText());
			}
			catch (Exception ex)
			{
				// Every failure, including the cancellation raised just above, reaches the caller
				// wrapped in ThumbnailInfoException.
				throw new ThumbnailInfoException(ex);
			}
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			// Only this request's own completion builds the typed event data. Completions passed
			// up from other requests go to the base unchanged.
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new ThumbnailInfoCompletedEventArgs(new ThumbnailInfoResponse(this, _response, _contents), _contents);
					// The base gets the typed args first, then the request-specific event is
					// raised with the same object.
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_thumbnailInfoCompleted, e);
					// Cleared after raising, so handlers run at most once and the finished request
					// no longer holds them.
					_thumbnailInfoCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}

		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : ThumbnailInfoContents
		{
			public InternalContents(string videoId)
			{
				// A null video ID becomes an empty string, so string.Format in RequestWorker gets
				// a non-null value.
				_videoId = videoId ?? "";
			}

			/// <summary>
			/// nicovideo_thumb_response の XML を読み取ります。
			/// </summary>
			public void Parse(string xml)
			{
				_rawData = xml;
				ThumbnailInfoXmlRoot root = SerializeHelper.XmlDeserialize<ThumbnailInfoXmlRoot>(xml, new XmlRootAttribute("nicovideo_thumb_response"));
				// On an error response only the code and description are stored, and the other
				// fields keep their defaults. Only the code "DELETED" marks the video as deleted,
				// with an unknown reason.
				if (root.Error != null)
				{
					_errorCode = root.Error.Code;
					_errorDescription = root.Error.Description;
					if (_errorCode == "DELETED")
						_deleted = NicoDeletedStatus.Unknown;
					return;
				}
				// On success only the first thumb element is read.
				ThumbnailInfoXmlRoot.ThumbnailInfoXml thumb = root.Thumb[0];
				_videoId = thumb.VideoId;
				_title = thumb.Title;
				_description = thumb.Description;
				_firstRetrieve = thumb.FirstRetrieve;
				_lastResBody = thumb.LastResBody;
				_watchUrl = thumb.WatchUrl;
				_thumbnailUrl = thumb.ThumbnailUrl;
				// Only the value 1 counts as embeddable.
				_embeddable = thumb.Embeddable == 1;
				_viewCount = thumb.ViewCounter;
				_commentCount = thumb.CommentNum;
				_mylistCount = thumb.MylistCounter;
				// "minutes:seconds" becomes a TimeSpan. Minutes above 59 carry over, e.g. "75:03"
				// gives 1:15:03. Any other form leaves the length unset.
				string[] length = thumb.Length.Split(':');
				if (length.Length == 2)
					_length = new TimeSpan(0, int.Parse(length[0]), int.Parse(length[1]));
				// movie_type is not mapped by the XML classes, so it is picked out of the extra
				// elements. If it appears twice, the last one wins.
				foreach (XmlElement element in thumb.Any ?? new XmlElement[0])
				{
					if (element.Name == "movie_type")
						_type = element.InnerText;
				}
				// Missing tag groups or tags are treated as empty. Each tag is stored under its
				// group's locale, and lock="1" marks it locked.
				foreach (ThumbnailInfoXmlRoot.ThumbnailTagsXml tags in thumb.Tags ?? new ThumbnailInfoXmlRoot.ThumbnailTagsXml[0])
				{
					foreach (ThumbnailInfoXmlRoot.ThumbnailTagXml tag in tags.Tags ?? new ThumbnailInfoXmlRoot.ThumbnailTagXml[0])
						_tags.Add(tags.Locale, tag.Value, tag.Locked == 1);
				}
			}
		}
	}
}
