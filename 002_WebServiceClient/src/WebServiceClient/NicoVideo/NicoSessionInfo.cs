/*
 * Holds the login state of a session and wraps a SessionInfo together with a NicoUrl whose Locale
 * is exposed as a property. SetHttpHeader updates the login flag, premium flag and user ID from
 * the response headers, using the static header helpers. Dispose disposes the wrapped SessionInfo
 * and sets a flag. After that, every public property throws ObjectDisposedException. Clone copies
 * the state into a new instance built around a clone of the SessionInfo.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// <para>ニコニコ動画に対してログインした状態のセッション情報です。</para>
	/// </summary>
	[ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("LoggedIn = {LoggedIn}, IsPremiun = {IsPremiun}")]
	public class NicoSessionInfo
	{
		#region fields
		/// <summary>認証フラグを返却するヘッダ名を格納します。</summary>
		private const string _authflagHeader = "x-niconico-authflag";

		/// <summary>ユーザIDを返却するヘッダ名を格納します。</summary>
		private const string _userIdHeader = "x-niconico-id";

		/// <summary>
		/// <para>破棄されたかどうかを格納します。</para>
		/// </summary>
		private bool _disposing;

		/// <summary>
		/// <para>セッション情報を格納します。</para>
		/// </summary>
		private SessionInfo _sessionInfo;

		/// <summary>
		/// <para>ログイン状態かどうかを格納します。</para>
		/// </summary>
		private bool _loggedIn;

		/// <summary>
		/// <para>ユーザIDを格納します。</para>
		/// </summary>
		private string _userId;

		/// <summary>
		/// <para>メールアドレスを格納します。</para>
		/// </summary>
		private string _mailAddress;

		/// <summary>
		/// <para>パスワードを格納します。</para>
		/// </summary>
		private string _password;

		/// <summary>
		/// <para>プレミアム会員かどうかを格納します。</para>
		/// </summary>
		private bool _premium;

		/// <summary>
		/// <para>ニコニコ動画またはニコニコ生放送のURIを格納します。</para>
		/// </summary>
		private readonly NicoUrl _nicoUrl;
		#endregion

		#region Constructor
		/// <summary>
		/// <para>WebServiceClient.NicoVideo.NicoSessionInfoクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="sessionInfo">セッション情報。</param>
		public NicoSessionInfo(SessionInfo sessionInfo)
		{
			// The string fields start as empty strings rather than null, so readers of UserId,
			// MailAddress and Password get "" before anything is set.
			_sessionInfo = sessionInfo;
			_userId = "";
			_mailAddress = "";
			_password = "";
			_nicoUrl = new NicoUrl(LocaleCode.Default);
		}
		#endregion

		#region DisposeMethod
		/// <summary>
		/// <para>セッション情報が破棄されたかどうか取得します。</para>
		/// </summary>
		[Browsable(false)]
		public virtual bool Disposing
		{
			get
			{
				return _disposing;
			}
		}

		/// <summary>
		/// <para>セッション情報を破棄します。</para>
		/// </summary>
		public virtual void Dispose()
		{
			// The flag makes repeated calls harmless: only the first call disposes the wrapped
			// SessionInfo and clears the reference, and later calls do nothing.
			if (_disposing == false)
			{
				_sessionInfo.Dispose();
				_sessionInfo = null;
				_disposing = true;
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// <para>オブジェクトが破棄されているとき、ObjectDisposedExceptionを発生させます。</para>
		/// </summary>
		protected void RaiseExceptionIfDisposed()
		{
			if (_disposing)
			{
				throw new ObjectDisposedException(GetType().ToString());
			}
		}
		#endregion

		#region 会員ステータス
		/// <summary>
		/// <para>セッション情報を取得します。</para>
		/// </summary>
		public SessionInfo SessionInfo
		{
			get
			{
				// Every accessor checks the flag first. After Dispose, reading SessionInfo throws
				// instead of returning the cleared null.
				RaiseExceptionIfDisposed();
				return _sessionInfo;
			}
		}

		/// <summary>
		/// <para>ニコニコ動画にログインした際のセッション情報かどうかを判定する値を取得または設定します。</para>
		/// </summary>
		public bool LoggedIn
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _loggedIn;
			}
			set
			{
				RaiseExceptionIfDisposed();
				_loggedIn = value;
			}
		}

		/// <summary>
		/// <para>ニコニコ動画にログインした際のユーザIDを取得または設定します。</para>
		/// </summary>
		public string UserId
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _userId;
			}
			set
			{
				RaiseExceptionIfDisposed();
				_userId = value;
			}
		}

		/// <summary>
		/// <para>ニコニコ動画にログインした際のメールアドレスを取得または設定します。</para>
		/// </summary>
		public string MailAddress
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _mailAddress;
			}
			set
			{
				RaiseExceptionIfDisposed();
				_mailAddress = value;
			}
		}

		/// <summary>
		/// <para>ニコニコ動画にログインした際のパスワードを取得または設定します。</para>
		/// </summary>
		public string Password
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _password;
			}
			set
			{
				RaiseExceptionIfDisposed();
				_password = value;
			}
		}

		/// <summary>
		/// <para>プレミアム会員かどうかを判定する値を取得または設定します。</para>
		/// </summary>
		public bool IsPremiun
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _premium;
			}
			set
			{
				RaiseExceptionIfDisposed();
				_premium = value;
			}
		}

		/// <summary>
		/// <para>ニコニコ動画またはニコニコ生放送のURIを取得します。</para>
		/// </summary>
		public NicoUrl Url
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _nicoUrl;
			}
		}

		/// <summary>
		/// <para>ニコ生を使用する言語を取得または設定します。</para>
		/// </summary>
		public LocaleCode Locale
		{
			get
			{
				RaiseExceptionIfDisposed();
				// Locale is not stored here. It reads and writes the Locale of the NicoUrl
				// instance returned by Url, so a change through either path is visible in both.
				return _nicoUrl.Locale;
			}
			set
			{
				RaiseExceptionIfDisposed();
				_nicoUrl.Locale = value;
			}
		}
		#endregion

		#region SetHeaderMethod
		/// <summary>
		/// <para>
		/// レスポンスのヘッダーからログイン状態、プレミアム会員かどうか、およびユーザIDを設定します。
		/// </para>
		/// </summary>
		/// <param name="headers">ヘッダー</param>
		public void SetHttpHeader(WebHeaderCollection headers)
		{
			// The state changes only when the auth-flag header is present. Responses without it
			// leave the login flag, premium flag and user ID unchanged.
			if (ContainsLoggedIn(headers))
			{
				// Example: an auth flag of "3" gives logged in and premium, "1" gives logged in
				// only, and "0" gives neither and clears the user ID. When logged in, the user ID
				// is replaced only if the ID header exists.
				_loggedIn = IsLoggedIn(headers);
				_premium = IsPremium(headers);
				if (_loggedIn == false)
				{
					_userId = "";
				}
				else if (ContainsUserId(headers))
				{
					_userId = GetUserId(headers);
				}
			}
		}
		#endregion

		#region Staticメンバ
		/// <summary>
		/// <para>認証フラグの情報が返却されるかどうかを取得します。</para>
		/// </summary>
		public static bool ContainsLoggedIn(WebHeaderCollection headers)
		{
			// A header that is missing returns null from the indexer, so null means absent.
			return headers[_authflagHeader] != null;
		}

		/// <summary>
		/// <para>ニコニコ動画にログインした状態かどうが取得します。</para>
		/// </summary>
		public static bool IsLoggedIn(WebHeaderCollection headers)
		{
			// Only the exact value "0" counts as logged out, so a missing header would also count
			// as logged in. SetHttpHeader therefore calls this only after ContainsLoggedIn.
			return headers[_authflagHeader] != "0";
		}

		/// <summary>
		/// <para>プレミアム会員に関する情報が返却されるかどうかを取得します。</para>
		/// </summary>
		public static bool ContainsPremium(WebHeaderCollection headers)
		{
			return headers[_authflagHeader] != null;
		}

		/// <summary>
		/// <para>ニコニコ動画にログインした状態がプレミアム会員かどうか取得します。</para>
		/// </summary>
		public static bool IsPremium(WebHeaderCollection headers)
		{
			// Premium is decided by the same auth-flag header, and only the value "3" matches.
			return headers[_authflagHeader] == "3";
		}

		/// <summary>
		/// <para>ニコニコ動画のユーザID返却するかどうかを取得します。</para>
		/// </summary>
		public static bool ContainsUserId(WebHeaderCollection headers)
		{
			return (headers[_userIdHeader] != null);
		}

		/// <summary>
		/// <para>ニコニコ動画のユーザIDを取得します。</para>
		/// </summary>
		public static string GetUserId(WebHeaderCollection headers)
		{
			// A missing ID header gives "" rather than null, in line with the constructor's
			// defaults.
			return headers[_userIdHeader] ?? "";
		}
		#endregion

		/// <summary>
		/// <para>このインスタンスの複製を作成します。</para>
		/// </summary>
		/// <returns>このインスタンスの複製。</returns>
		public NicoSessionInfo Clone()
		{
			// The object initializer can set private fields because it runs inside the class. The
			// _nicoUrl entry is a nested initializer that sets Locale on the NicoUrl created by
			// the constructor; it does not assign the readonly field. The mail address and
			// password are not copied, so they stay empty.
			return new NicoSessionInfo(_sessionInfo.Clone())
			{
				_loggedIn = _loggedIn,
				_userId = _userId,
				_premium = _premium,
				_nicoUrl = { Locale = _nicoUrl.Locale }
			};
		}
	}
}
