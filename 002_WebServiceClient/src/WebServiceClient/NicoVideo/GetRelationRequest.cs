using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 関連動画 API (getrelation) からオススメ動画を 1 ページ取得する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class GetRelationRequest : NicoHttpRequest
	{
		/// <summary> NicoRelationSort の順に、API のソート方法 </summary>
		private static readonly string[] SortCodes = { "p", "v", "r", "m", "f" };

		protected InternalContents _contents;
		private GetRelationCompletedEventHandler _getRelationCompleted;

		public GetRelationRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public GetRelationRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event GetRelationCompletedEventHandler GetRelationCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _getRelationCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _getRelationCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.GetRelation; }
		}

		internal void SetParam(string videoId, NicoRelationSort sort, NicoRelationOrder order, int page)
		{
			_contents = new InternalContents(videoId, sort, order, page);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new GetRelationResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			try
			{
				RaiseExceptionIfCancelled();
				Dictionary<string, string> param = new Dictionary<string, string>();
				param.Add("page", _contents.Page.ToString());
				param.Add("sort", SortCodes[(int)_contents.Sort]);
				param.Add("order", _contents.Order == NicoRelationOrder.Asc ? "a" : "d");
				param.Add("video", _contents.VideoId);
				HttpGetResponse(_userInfo.Url.GetRelation + "?" + HttpHelper.CreateUrlValues(param, _sessionInfo.Http.ParamEncoder), _userInfo.Url.NicoPlayer);
				_contents.Parse(GetResponseText());
			}
			catch (Exception ex)
			{
				throw new GetRelationException(ex);
			}
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new GetRelationCompletedEventArgs(new GetRelationResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_getRelationCompleted, e);
					_getRelationCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}

		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : GetRelationContents
		{
			public InternalContents(string videoId, NicoRelationSort sort, NicoRelationOrder order, int page)
			{
				_videoId = videoId ?? "";
				_sort = sort;
				_order = order;
				_page = page;
			}

			/// <summary>
			/// nicovideo_thumb_relatives の XML を読み取ります。
			/// </summary>
			public void Parse(string xml)
			{
				_rawData = xml;
				NicoRelation.GetRelationXml root = SerializeHelper.XmlDeserialize<NicoRelation.GetRelationXml>(xml, new XmlRootAttribute("nicovideo_thumb_relatives"));
				_total = root.Total;
				foreach (NicoRelation.GetRelationXml.ThumbnailXml video in root.Thumbnail ?? new NicoRelation.GetRelationXml.ThumbnailXml[0])
					_relations.Add(new NicoRelation(video));
			}
		}
	}
}
