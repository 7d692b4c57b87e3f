/*
 * Carries a GetCommentResponse and its GetCommentContents to event handlers, storing both through
 * the generic AsyncHttpEventArgs base. COM clients reach it only through
 * IGetCommentBeginEventArgs, because ClassInterfaceType.None suppresses a class interface.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IGetCommentBeginEventArgs))]
	public class GetCommentBeginEventArgs : AsyncHttpEventArgs<GetCommentResponse, GetCommentContents>, IGetCommentBeginEventArgs
	{
		#region Constructors

		public GetCommentBeginEventArgs(GetCommentResponse response, GetCommentContents contents)
			:base(response, contents)
		{
		}

		#endregion
	}
}
