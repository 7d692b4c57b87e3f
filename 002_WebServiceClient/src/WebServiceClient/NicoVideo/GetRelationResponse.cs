/*
 * Carries the reply to a GetRelation request, holding the request, the raw WebResponse and the
 * parsed GetRelationContents through the NicoHttpResponse base. The IGetRelationResponse members
 * are explicit, so they are reached only through that interface. Each one reads the stored
 * response through RaiseExceptionIfNecessary, typed as WebResponse or HttpWebResponse depending on
 * the member it needs.
 */
using System.Diagnostics;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// GetRelationリクエストの応答データを格納するクラスです。
	/// </summary>
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IGetRelationResponse))]
	[ComVisible(true)]
	[DebuggerDisplay ("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class GetRelationResponse : NicoHttpResponse<GetRelationContents>, IGetRelationResponse
	{
		/// <summary>
		/// GetRelationResponse クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="request">WebServiceClient.Net.AsyncWebRequest クラスのインスタンス。</param>
		/// <param name="response">HttpWebResponse クラスのインスタンス。</param>
		/// <param name="contents">WebServiceClient.NicoVideo.GetRelationContents クラスのインスタンス。</param>
		public GetRelationResponse(AsyncWebRequest request, WebResponse response, GetRelationContents contents) : base (request, response, contents)
		{ }

		ExceptionInfo IGetRelationResponse.Error
		{
			get
			{
				// A new ExceptionInfo is built on every read; null means the request recorded no
				// error.
				if (_request.Error != null) return new ExceptionInfo (_request.Error);
				return null;
			}
		}

		GetRelationContents IGetRelationResponse.Contents
		{
			get { return _contents; }
		}

		int IGetRelationResponse.ContentLength
		{
			// WebResponse.ContentLength is a long and is -1 when the length is unknown; the cast
			// keeps -1 as -1.
			get { return (int) RaiseExceptionIfNecessary<WebResponse> (_response).ContentLength; }
		}

		WebCookieCollection IGetRelationResponse.Cookies
		{
			// Cookies, ProtocolVersion and StatusCode exist only on HttpWebResponse, hence the
			// narrower type argument.
			get { return new WebCookieCollection (RaiseExceptionIfNecessary<HttpWebResponse> (_response).Cookies); }
		}

		WebHeaders IGetRelationResponse.Headers
		{
			get { return new WebHeaders (RaiseExceptionIfNecessary<WebResponse> (_response).Headers); }
		}

		string IGetRelationResponse.ProtocolVersion
		{
			get { return RaiseExceptionIfNecessary<HttpWebResponse> (_response).ProtocolVersion.ToString (); }
		}

		string IGetRelationResponse.ResponseUri
		{
			get { return RaiseExceptionIfNecessary<WebResponse> (_response).ResponseUri.AbsoluteUri; }
		}

		int IGetRelationResponse.StatusCode
		{
			// The HttpStatusCode enum cast to int gives the numeric code, e.g. 200 for OK.
			get { return (int) RaiseExceptionIfNecessary<HttpWebResponse> (_response).StatusCode; }
		}

		/// <summary>
		/// 要求を送信した時のログイン状態を取得します。
		/// </summary>
		/// <returns>ログインしている場合は true、ログイン前の場合は false。</returns>
		public virtual bool LoggedIn
		{
			// Public, unlike the interface members; login state is judged from the response
			// headers.
			get { return NicoSessionInfo.IsLoggedIn (RaiseExceptionIfNecessary<WebResponse> (_response).Headers); }
		}
	}
}
