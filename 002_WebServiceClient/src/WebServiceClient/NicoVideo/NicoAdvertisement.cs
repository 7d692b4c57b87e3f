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
using WebServiceClient.Scripting;

namespace WebServiceClient.NicoVideo
{
	#region GetAdvertisementContents

	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[DebuggerDisplay( "VideoId = {VideoId}, ErrorCode = {ErrorCode}" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IGetAdvertisementContents ) )]
	[ComVisible( true )]
	public class GetAdvertisementContents : IGetAdvertisementContents
	{
		#region Fields

		protected string _rawData;
		protected string[] _videoIds;
		protected string _referer;
		protected NicoAdvertisements _advertisements;

		#endregion

		#region Constructors

		public GetAdvertisementContents()
		{
			_rawData = "";
			_referer = "";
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
			get { return (int)RaiseExceptionIfNecessary<WebResponse>( _response ).ContentLength; }
		}
		WebServiceClient.Net.WebCookieCollection IGetAdvertisementResponse.Cookies
		{
			get { return new WebServiceClient.Net.WebCookieCollection( RaiseExceptionIfNecessary<HttpWebResponse>( _response ).Cookies ); }
		}
		WebServiceClient.Net.WebHeaders IGetAdvertisementResponse.Headers
		{
			get { return new WebServiceClient.Net.WebHeaders( RaiseExceptionIfNecessary<WebResponse>( _response ).Headers ); }
		}
		string IGetAdvertisementResponse.ProtocolVersion
		{
			get { return RaiseExceptionIfNecessary<HttpWebResponse>( _response ).ProtocolVersion.ToString(); }
		}
		string IGetAdvertisementResponse.ResponseUri
		{
			get { return RaiseExceptionIfNecessary<WebResponse>( _response ).ResponseUri.AbsoluteUri; }
		}
		int IGetAdvertisementResponse.StatusCode
		{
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

		protected GetAdvertisementException( SerializationInfo info, StreamingContext context )
			: base( info, context ) { }

		#endregion
	}

	#endregion
}
