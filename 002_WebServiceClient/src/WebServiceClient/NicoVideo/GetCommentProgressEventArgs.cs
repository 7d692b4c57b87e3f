/*
 * Passes a GetCommentResponse and its GetCommentContents to progress handlers through the shared
 * AsyncHttpEventArgs base. It adds no members and is exposed to COM through
 * IGetCommentProgressEventArgs.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IGetCommentProgressEventArgs))]
	public class GetCommentProgressEventArgs : AsyncHttpEventArgs<GetCommentResponse, GetCommentContents>, IGetCommentProgressEventArgs
	{
		#region Constructors

		public GetCommentProgressEventArgs(GetCommentResponse response, GetCommentContents contents)
			:base(response, contents)
		{
		}

		#endregion
	}
}
