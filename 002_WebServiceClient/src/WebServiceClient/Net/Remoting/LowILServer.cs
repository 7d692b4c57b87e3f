using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Net;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels.Ipc;

namespace WebServiceClient.Net.Remoting {
	[ComVisible (false)]
	static class LowILServer {
		private static MSIECookie _cookieManager;
		[STAThread]
		static void Main (string[] args) {
			if (args.Length >= 1 && args[0] == "/ServiceStart") {
				Mutex mutex = new Mutex (false, "{A63C24D3-A8B0-4dfe-AB3E-5E22E6181DCF}");

				if (mutex.WaitOne (0, false)) {
					_cookieManager = new MSIECookie (false);

					LifetimeServices.LeaseTime = TimeSpan.Zero;
					LifetimeServices.RenewOnCallTime = TimeSpan.Zero;
					IpcServerChannel channel = new IpcServerChannel ("LowILManager");
					ChannelServices.RegisterChannel (channel, true);
					LowILRemoteObject remoteObject = new LowILRemoteObject ();
					remoteObject.OnGetCookies += new LowILRemoteObject.GetCookiesEventHandler (GetCookies);
					remoteObject.OnSetCookies += new LowILRemoteObject.SetCookiesEventHandler (SetCookies);
					remoteObject.OnSetCookie += new LowILRemoteObject.SetCookieEventHandler (SetCookie);
					remoteObject.OnShutdown += new LowILRemoteObject.ShutdownEventHandler (Shutdown);
					RemotingConfiguration.RegisterWellKnownServiceType (typeof (LowILRemoteObject), "LowILRemoteObject", WellKnownObjectMode.SingleCall);
					RemotingServices.Marshal (remoteObject, "LowILRemoteObject", typeof (LowILRemoteObject));
					Application.Run ();
				}
				GC.KeepAlive(mutex);
				mutex.Close();
			}
		}

		static CookieCollection GetCookies (Uri cookieUrl) {
			return _cookieManager.GetBrowserCookies(cookieUrl);
		}

		static void SetCookies (Uri requestUrl, CookieCollection cookies) {
			_cookieManager.SetBrowserCookies(requestUrl, cookies);
		}

		static bool SetCookie (Cookie cookie) {
			return _cookieManager.SetBrowserCookie(cookie);
		}

		static void Shutdown () {
			try {
				_cookieManager.Dispose ();
			} finally {
				Application.Exit ();
			}
		}
	}
}
