using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画サムネイル HTML (thumb_watch) から動画の公開情報を取得する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class ThumbnailHtmlRequest : NicoHttpRequest
	{
		protected InternalContents _contents;
		private ThumbnailHtmlCompletedEventHandler _thumbnailHtmlCompleted;

		public ThumbnailHtmlRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public ThumbnailHtmlRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event ThumbnailHtmlCompletedEventHandler ThumbnailHtmlCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _thumbnailHtmlCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _thumbnailHtmlCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.ThumbnailHtml; }
		}

		internal void SetParam(string videoId)
		{
			_contents = new InternalContents(videoId);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new ThumbnailHtmlResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			RaiseExceptionIfCancelled();
			HttpGetResponse(string.Format(_userInfo.Url.ThumbnailHtml, _contents.VideoId), "");
			_contents.Parse(GetResponseText());
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new ThumbnailHtmlCompletedEventArgs(new ThumbnailHtmlResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_thumbnailHtmlCompleted, e);
					_thumbnailHtmlCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}

		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : ThumbnailHtmlContents
		{
			public InternalContents(string videoId)
			{
				_videoId = videoId ?? "";
			}

			/// <summary>
			/// サムネイル HTML の各要素 (class 名で見分けます) を読み取ります。
			/// </summary>
			public void Parse(string html)
			{
				_rawData = html;
				_title = Find(html, "class=\"thumb_title\"><a[^>]*>(.*?)</a>");
				_description = Find(html, "class=\"thumb_description\">(.*?)</p>");
				_watchUrl = Find(html, "class=\"thumb_link\" href=\"([^\"]*)\"");
				_thumbnailUrl = Find(html, "class=\"thumb_img\" src=\"([^\"]*)\"");
				_lastResBody = Find(html, "class=\"last_res_body\">(.*?)</p>");
				string[] length = Find(html, "class=\"thumb_length\">([^<]*)<").Split(':');
				if (length.Length == 2)
					_length = int.Parse(length[0]) * 60 + int.Parse(length[1]);
				string date = Find(html, "class=\"thumb_date\" datetime=\"([^\"]*)\"");
				if (date != "")
					_firstRetrieve = DateTime.Parse(date, CultureInfo.InvariantCulture);
				_viewCount = Count(Find(html, "class=\"view_counter\">([^<]*)<"));
				_commentCount = Count(Find(html, "class=\"comment_num\">([^<]*)<"));
				_mylistCount = Count(Find(html, "class=\"mylist_counter\">([^<]*)<"));
			}

			private static string Find(string html, string pattern)
			{
				Match match = Regex.Match(html, pattern, RegexOptions.Singleline);
				return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : "";
			}

			private static int Count(string value)
			{
				int count;
				return int.TryParse(value, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out count) ? count : 0;
			}
		}
	}
}
