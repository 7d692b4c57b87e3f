using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// <para>ニコニコ動画に情報提供者が提供している情報 (ニコニ広告) を取得する要求です。</para>
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class GetSponsorRequest : NicoHttpRequest
	{
		protected InternalContents _contents;
		private GetSponsorCompletedEventHandler _getSponsorCompleted;

		public GetSponsorRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public GetSponsorRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event GetSponsorCompletedEventHandler GetSponsorCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _getSponsorCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _getSponsorCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.GetSponsor; }
		}

		/// <param name="videoId">動画 ID</param>
		/// <param name="count">取得する件数。0 ならすべて</param>
		internal void SetParam(string videoId, int count)
		{
			_contents = new InternalContents(videoId, count);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new GetSponsorResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			bool succeed;
			try
			{
				RaiseExceptionIfCancelled();
				Dictionary<string, string> param = new Dictionary<string, string>();
				param.Add("v", _contents.VideoId);
				param.Add("count", _contents.RequestCount.ToString());
				HttpGetResponse(_userInfo.Url.GetSponsor + "?" + HttpHelper.CreateUrlValues(param, _sessionInfo.Http.ParamEncoder), _userInfo.Url.NicoPlayer);
				succeed = _contents.Parse(GetResponseText());
			}
			catch (Exception ex)
			{
				throw new GetSponsorException(ex);
			}
			if (!succeed)
				throw new GetSponsorException();
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new GetSponsorCompletedEventArgs(new GetSponsorResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_getSponsorCompleted, e);
					_getSponsorCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}

		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : GetSponsorContents
		{
			public InternalContents(string videoId, int count)
			{
				_videoId = videoId ?? "";
				_requestCount = count;
			}

			/// <summary>
			/// 提供情報の XML (ResultSet) を読み取ります。
			/// </summary>
			/// <returns>要求が成功していれば true</returns>
			public bool Parse(string xml)
			{
				_rawData = xml;
				GetSponsorXmlRoot root = SerializeHelper.XmlDeserialize<GetSponsorXmlRoot>(xml, new XmlRootAttribute("ResultSet"));
				_responseCount = root.ResultCount;
				_availableCount = root.AvailableCount;
				foreach (GetSponsorXmlRoot.SponsorResultXml sponsor in root.Sponsors ?? new GetSponsorXmlRoot.SponsorResultXml[0])
					_sponsors.Add(new NicoSponsor(sponsor.Name, sponsor.Point, sponsor.Catchphrase, sponsor.Count, DateTime.Parse(sponsor.Timestamp, CultureInfo.InvariantCulture)));
				return root.ResultSucceed == "true";
			}
		}
	}
}
