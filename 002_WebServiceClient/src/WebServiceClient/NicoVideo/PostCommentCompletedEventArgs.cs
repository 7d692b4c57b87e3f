/*
 * Carries the outcome of an asynchronous comment post to completion handlers, passing the response
 * wrapper and the posted contents to the shared base.
 */
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	[ComDefaultInterface(typeof(IPostCommentCompletedEventArgs)), ClassInterface(ClassInterfaceType.None)]	[ComVisible(true)]
	public class PostCommentCompletedEventArgs : Net.AsyncHttpEventArgs<PostCommentResponse, PostCommentContents>, IPostCommentCompletedEventArgs
	{
		public PostCommentCompletedEventArgs(PostCommentResponse response, PostCommentContents contents) :
			base(response, contents)
		{
		}
	}
}
