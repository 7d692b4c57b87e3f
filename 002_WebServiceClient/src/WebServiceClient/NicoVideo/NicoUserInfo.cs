/*
 * Holds a user's login state, credentials and locale for the video service, and updates that state
 * from the auth-flag and user-id headers of an HTTP response. SetHttpHeader combines the static
 * header readers. Locale reads and writes through the owned NicoUrl, so changing it also changes
 * what Url reports. Clone produces a separate instance that does not share the NicoUrl.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    [DebuggerDisplay("LoggedIn = {LoggedIn}, IsPremiun = {IsPremiun}")]
    public class NicoUserInfo
    {
        private const string _authflagHeader = "x-niconico-authflag";
        private const string _userIdHeader = "x-niconico-id";

        protected bool _loggedIn;
        protected string _userId;
        protected string _mailAddress;
        protected string _password;
        protected bool _premium;
        protected readonly NicoUrl _nicoUrl;

        public NicoUserInfo()
        {
            _userId = "";
            _mailAddress = "";
            _password = "";
            // Because the field is readonly, this NicoUrl is created once and never replaced;
            // Locale and Clone only change its Locale.
            _nicoUrl = new NicoUrl(LocaleCode.Default);
        }

        public bool LoggedIn
        {
            get { return _loggedIn; }
            set { _loggedIn = value; }
        }

        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public string MailAddress
        {
            get { return _mailAddress; }
            set { _mailAddress = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public bool IsPremiun
        {
            get { return _premium; }
            set { _premium = value; }
        }

        public NicoUrl Url
        {
            get { return _nicoUrl; }
        }

        public LocaleCode Locale
        {
            get { return _nicoUrl.Locale; }
            set { _nicoUrl.Locale = value; }
        }

        /// <summary>
        /// Does nothing when the auth-flag header is absent, so earlier state is kept. For example,
        /// a flag of "3" gives logged in and premium, and "0" gives logged out, not premium and an
        /// empty user id. A logged-in response without an id header keeps the previous id.
        /// </summary>
        public void SetHttpHeader(WebHeaderCollection headers)
        {
            if (ContainsLoggedIn(headers))
            {
                _loggedIn = IsLoggedIn(headers);
                _premium = IsPremium(headers);
                if (!_loggedIn)
                {
                    _userId = "";
                }
                else if (ContainsUserId(headers))
                {
                    _userId = GetUserId(headers);
                }
            }
        }

        public static bool ContainsLoggedIn(WebHeaderCollection headers)
        {
            return (headers[_authflagHeader] != null);
        }
        /// <summary>
        /// Any value other than "0" counts as logged in, including a missing header, so check
        /// ContainsLoggedIn first.
        /// </summary>
        public static bool IsLoggedIn(WebHeaderCollection headers)
        {
            return (headers[_authflagHeader] != "0");
        }
        public static bool ContainsPremium(WebHeaderCollection headers)
        {
            return (headers[_authflagHeader] != null);
        }
        public static bool IsPremium(WebHeaderCollection headers)
        {
            return (headers[_authflagHeader] == "3");
        }

        public static bool ContainsUserId(WebHeaderCollection headers)
        {
            return (headers[_userIdHeader] != null);
        }
        public static string GetUserId(WebHeaderCollection headers)
        {
            // Returns an empty string rather than null when the header is missing.
            return (headers[_userIdHeader] ?? "");
        }

        public NicoUserInfo Clone()
        {
            // The nested initializer sets Locale on the new instance's own NicoUrl instead of
            // sharing this one. Mail address and password are not copied and stay empty.
            return new NicoUserInfo()
            {
                _loggedIn = this._loggedIn,
                _userId = this._userId,
                _premium = this._premium,
                _nicoUrl =
                {
                    Locale = this._nicoUrl.Locale
                }
            };
        }
    }
}
