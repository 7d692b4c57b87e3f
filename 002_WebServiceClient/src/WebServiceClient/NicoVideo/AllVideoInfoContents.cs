/*
 * Holds the values read from the all-video-info XML on top of the file data inherited from
 * NicoFileInfo, and exposes them to COM through IAllVideoInfoContents. Every field is protected
 * and exposed only by a getter, so beyond the constructor's defaults only derived classes can fill
 * them in.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using WebServiceClient.Collections;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 全動画情報にアクセスする際に返される XML の情報を格納するためのクラスです。
	/// </summary>
	/// <seealso cref="IAllVideoInfoContents"/>
	/// <seealso cref="AllVideoInfoResponse"/>
	/// <seealso cref="AllVideoInfoCompletedEventArgs"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAllVideoInfoContents))]
	[System.Diagnostics.DebuggerDisplay("VideoId = {VideoId}, ErrorCode = {ErrorCode}")]
	[ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class AllVideoInfoContents : NicoFileInfo, IAllVideoInfoContents
	{
		/// <summary>
		/// The constructor leaves this at the enum's default value, and does the same for _loggedIn
		/// (false) and _localeCode.
		/// </summary>
		protected NicoRequestFlags _step;
		protected string _errorCode;
		protected string _errorDescription;
		protected bool _loggedIn;
		protected string _userId;
		protected string _nickname;
		protected LocaleCode _localeCode;
		protected string _NgRv;
		protected string _hms;
		protected string _hmsp;
		protected string _hmst;
		protected string _hmstk;

		/// <summary>
		/// Starts every string field as empty, so its getter returns an empty string rather than
		/// null when no value is filled in.
		/// </summary>
		public AllVideoInfoContents()
		{
			_errorCode = string.Empty;
			_errorDescription = string.Empty;
			_userId = string.Empty;
			_nickname = string.Empty;
			_NgRv = string.Empty;
			_hms = string.Empty;
			_hmsp = string.Empty;
			_hmst = string.Empty;
			_hmstk = string.Empty;
		}

		public NicoRequestFlags Step
		{
			get { return _step; }
		}

		public string ErrorCode
		{
			get { return _errorCode; }
		}
		public string ErrorDescription
		{
			get { return _errorDescription; }
		}
		public bool LoggedIn
		{
			get { return _loggedIn; }
		}
		public string UserId
		{
			get { return _userId; }
		}
		public string Nickname
		{
			get { return _nickname; }
		}
		public LocaleCode LocaleCode
		{
			get { return _localeCode; }
		}
		int IAllVideoInfoContents.Length
		{
			// COM callers get the inherited length as whole seconds. The cast truncates, so a
			// length of 1 minute 35.7 seconds gives 95.
			get { return (int)_length.TotalSeconds; }
		}
		public string NgRv
		{
			get { return _NgRv; }
		}
		public string hms
		{
			get { return _hms; }
		}
		public string hmsp
		{
			get { return _hmsp; }
		}
		public string hmst
		{
			get { return _hmst; }
		}
		public string hmstk
		{
			get { return _hmstk; }
		}
	}
}
