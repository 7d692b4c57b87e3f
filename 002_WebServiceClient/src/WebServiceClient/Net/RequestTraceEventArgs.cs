using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// Web 要求の実行情報を通知するイベントに関するデータです。
	/// </summary>
	[ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RequestTraceEventArgs : EventArgs
	{
		private readonly AsyncWebRequest _request;
		private readonly AsyncWebResponse _response;
		private readonly TraceState _state;

		public RequestTraceEventArgs(AsyncWebRequest request, AsyncWebResponse response, TraceState state)
		{
			_request = request;
			_response = response;
			_state = state;
		}

		public AsyncWebRequest Request
		{
			get { return _request; }
		}

		/// <summary> 受信した応答。応答がない状態では null </summary>
		public AsyncWebResponse Response
		{
			get { return _response; }
		}

		public TraceState State
		{
			get { return _state; }
		}
	}
}
