/*
 * Declares COM-visible interfaces for three operations: tag searching, thumbnail HTML retrieval
 * and comment posting. For each one they describe the event arguments, the response wrapper and
 * the contents handed to callers. Each interface has a fixed Guid and each member a DispId, so
 * late-bound COM clients can call members by dispatch number. Completed and progress event
 * arguments expose a response object and its contents. The response interfaces expose task state,
 * the underlying web response's status, headers and cookies, and the same contents. The interfaces
 * hold no state or logic.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using WebServiceClient;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    #region Search

    /// <summary>
    /// The Guid fixes this interface's COM identity. Changing it, or renumbering any DispId below,
    /// breaks clients that bound to the earlier values.
    /// </summary>
    [Guid("E7FE195B-2276-4fa7-BA96-D6602B47B70D")]
    public interface ITagSearchCompletedEventArgs
    {
        #region Properties
        [DispId(1)]
        TagSearchResponse Response { get; }
        [DispId(2)]
        TagSearchContents Contents { get; }
        [DispId(3)]
        bool LoggedIn { get; }
        #endregion
    }

    /// <summary>
    /// Uses the same three members and dispatch numbers as the completed event arguments, so code
    /// reading Response, Contents or LoggedIn works the same in either handler.
    /// </summary>
    [Guid("2658F597-7A5E-4c77-84B1-DD776F246486")]
    public interface ITagSearchProgressEventArgs
    {
        #region Properties
        [DispId(1)]
        TagSearchResponse Response { get; }
        [DispId(2)]
        TagSearchContents Contents { get; }
        [DispId(3)]
        bool LoggedIn { get; }
        #endregion
    }

    /// <summary>
    /// Dispatch numbers 1–4 cover task state, 5 the contents, 6–21 the web response fields and 22
    /// the login flag. A new member needs a number not already used in this interface.
    /// </summary>
    [Guid("CA0DEBC8-3E7A-4d68-BF97-37EF934F0CA7")]
    public interface ITagSearchResponse
    {
        #region Properties
        //
        // WebResponse wrappers
        //
        [DispId(1)]
        int TaskId { get; }
        [DispId(2)]
        bool Cancelled { get; }
        [DispId(3)]
        bool IsCompleted { get; }
        /// <summary>
        /// Error is exposed as ExceptionInfo. Together with Cancelled and IsCompleted, it makes up
        /// the task-state group of dispatch numbers 1–4.
        /// </summary>
        [DispId(4)]
        ExceptionInfo Error { get; }

        //
        // WebResponse properties
        //
        [DispId(5)]
        TagSearchContents Contents { get; }
        [DispId(6)]
        string CharacterSet { get; }
        [DispId(7)]
        ContentDisposition ContentDisposition { get; }
        [DispId(8)]
        string ContentEncoding { get; }
        [DispId(9)]
        int ContentLength { get; }
        [DispId(10)]
        string ContentType { get; }
        [DispId(11)]
        WebCookieCollection Cookies { get; }
        [DispId(12)]
        WebHeaders Headers { get; }
        [DispId(13)]
        bool IsFromCache { get; }
        [DispId(14)]
        bool IsMutuallyAuthenticated { get; }
        [DispId(15)]
        DateTime LastModified { get; }
        [DispId(16)]
        string Method { get; }
        [DispId(17)]
        string ProtocolVersion { get; }
        [DispId(18)]
        string ResponseUri { get; }
        [DispId(19)]
        string Server { get; }
        [DispId(20)]
        int StatusCode { get; }
        [DispId(21)]
        string StatusDescription { get; }

        //
        // TagSearchResponse properties
        //
        [DispId(22)]
        bool LoggedIn { get; }
        #endregion
    }

    /// <summary>
    /// Exposes the search keyword, four int paging values (Start, Pages, CurrentPage, CurrentIndex)
    /// and the tag results. All members are get-only.
    /// </summary>
    [Guid("F45F22AB-3CC2-4641-A9F9-B1BE260F96C1")]
    public interface ITagSearchContents
    {
        #region Properties
        [DispId(1)]
        string Keyword { get; }
        [DispId(2)]
        int Start { get; }
        [DispId(3)]
        int Pages { get; }
        [DispId(4)]
        int CurrentPage { get; }
        [DispId(5)]
        int CurrentIndex { get; }
        [DispId(6)]
        NicoSearchTags Tags { get; }
        #endregion
    }
    #endregion

    #region Thumbnail

    /// <summary>
    /// Has the same layout as the tag-search completed event arguments: dispatch numbers 1–3 for
    /// Response, Contents and LoggedIn, typed here for thumbnail HTML.
    /// </summary>
    [Guid("A4531F3B-4931-42fe-8722-D727A0F5AB30")]
    public interface IThumbnailHtmlCompletedEventArgs
    {
        #region Properties
        [DispId(1)]
        ThumbnailHtmlResponse Response { get; }
        [DispId(2)]
        ThumbnailHtmlContents Contents { get; }
        [DispId(3)]
        bool LoggedIn { get; }
        #endregion
    }

    /// <summary>
    /// Exposes the fetched text through RawData alongside individual video fields. Length and the
    /// three counts are int, and FirstRetrieve is a DateTime.
    /// </summary>
    [Guid("629746F0-E7C1-4f48-9888-FF126624F58F")]
    public interface IThumbnailHtmlContents
    {
        [DispId(1)]
        string RawData { get; }
        [DispId(2)]
        string VideoId { get; }
        [DispId(3)]
        string Title { get; }
        [DispId(4)]
        string Description { get; }
        [DispId(5)]
        int Length { get; }
        [DispId(6)]
        DateTime FirstRetrieve { get; }
        [DispId(7)]
        string LastResBody { get; }
        [DispId(8)]
        string WatchUrl { get; }
        [DispId(9)]
        string ThumbnailUrl { get; }
        [DispId(10)]
        int ViewCount { get; }
        [DispId(11)]
        int CommentCount { get; }
        [DispId(12)]
        int MylistCount { get; }
    }
    #endregion

    #region Commnet Post

    /// <summary>
    /// Unlike the other completed event arguments in this file, this one exposes only Response and
    /// Contents and has no LoggedIn member.
    /// </summary>
    [Guid("835D32E7-D4D1-4ee2-BF33-2ED70C0DE450")]
    public interface IPostCommentCompletedEventArgs
    {
        #region Properties
        [DispId(1)]
        PostCommentResponse Response { get; }
        [DispId(2)]
        PostCommentContents Contents { get; }
        #endregion
    }

    /// <summary>
    /// Blank lines split the members into three dispatch ranges: 1–9 identify the video and its
    /// thread, 10–13 describe the comment, and 14 holds the status.
    /// </summary>
    [Guid("CE04E37B-EEAF-455a-B81D-267464DFA16D")]
    public interface IPostCommentContents
    {
        #region Properties
        [DispId(1)]
        string VideoId { get; }
        [DispId(2)]
        bool IsCommunity { get; }

        [DispId(3)]
        string ThreadId { get; }
        [DispId(4)]
        string ThreadKey { get; }
        [DispId(5)]
        int Comments { get; }
        [DispId(6)]
        string MessageServer { get; }
        [DispId(7)]
        string BlockNo { get; }
        [DispId(8)]
        string Ticket { get; }
        [DispId(9)]
        string PostKey { get; }

        [DispId(10)]
        int Position { get; }
        [DispId(11)]
        bool Anonymous { get; }
        [DispId(12)]
        string Command { get; }
        [DispId(13)]
        string Comment { get; }

        /// <summary>
        /// Status is the only member in this file with a setter, so COM clients may write it as
        /// well as read it.
        /// </summary>
        [DispId(14)]
        int Status { get; set; }
        #endregion
    }

    /// <summary>
    /// Follows the tag-search response layout with the same dispatch numbers 1–21, with Contents at
    /// 5 typed for comment posting. It has no LoggedIn member at 22.
    /// </summary>
    [Guid("4DC084EF-4CCA-42c7-93D1-5F6542ACD389")]
    public interface IPostCommentResponse
    {
        #region Properties
        //
        // WebResponse wrappers
        //
        [DispId(1)]
        int TaskId { get; }
        [DispId(2)]
        bool Cancelled { get; }
        [DispId(3)]
        bool IsCompleted { get; }
        [DispId(4)]
        ExceptionInfo Error { get; }

        //
        // PostCommentResponse properties
        //
        [DispId(5)]
        PostCommentContents Contents { get; }

        //
        // WebResponse properties
        //
        [DispId(6)]
        string CharacterSet { get; }
        [DispId(7)]
        ContentDisposition ContentDisposition { get; }
        [DispId(8)]
        string ContentEncoding { get; }
        [DispId(9)]
        int ContentLength { get; }
        [DispId(10)]
        string ContentType { get; }
        [DispId(11)]
        WebCookieCollection Cookies { get; }
        [DispId(12)]
        WebHeaders Headers { get; }
        [DispId(13)]
        bool IsFromCache { get; }
        [DispId(14)]
        bool IsMutuallyAuthenticated { get; }
        [DispId(15)]
        DateTime LastModified { get; }
        [DispId(16)]
        string Method { get; }
        [DispId(17)]
        string ProtocolVersion { get; }
        [DispId(18)]
        string ResponseUri { get; }
        [DispId(19)]
        string Server { get; }
        [DispId(20)]
        int StatusCode { get; }
        [DispId(21)]
        string StatusDescription { get; }
        #endregion
    }
    #endregion
}
