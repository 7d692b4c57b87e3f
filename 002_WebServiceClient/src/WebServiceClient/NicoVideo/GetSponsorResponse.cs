/*
 * Exposes to COM the response from the API that returns information-provider data. The constructor
 * passes the request, the raw web response and the parsed body to the base class. Each explicit
 * interface property reads one of these back and turns framework types into COM-friendly ints,
 * strings or wrapper objects.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using Windows;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// <para>ニコニコ動画に情報提供者が提供している情報を取得するAPIからのレスポンスです。</para>
	/// </summary>
	[ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComDefaultInterface(typeof(IGetSponsorResponse))]
	[ClassInterface(ClassInterfaceType.None)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class GetSponsorResponse : NicoHttpResponse<GetSponsorContents>, IGetSponsorResponse
	{
		#region Constructors
		
		/// <summary>
		/// <para>WebServiceClient.NicoVideo.GetSponsorResponseクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="request">ニコニコ動画に情報提供者が提供している情報を取得するAPIにリクエストするためのリクエストです。</param>
		/// <param name="response">ニコニコ動画に情報提供者が提供している情報を取得するAPIからのレスポンスです。</param>
		/// <param name="contents">ニコニコ動画に情報提供者が提供している情報を取得するAPIのレスポンスボディの内容です。</param>
		/// <exception cref="ArgumentNullException"><para>requestがnullです。</para></exception>
		public GetSponsorResponse(AsyncWebRequest request, WebResponse response, GetSponsorContents contents)
			: base(request, response, contents)
		{
			
		}
		#endregion

		#region IGetSponsorResponse メンバ

		/// <summary>
		/// <para>リクエスト失敗した場合に、失敗の原因に関する情報を取得します。</para>
		/// </summary>
		ExceptionInfo IGetSponsorResponse.Error
		{
			get
			{
				// The error is read from the request, not the web response. When it is null, the
				// property returns null instead of an empty wrapper, so callers can test for
				// failure by checking for null.
				if (_request.Error != null)
				{
					return new ExceptionInfo(_request.Error);
				}
				return null;
			}
		}

		/// <summary>
		/// <para>情報提供者が提供している情報を取得するAPIへのレスポンスボディの内容を取得します。</para>
		/// </summary>
		GetSponsorContents IGetSponsorResponse.Contents
		{
			get
			{
				return _contents;
			}
		}
		
		/// <summary>
		/// <para>情報提供者が提供している情報を取得するAPIからのレスポンスストリームの長さを取得します。</para>
		/// </summary>
		int IGetSponsorResponse.ContentLength
		{
			get
			{
				// ContentLength is a long, and the cast runs in the default unchecked context. A
				// length above int.MaxValue would therefore wrap to a wrong value instead of
				// throwing.
				return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;
			}
		}

		/// <summary>
		/// <para>情報提供者が提供している情報を取得するAPIからのレスポンスにより設定されたクッキーを取得します。</para>
		/// </summary>
		WebCookieCollection IGetSponsorResponse.Cookies
		{
			get
			{
				// The response is requested as HttpWebResponse because Cookies, ProtocolVersion
				// and StatusCode exist only on that type. ContentLength, Headers and ResponseUri
				// come from the base WebResponse.
				return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies);
			}
		}

		/// <summary>
		/// <para>情報提供者が提供している情報を取得するAPIからのレスポンスストリームに関連付けられたヘッダを取得します。</para>
		/// </summary>
		WebHeaders IGetSponsorResponse.Headers
		{
			get
			{
				return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);
			}
		}

		/// <summary>
		/// <para>情報提供者が提供している情報を取得するAPIからのレスポンスで使用されているプロトコルのバージョンを取得します。</para>
		/// </summary>
		string IGetSponsorResponse.ProtocolVersion
		{
			get
			{
				// ProtocolVersion is a System.Version, so an HTTP/1.1 response yields "1.1".
				return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString();
			}
		}

		/// <summary>
		/// <para>情報提供者が提供している情報を取得するAPIからのレスポンスのURIを取得します。</para>
		/// </summary>
		string IGetSponsorResponse.ResponseUri
		{
			get
			{
				// AbsoluteUri gives the full escaped URI, including the query.
				return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;
			}
		}

		/// <summary>
		/// <para>情報提供者が提供している情報を取得するAPIからのレスポンスのステータス コードを取得します。</para>
		/// </summary>
		int IGetSponsorResponse.StatusCode
		{
			get
			{
				// The HttpStatusCode enum is cast to its numeric value, for example OK becomes
				// 200.
				return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode;
			}
		}
		#endregion
	}
}
