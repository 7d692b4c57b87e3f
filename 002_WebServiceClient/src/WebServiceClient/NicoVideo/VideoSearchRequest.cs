using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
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
	/// 動画検索 API から、キーワードまたはタグで見つかる動画を指定のページ数だけ取得する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class VideoSearchRequest : NicoHttpRequest
	{
		/// <summary> NicoVideoSearchSort の順に、API のソート方法 </summary>
		private static readonly string[] SortCodes = { "f", "v", "n", "r", "m", "l" };

		protected InternalContents _contents;
		private VideoSearchProgressEventHandler _videoSearchProgress;
		private VideoSearchCompletedEventHandler _videoSearchCompleted;

		public VideoSearchRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public VideoSearchRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		/// <summary> 1 ページ取得するたびに発生します。 </summary>
		public event VideoSearchProgressEventHandler VideoSearchProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _videoSearchProgress += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _videoSearchProgress -= value; }
		}

		public event VideoSearchCompletedEventHandler VideoSearchCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _videoSearchCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _videoSearchCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.VideoSearch; }
		}

		/// <param name="start">最初に取得するページ (1 から)</param>
		/// <param name="pages">取得するページ数</param>
		/// <param name="getImage">サムネイル画像も取得するかどうか</param>
		internal void SetParam(string keyword, NicoVideoSearchTarget target, NicoVideoSearchSort sort, NicoVideoSearchOrder order, int start, int pages, bool getImage)
		{
			_contents = new InternalContents(keyword, target, sort, order, start, pages, getImage);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new VideoSearchResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			NicoThumbnails thumbnails = _contents.Thumbnails;
			int offset = 0;
			for (int i = 0; i < _contents.Pages; i++)
			{
				// 2 ページ目からは次の要求を待ちます
				if (i != 0)
					OnAsyncNextRequest(this);
				RaiseExceptionIfCancelled();

				Dictionary<string, string> param = new Dictionary<string, string>();
				param.Add("page", (_contents.Start + i).ToString());
				param.Add("sort", SortCodes[(int)_contents.Sort]);
				param.Add("order", _contents.Order == NicoVideoSearchOrder.Asc ? "a" : "d");
				string url = string.Format(_userInfo.Url.VideoSearch, _contents.Target == NicoVideoSearchTarget.Tag ? "tag" : "search", Uri.EscapeDataString(_contents.Keyword));
				HttpGetResponse(url + "?" + HttpHelper.CreateUrlValues(param, _sessionInfo.Http.ParamEncoder), _userInfo.Url.TopPage);
				bool next = _contents.Parse(GetResponseText());
				if (_contents.GetImage)
				{
					for (int j = offset; j < thumbnails.Count; j++)
						thumbnails[j].Image = GetImage(thumbnails[j].ThumbnailUrl);
				}

				_contents.CurrentPage = _contents.Start + i;
				_contents.CurrentIndex = offset;
				VideoSearchProgressEventHandler callback = _videoSearchProgress;
				if (callback != null)
				{
					var e = new VideoSearchProgressEventArgs(new VideoSearchResponse(this, _response, _contents), _contents);
					if (_invoker != null && _invoker.InvokeRequired)
						_invoker.Invoke((InvokeDelegate)(() => callback(this, e)), null);
					else
						callback(this, e);
				}
				offset = thumbnails.Count;

				// 続きのページがなければ終わります
				if (!next)
					break;
			}
			_contents.CurrentIndex = offset;
		}

		/// <summary>
		/// サムネイル画像を取得します。
		/// </summary>
		private Image GetImage(string url)
		{
			using (HttpDownloadStreamRequest request = OpenChildRequest<HttpDownloadStreamRequest>(this, false))
			{
				MemoryStream stream = new MemoryStream();
				request.SetParam(url, _userInfo.Url.TopPage, "", stream, 0, -1);
				HttpDownloadStreamResponse response = request.GetResponse() as HttpDownloadStreamResponse;
				RaiseExceptionIfImpracticality(response);
				stream.Position = 0;
				return Image.FromStream(stream);
			}
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new VideoSearchCompletedEventArgs(new VideoSearchResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_videoSearchCompleted, e);
					_videoSearchProgress = null;
					_videoSearchCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}

		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : VideoSearchContents
		{
			private readonly bool _getImage;

			public InternalContents(string keyword, NicoVideoSearchTarget target, NicoVideoSearchSort sort, NicoVideoSearchOrder order, int start, int pages, bool getImage)
			{
				_keyword = keyword ?? "";
				_target = target;
				_sort = sort;
				_order = order;
				_start = start;
				_pages = pages;
				_getImage = getImage;
			}

			/// <summary> サムネイル画像も取得するかどうか </summary>
			public bool GetImage { get { return _getImage; } }
			public new int CurrentPage { get { return _currentPage; } set { _currentPage = value; } }
			public new int CurrentIndex { get { return _currentIndex; } set { _currentIndex = value; } }

			/// <summary>
			/// 検索結果 1 ページ分の XML (nicovideo_video_search) を読み取り、見つかった動画を加えます。
			/// </summary>
			/// <returns>続きのページがあれば true</returns>
			public bool Parse(string xml)
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				foreach (XmlElement thumb in doc.DocumentElement.GetElementsByTagName("thumb"))
				{
					ThumbnailInfoXmlRoot.ThumbnailInfoXml value = SerializeHelper.XmlDeserialize<ThumbnailInfoXmlRoot.ThumbnailInfoXml>(thumb.OuterXml, new XmlRootAttribute("thumb"));
					if (!_thumbnails.ContainsKey(value.VideoId))
						_thumbnails.Add(new NicoThumbnail(thumb.OuterXml, value));
				}
				int page, pageCount;
				return int.TryParse(doc.DocumentElement.GetAttribute("page"), out page) && int.TryParse(doc.DocumentElement.GetAttribute("page_count"), out pageCount) && page < pageCount;
			}
		}
	}
}
