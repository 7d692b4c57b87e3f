/*
 * Defines an abstract HTTP-specific event-argument base that passes a typed response and its
 * contents unchanged to AsyncWebEventArgs.
 */
using System.Net;
using System.Runtime.InteropServices;
using NetWebRequest = System.Net.WebRequest;


namespace WebServiceClient.Net {
	[ComVisible(false)]
	public abstract class AsyncHttpEventArgs<TResponse, TContents> : AsyncWebEventArgs<TResponse, TContents>
	where TResponse : AsyncWebResponse
	{
		public AsyncHttpEventArgs(TResponse response, TContents contents) : base(response, contents) {}
	}

}
