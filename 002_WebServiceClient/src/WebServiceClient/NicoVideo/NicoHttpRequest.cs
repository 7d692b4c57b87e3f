using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// ニコニコ動画への要求の基本クラスです。<br />
	/// 応答を受信するたびに、ヘッダーからログイン状態とユーザー ID を読み取ります。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class NicoHttpRequest : AsyncHttpRequest
	{
		/// <summary> ログイン情報とサイトのアドレス </summary>
		protected NicoSessionInfo _userInfo;

		protected NicoHttpRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo)
			: base(initializer, userInfo.SessionInfo)
		{
			_userInfo = userInfo;
		}

		protected NicoHttpRequest(NicoHttpRequest parent, bool raiseCompleted)
			: base(parent, raiseCompleted)
		{
			_userInfo = parent._userInfo;
		}

		/// <summary> 要求に使うログイン情報 </summary>
		public NicoSessionInfo UserInfo
		{
			get { return _userInfo; }
		}

		protected override void HttpGetResponse(string url, string referer, string param, long start, long length)
		{
			base.HttpGetResponse(url, referer, param, start, length);
			_userInfo.SetHttpHeader(_response.Headers);
		}
	}
}
