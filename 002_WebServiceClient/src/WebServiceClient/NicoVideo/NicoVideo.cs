/*
 * Declares the COM-facing contract for a client of a video service, covering video info, video
 * download, advertisements, comments, related videos, sponsors and login. Each operation has a
 * Response interface with task state, an ExceptionInfo error and HTTP response metadata, and a
 * Contents interface with the operation's own data. Event-argument interfaces hand both to
 * handlers, so a caller goes from event args to response to contents. Every interface carries a
 * fixed GuidAttribute and every member a fixed DispIdAttribute, so COM and late-bound callers see
 * stable identifiers. All members are read-only except three settings on the download contents.
 */
namespace WebServiceClient.NicoVideo {
    
    
    /// <summary>
    /// Read-only view of everything gathered for one video. It holds the request stage, error
    /// strings, login state, ids, text, flags, URLs, counters and nested collections. DispIds run
    /// from 1 to 52 with no gaps. A new member should take 53, because renumbering would change the
    /// identifiers that COM clients bound to earlier.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("CE12C65D-6A70-4b83-AED4-D84989ACF020")]
    public interface IAllVideoInfoContents {
        
        /// <summary>
        /// The same NicoRequestFlags property sits at DispId 1 of IDownloadVideoContents, so the
        /// stage is read the same way from either contents object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        NicoRequestFlags Step {
            get;
        }
        
        /// <summary>
        /// ErrorCode and ErrorDescription are strings on the contents object. They are separate
        /// from the ExceptionInfo exposed as Error at DispId 4 of IAllVideoInfoResponse, and
        /// nothing in these types links the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string ErrorCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string ErrorDescription {
            get;
        }
        
        /// <summary>
        /// LoggedIn, UserId and Nickname describe the session the info was fetched under. LoggedIn
        /// also appears at DispId 22 of IAllVideoInfoResponse.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool LoggedIn {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string UserId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string Nickname {
            get;
        }
        
        /// <summary>
        /// As a System.DateTime this is marshaled to COM as an OLE Automation DATE. That type keeps
        /// no time-zone kind, so a COM caller sees only the clock value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        System.DateTime ApiAccessTime {
            get;
        }
        
        /// <summary>
        /// The same NicoDeletedStatus type is used at DispId 3 of IGetCommentContents, so both
        /// contents objects report deletion in one vocabulary.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        NicoDeletedStatus Deleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string VideoId {
            get;
        }
        
        /// <summary>
        /// ThreadId, OptionalId and NicoScriptId also appear, under the same names, at DispIds 5 to
        /// 7 of IGetCommentContents, where they are numbered differently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ThreadId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string OptionalId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        string NicoScriptId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        string NicowariId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string CommunityId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        string CommunityGlobalId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Title {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string Description {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string Type {
            get;
        }
        
        /// <summary>
        /// Length, like the counters at DispIds 41 to 43, is a 32-bit int, so none of them can
        /// exceed 2,147,483,647.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int Length {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        System.DateTime FirstRetrieve {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string LastResBody {
            get;
        }
        
        /// <summary>
        /// DispIds 22 to 35 are independent booleans rather than one packed flags value. Each one
        /// is read with its own call, and adding a flag means appending a new DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool IsPremium {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool IsEconomy {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        bool IsMymemory {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool IsMonetized {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool IsMessenger {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        bool IsR18 {
            get;
        }
        
        /// <summary>
        /// IGetCommentContents exposes a single IsCommunity flag at DispId 10. Here the community
        /// state is split into video, thread and member flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        bool IsCommunityVideo {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        bool IsCommunityThread {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        bool IsCommunityMember {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        bool ThreadPublic {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        bool IsChannel {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        bool IsNicowari {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        bool IsRelatedVideo {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        bool Embeddable {
            get;
        }
        
        /// <summary>
        /// The URLs and the message server address are plain strings, not Uri objects, so no
        /// parsing or validation is implied by their types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        string WatchUrl {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        string ThumbnailUrl {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        string FileUrl {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        string ReportUrl {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        string MessageServer {
            get;
        }
        
        /// <summary>
        /// ViewCount and MylistCount also exist on IGetCommentContents, at DispIds 13 and 14.
        /// CommentCount is only here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        int ViewCount {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        int CommentCount {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        int MylistCount {
            get;
        }
        
        /// <summary>
        /// Advertisement is the singular NicoAdvertisement type, while IGetAdvertisementContents
        /// returns the plural NicoAdvertisements. The Sponsors type below is the same NicoSponsors
        /// returned by IGetSponsorContents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        NicoAdvertisement Advertisement {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        NicoSponsors Sponsors {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        NicoTags Tags {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        NicoReplaces Replace {
            get;
        }
        
        /// <summary>
        /// NgRv and the four properties after it are kept as raw strings. They are the last DispIds
        /// in the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        string NgRv {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        string hms {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        string hmsp {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        string hmst {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        string hmstk {
            get;
        }
    }
    
    /// <summary>
    /// Result of one video-info task. DispIds 1 to 5 hold the task id, cancellation and completion
    /// state, the error and the contents, and DispIds 6 to 21 hold HTTP response metadata. Those 21
    /// members have the same names and DispIds in every response interface in this namespace; only
    /// the type of Contents differs. LoggedIn is appended at 22 so the shared numbering stays
    /// aligned.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("26435862-6F29-4aca-A9F7-5C870F0BAA14")]
    public interface IAllVideoInfoResponse {
        
        /// <summary>
        /// Every response interface puts TaskId at DispId 1, so a late-bound caller can match any
        /// response to its task the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TaskId {
            get;
        }
        
        /// <summary>
        /// Cancelled, IsCompleted and Error are separate members. Nothing in the interface ties
        /// them together, so a caller has to read each one to know how a task ended.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Cancelled {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCompleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ExceptionInfo Error {
            get;
        }
        
        /// <summary>
        /// Typed as the concrete AllVideoInfoContents class rather than IAllVideoInfoContents.
        /// Every Contents and Response member in this namespace follows that pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        AllVideoInfoContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string CharacterSet {
            get;
        }
        
        /// <summary>
        /// ContentDisposition, Cookies and Headers use the WebServiceClient.Net wrapper types, not
        /// System.Net types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string ContentEncoding {
            get;
        }
        
        /// <summary>
        /// Declared as int, so the largest content length it can report is 2,147,483,647.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int ContentLength {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ContentType {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        WebServiceClient.Net.WebCookieCollection Cookies {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        WebServiceClient.Net.WebHeaders Headers {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool IsFromCache {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool IsMutuallyAuthenticated {
            get;
        }
        
        /// <summary>
        /// LastModified is a DateTime, marshaled to COM as a DATE like the other date members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        System.DateTime LastModified {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Method {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string ProtocolVersion {
            get;
        }
        
        /// <summary>
        /// ResponseUri is a string rather than a Uri, in keeping with the other URL members in this
        /// namespace.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string ResponseUri {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Server {
            get;
        }
        
        /// <summary>
        /// The numeric status and its text come as two separate members, at DispIds 20 and 21.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int StatusCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string StatusDescription {
            get;
        }
        
        /// <summary>
        /// Appended after the shared block of 21. Only this interface and IGetRelationResponse
        /// extend the common response layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool LoggedIn {
            get;
        }
    }
    
    /// <summary>
    /// The download begin, progress and completed event-argument interfaces have the identical
    /// shape: Response at DispId 1 and Contents at DispId 2. Their GUIDs differ, so COM treats them
    /// as separate interfaces, and a handler cannot receive one in place of another.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ECCDEDEF-5759-4d89-AA6A-65EE153FD948")]
    public interface IDownloadVideoBeginEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        DownloadVideoResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        DownloadVideoContents Contents {
            get;
        }
    }
    
    /// <summary>
    /// Completion counterpart of the begin arguments. It has the same two members and its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("CA1A3001-AAB5-4ca4-B45A-DA31D536E355")]
    public interface IDownloadVideoCompletedEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        DownloadVideoResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        DownloadVideoContents Contents {
            get;
        }
    }
    
    /// <summary>
    /// State of one download task. It covers the stage, the video id, the embedded video-info
    /// contents, thread data, the parts of the target path, cache settings and size and timing
    /// counters. DispIds run from 1 to 22 without gaps.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9236F353-883E-4b9d-A59E-42C571C8F377")]
    public interface IDownloadVideoContents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        NicoRequestFlags Step {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string VideoId {
            get;
        }
        
        /// <summary>
        /// Embeds the full AllVideoInfoContents, so everything at DispIds 1 to 52 of that interface
        /// can be reached from a download's contents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        AllVideoInfoContents VideoInfo {
            get;
        }
        
        /// <summary>
        /// ThreadType uses the same NicoThreadType as DispId 18 of IGetCommentContents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        NicoThreadType ThreadType {
            get;
        }
        
        /// <summary>
        /// ThreadKey, WaybackKey and Ticket are strings. The comment contents use different names,
        /// OptionalKey and ThreadWaybackKey, for their own keys.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string ThreadKey {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string WaybackKey {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Ticket {
            get;
        }
        
        /// <summary>
        /// The same NicoThread type is exposed at DispId 15 of IGetCommentContents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        NicoThread Thread {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool Resume {
            get;
        }
        
        /// <summary>
        /// PathFormet, Directory, FileName and FileExt are read-only through this interface. The
        /// TempPath and FullPath members that follow can be set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string PathFormet {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string Directory {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        string FileName {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        string FileExt {
            get;
        }
        
        /// <summary>
        /// TempPath, FullPath and UseCache are the only members in this namespace with setters. A
        /// COM client holding a download contents object can replace these three values, and every
        /// other member is read-only through these interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string TempPath {
            get;
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        string FullPath {
            get;
            set;
        }
        
        /// <summary>
        /// UseCache is writable, while the CachePath and CacheSize members that follow are
        /// read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool UseCache {
            get;
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string CachePath {
            get;
        }
        
        /// <summary>
        /// CacheSize, Size and DownloadedSize are 32-bit ints, so none of them can exceed
        /// 2,147,483,647.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int CacheSize {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int Size {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int DownloadedSize {
            get;
        }
        
        /// <summary>
        /// Milliseconds is an int. Its upper bound, 2,147,483,647, is about 24.8 days.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        int Milliseconds {
            get;
        }
        
        /// <summary>
        /// Here ContentType is a FormatType value. On every response interface, DispId 10 is a
        /// ContentType string, so the same name has two different types depending on which object
        /// is read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        FormatType ContentType {
            get;
        }
    }
    
    /// <summary>
    /// Progress arguments with the same two members as the begin and completed arguments, under
    /// their own GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6EEE75C4-5BC9-47aa-899E-3136C5E9E92F")]
    public interface IDownloadVideoProgressEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        DownloadVideoResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        DownloadVideoContents Contents {
            get;
        }
    }
    
    /// <summary>
    /// Download response with the shared 21-member layout and no LoggedIn member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DB9D69FE-717F-481b-AB0F-6E7C9B83C802")]
    public interface IDownloadVideoResponse {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TaskId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Cancelled {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCompleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ExceptionInfo Error {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        DownloadVideoContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string CharacterSet {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string ContentEncoding {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int ContentLength {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ContentType {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        WebServiceClient.Net.WebCookieCollection Cookies {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        WebServiceClient.Net.WebHeaders Headers {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool IsFromCache {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool IsMutuallyAuthenticated {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        System.DateTime LastModified {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Method {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string ProtocolVersion {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string ResponseUri {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Server {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int StatusCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string StatusDescription {
            get;
        }
    }
    
    /// <summary>
    /// Completion arguments for an advertisement request. They pair the response with its contents,
    /// with no extra members.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("07647D9B-214F-41ed-9909-5DCDBCE50863")]
    public interface IGetAdvertisementCompletedEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        GetAdvertisementResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        GetAdvertisementContents Contents {
            get;
        }
    }
    
    /// <summary>
    /// Advertisement data. It holds the unparsed body in RawData, the requested video ids and the
    /// parsed advertisement collection.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("87C4B355-DB8F-4943-B732-072AEAFCE220")]
    public interface IGetAdvertisementContents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string RawData {
            get;
        }
        
        /// <summary>
        /// A string[] exposed to COM is marshaled as a SAFEARRAY of BSTR by default, so late-bound
        /// callers receive an array variant.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string[] VideoIds {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        NicoAdvertisements Advertisements {
            get;
        }
    }
    
    /// <summary>
    /// Advertisement response with the shared 21-member layout.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9A7437B4-B5D7-4ca6-B117-6F5F4F54CC82")]
    public interface IGetAdvertisementResponse {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TaskId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Cancelled {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCompleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ExceptionInfo Error {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        GetAdvertisementContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string CharacterSet {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string ContentEncoding {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int ContentLength {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ContentType {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        WebServiceClient.Net.WebCookieCollection Cookies {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        WebServiceClient.Net.WebHeaders Headers {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool IsFromCache {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool IsMutuallyAuthenticated {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        System.DateTime LastModified {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Method {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string ProtocolVersion {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string ResponseUri {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Server {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int StatusCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string StatusDescription {
            get;
        }
    }
    
    /// <summary>
    /// The comment begin, completed and progress argument interfaces share the same two members,
    /// each under its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B75B8084-1317-4529-97DB-797284E19B6B")]
    public interface IGetCommentBeginEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        GetCommentResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        GetCommentContents Contents {
            get;
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("B7F1CAE8-9CE0-436d-B8A3-6727DEC8D454")]
    public interface IGetCommentCompletedEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        GetCommentResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        GetCommentContents Contents {
            get;
        }
    }
    
    /// <summary>
    /// Data for one comment fetch. It holds the access time and error code, deletion status, the
    /// ids and keys needed to address the thread, view and mylist counts, the thread itself, and
    /// the When, ResFrom and ThreadType values.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A3B29DC8-EFDD-4657-83E1-F879CAAD802F")]
    public interface IGetCommentContents {
        
        /// <summary>
        /// Named AccessTime here, whereas the video-info contents call the matching time
        /// ApiAccessTime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        System.DateTime AccessTime {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string ErrorCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        NicoDeletedStatus Deleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string VideoId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string ThreadId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string OptionalId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string NicoScriptId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool IsPremium {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string MessageServer {
            get;
        }
        
        /// <summary>
        /// A single community flag, unlike the three separate community flags at DispIds 28 to 30
        /// of IAllVideoInfoContents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool IsCommunity {
            get;
        }
        
        /// <summary>
        /// OptionalKey and ThreadWaybackKey are the comment-side counterparts to the key strings on
        /// IDownloadVideoContents, under different names.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string OptionalKey {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        string ThreadWaybackKey {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int ViewCount {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        int MylistCount {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        NicoThread Thread {
            get;
        }
        
        /// <summary>
        /// When and ResFrom are plain ints. The interface fixes neither their units nor their range
        /// beyond the int limits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        int When {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        int ResFrom {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        NicoThreadType ThreadType {
            get;
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("9C9804D4-A324-4efa-81D4-13905ADC086C")]
    public interface IGetCommentProgressEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        GetCommentResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        GetCommentContents Contents {
            get;
        }
    }
    
    /// <summary>
    /// Comment response with the shared 21-member layout.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0E63742F-508F-4643-A97A-8959ABFA6F3E")]
    public interface IGetCommentResponse {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TaskId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Cancelled {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCompleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ExceptionInfo Error {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        GetCommentContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string CharacterSet {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string ContentEncoding {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int ContentLength {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ContentType {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        WebServiceClient.Net.WebCookieCollection Cookies {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        WebServiceClient.Net.WebHeaders Headers {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool IsFromCache {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool IsMutuallyAuthenticated {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        System.DateTime LastModified {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Method {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string ProtocolVersion {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string ResponseUri {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Server {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int StatusCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string StatusDescription {
            get;
        }
    }
    
    /// <summary>
    /// Besides the response and contents, these arguments expose LoggedIn at DispId 3. The same
    /// login state is also at DispId 22 of IGetRelationResponse.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("079C8BA0-D12E-46fd-B88E-0797A30B3494")]
    public interface IGetRelationCompletedEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        GetRelationResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        GetRelationContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool LoggedIn {
            get;
        }
    }
    
    /// <summary>
    /// Related-video data. It holds the unparsed body in RawData, the video and thread the request
    /// was for, paging and ordering values, and the parsed relation collection.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0F5BEC67-5695-4b56-A6C1-CAE90E658FF1")]
    public interface IGetRelationContents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string RawData {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string VideoId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string ThreadId {
            get;
        }
        
        /// <summary>
        /// Total and Page are ints. The relation list itself is at DispId 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int Total {
            get;
        }
        
        /// <summary>
        /// Sort and Order use their own enum types, NicoRelationSort and NicoRelationOrder, rather
        /// than strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        NicoRelationSort Sort {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        NicoRelationOrder Order {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        int Page {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        NicoRelations Relations {
            get;
        }
    }
    
    /// <summary>
    /// Relation response. It has the shared 21 members plus LoggedIn at 22, matching the layout of
    /// IAllVideoInfoResponse.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3FB475E0-8B3C-443a-894B-3248310FC7ED")]
    public interface IGetRelationResponse {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TaskId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Cancelled {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCompleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ExceptionInfo Error {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        GetRelationContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string CharacterSet {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string ContentEncoding {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int ContentLength {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ContentType {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        WebServiceClient.Net.WebCookieCollection Cookies {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        WebServiceClient.Net.WebHeaders Headers {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool IsFromCache {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool IsMutuallyAuthenticated {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        System.DateTime LastModified {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Method {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string ProtocolVersion {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string ResponseUri {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Server {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int StatusCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string StatusDescription {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool LoggedIn {
            get;
        }
    }
    
    /// <summary>
    /// Unlike every other completed-arguments interface here, this one exposes only the
    /// ExceptionInfo error, with no Response or Contents member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B42D4FFF-7DF4-43d0-83A6-5275A3848EF8")]
    public interface IGetSponsorCompletedEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        ExceptionInfo Error {
            get;
        }
    }
    
    /// <summary>
    /// Sponsor data. It holds the unparsed body, the video id, three counts and the parsed
    /// NicoSponsors collection. That same type is also exposed at DispId 45 of
    /// IAllVideoInfoContents.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("183DE53E-6946-42a4-8D6F-48E7691C92ED")]
    public interface IGetSponsorContents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string RawData {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string VideoId {
            get;
        }
        
        /// <summary>
        /// RequestCount, ResponseCount and AvailableCount are three separate ints, and nothing in
        /// the interface relates one to another.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int RequestCount {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int ResponseCount {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int AvailableCount {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        NicoSponsors Sponsors {
            get;
        }
    }
    
    /// <summary>
    /// Sponsor response with the shared 21-member layout.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("19AC0995-FB71-433d-8BB1-D78D1CA890A7")]
    public interface IGetSponsorResponse {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TaskId {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Cancelled {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCompleted {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ExceptionInfo Error {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        GetSponsorContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string CharacterSet {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string ContentEncoding {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int ContentLength {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string ContentType {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        WebServiceClient.Net.WebCookieCollection Cookies {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        WebServiceClient.Net.WebHeaders Headers {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool IsFromCache {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool IsMutuallyAuthenticated {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        System.DateTime LastModified {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Method {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string ProtocolVersion {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string ResponseUri {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Server {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int StatusCode {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string StatusDescription {
            get;
        }
    }
    
    /// <summary>
    /// Login completion arguments. They hold the response, the contents and a LoggedIn flag at
    /// DispId 3, so the outcome can be read without opening the contents.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FA73CBB4-48D1-44d1-AF35-86A08DF6ECE8")]
    public interface ILoginCompletedEventArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        LoginResponse Response {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        LoginContents Contents {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool LoggedIn {
            get;
        }
    }
    
    /// <summary>
    /// Login data. The mail address and password are returned as strings, alongside the login state
    /// and user id.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6E1790ED-90A8-4013-8EB1-3BB636255F0A")]
    public interface ILoginContents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string MailAddress {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Password {
            get;
        }
        
        /// <summary>
        /// LoggedIn here repeats the flag at DispId 3 of ILoginCompletedEventArgs, so either object
        /// answers whether the login succeeded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool LoggedIn {
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string UserId {
            get;
        }
    }
}
