/*
 * Defines the types used when fetching advertisement information for videos.
 * GetAdvertisementContents holds the raw response text, the requested video IDs, the referer and
 * the advertisement collection. GetAdvertisementResponse pairs the request, the WebResponse and
 * those contents, and exposes them through explicit COM interface members. The completed-event
 * args carry the response and contents to handlers. GetAdvertisementException reports a failed
 * fetch. NicoAdvertisement holds one video's advertisement values behind read-only properties.
 */
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Web;
using System.Xml.XPath;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	#region GetAdvertisementContents

	/// <summary>
	/// Fields are protected and the properties have only getters, so only this class or a derived
	/// type can fill them; the shown code sets nothing after construction.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[DebuggerDisplay( "VideoId = {VideoId}, ErrorCode = {ErrorCode}" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IGetAdvertisementContents ) )]
	[ComVisible( true )]
	public class GetAdvertisementContents : IGetAdvertisementContents
	{
		#region Fields

		protected string _rawData;
		/// <summary>
		/// The constructor leaves _videoIds unset, so VideoIds returns null until it is assigned,
		/// while RawData and Referer start as empty strings.
		/// </summary>
		protected string[] _videoIds;
		protected string _referer;
		protected NicoAdvertisements _advertisements;

		#endregion

		#region Constructors

		public GetAdvertisementContents()
		{
			_rawData = "";
			_referer = "";
			// Advertisements starts as an empty collection, so callers can read it before any
			// result arrives without a null check.
			_advertisements = new NicoAdvertisements();
		}

		#endregion

		#region Properties

		public string RawData
		{
			get { return _rawData; }
		}

		public string[] VideoIds
		{
			get { return _videoIds; }
		}

		public string Referer
		{
			get { return _referer; }
		}

		public NicoAdvertisements Advertisements
		{
			get { return _advertisements; }
		}

		#endregion
	}

	#endregion

	#region GetAdvertisementResponse

	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[DebuggerDisplay( "TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IGetAdvertisementResponse ) )]
	[ComVisible( true )]
	public class GetAdvertisementResponse : NicoHttpResponse<GetAdvertisementContents>, IGetAdvertisementResponse
	{
		public GetAdvertisementResponse( AsyncWebRequest request, WebResponse response, GetAdvertisementContents contents )
			: base( request, response, contents ) { }

		/// <summary>
		/// Returns null when the request recorded no error; otherwise a new ExceptionInfo wraps the
		/// request's exception on every read, so COM callers get a COM-visible object.
		/// </summary>
		ExceptionInfo IGetAdvertisementResponse.Error
		{
			get
			{
				if( _request.Error == null )
					return null;

				return new ExceptionInfo( _request.Error );
			}
		}
		GetAdvertisementContents IGetAdvertisementResponse.Contents
		{
			get { return _contents; }
		}
		int IGetAdvertisementResponse.ContentLength
		{
			// WebResponse.ContentLength is a long and is -1 when the length is unknown; the
			// unchecked int cast keeps -1 but wraps lengths above int.MaxValue.
			get { return (int)RaiseExceptionIfNecessary<WebResponse>( _response ).ContentLength; }
		}
		/// <summary>
		/// Members that exist only on HTTP responses (Cookies, ProtocolVersion, StatusCode) request
		/// HttpWebResponse from the helper; the others need only WebResponse.
		/// </summary>
		WebServiceClient.Net.WebCookieCollection IGetAdvertisementResponse.Cookies
		{
			// A new WebCookieCollection is constructed from the response's cookies on each read,
			// and WebHeaders is built the same way from the response's headers.
			get { return new WebServiceClient.Net.WebCookieCollection( RaiseExceptionIfNecessary<HttpWebResponse>( _response ).Cookies ); }
		}
		WebServiceClient.Net.WebHeaders IGetAdvertisementResponse.Headers
		{
			get { return new WebServiceClient.Net.WebHeaders( RaiseExceptionIfNecessary<WebResponse>( _response ).Headers ); }
		}
		string IGetAdvertisementResponse.ProtocolVersion
		{
			// ProtocolVersion is a System.Version, so an HTTP/1.1 response yields the string
			// "1.1".
			get { return RaiseExceptionIfNecessary<HttpWebResponse>( _response ).ProtocolVersion.ToString(); }
		}
		string IGetAdvertisementResponse.ResponseUri
		{
			get { return RaiseExceptionIfNecessary<WebResponse>( _response ).ResponseUri.AbsoluteUri; }
		}
		int IGetAdvertisementResponse.StatusCode
		{
			// The HttpStatusCode enum is cast to its numeric code, so HttpStatusCode.OK returns
			// 200.
			get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>( _response ).StatusCode; }
		}
	}

	#endregion

	#region GetAdvertisementCompletedEventArgs

	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IGetAdvertisementCompletedEventArgs ) )]
	[ComVisible( true )]
	public class GetAdvertisementCompletedEventArgs :
		AsyncHttpEventArgs< GetAdvertisementResponse, GetAdvertisementContents >,
		IGetAdvertisementCompletedEventArgs
	{
		public GetAdvertisementCompletedEventArgs( GetAdvertisementResponse response, GetAdvertisementContents contents ) : base( response, contents ) { }
	}

	#endregion

	#region GetAdvertisementException

	[Serializable]
	[ComVisible( false )]
	public class GetAdvertisementException : AsyncWebException
	{
		/// <summary>
		/// The constructors that take no message use this text, which says the advertisement
		/// information could not be retrieved.
		/// </summary>
		protected const string DefaultMessage = "広告情報を取得できませんでした。";

		#region Constructors

		public GetAdvertisementException()
			: base( DefaultMessage ) { }

		public GetAdvertisementException( string message )
			: base( message ) { }

		public GetAdvertisementException( Exception innerException )
			: base( DefaultMessage, innerException ) { }

		public GetAdvertisementException( string message, Exception innerException )
			: base( message, innerException ) { }

		/// <summary>
		/// Serialization constructor needed by [Serializable] so the exception can be rebuilt from
		/// SerializationInfo.
		/// </summary>
		protected GetAdvertisementException( SerializationInfo info, StreamingContext context )
			: base( info, context ) { }

		#endregion
	}

	#endregion

	#region NicoAdvertisement

	/// <summary>
	/// 動画 1 件の広告 (ニコニ広告) 情報を表します。
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[DebuggerDisplay( "VideoId = {VideoId}, Point = {Point}, Level = {Level}" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( INicoAdvertisement ) )]
	[ComVisible( true )]
	public class NicoAdvertisement : INicoAdvertisement
	{
		#region Fields

		protected string _videoId;
		protected int _point;
		protected string _catchphrase;
		protected int _level;

		#endregion

		#region Constructors

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="videoId">動画 ID</param>
		/// <param name="point">広告ポイント</param>
		/// <param name="catchphrase">広告の宣伝文</param>
		/// <param name="level">広告レベル</param>
		public NicoAdvertisement( string videoId, int point, string catchphrase, int level )
		{
			// A null videoId or catchphrase becomes an empty string, so these getters never return
			// null; point and level are stored as given, with no range check.
			_videoId = videoId ?? "";
			_point = point;
			_catchphrase = catchphrase ?? "";
			_level = level;
		}

		#endregion

		#region Properties

		/// <summary>
		/// 動画 ID を取得します。
		/// </summary>
		public string VideoId
		{
			get { return _videoId; }
		}

		/// <summary>
		/// 広告ポイントを取得します。
		/// </summary>
		public int Point
		{
			get { return _point; }
		}

		/// <summary>
		/// 広告の宣伝文を取得します。
		/// </summary>
		public string Catchphrase
		{
			get { return _catchphrase; }
		}

		/// <summary>
		/// 広告レベルを取得します。
		/// </summary>
		public int Level
		{
			get { return _level; }
		}

		#endregion
	}

	#endregion
}
