using System;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// <para>インターネット要求のためのプロキシサーバー情報です。</para>
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INetProxy))]
	public class NetProxy : INetProxy
	{
		#region fields
		/// <summary>プロキシサーバー情報を格納します。</summary>
		protected WebProxy _proxy;
		#endregion

		#region Constructors
		/// <summary>
		/// <para>
		/// WebServiceClient.Net.NetProxyクラスの新しいインスタンスを初期化します。
		/// </para>
		/// </summary>
		/// <param name="proxy">プロキシサーバー情報</param>
		public NetProxy(WebProxy proxy)
		{
			// The WebProxy is held by reference, not copied. Every setter below therefore changes
			// the same object that InternalObject hands out.
			_proxy = proxy;
		}
		#endregion

		#region INetProxy メンバ
		/// <summary>
		/// <para>
		/// プロキシサーバーのURIを取得または設定します。
		/// </para>
		/// </summary>
		public string Address
		{
			get
			{
				return _proxy.Address.AbsoluteUri;
			}
			set
			{
				// The value must be an absolute URI string, or new Uri throws UriFormatException.
				_proxy.Address = new Uri(value);
			}
		}

		/// <summary>
		/// <para>
		/// プロキシサーバーを使用しないアドレスの配列を取得または設定します。
		/// </para>
		/// </summary>
		public string[] BypassList
		{
			get
			{
				return _proxy.BypassList;
			}
			set
			{
				_proxy.BypassList = value;
			}
		}
		
		/// <summary>
		/// <para>
		/// ローカルのイントラネット サーバーでプロキシを使用しない場合に true。
		/// </para>
		/// </summary>
		public bool BypassProxyOnLocal
		{
			get
			{
				return _proxy.BypassProxyOnLocal;
			}
			set
			{
				_proxy.BypassProxyOnLocal = value;
			}
		}

		/// <summary>
		/// <para>
		/// アクセス認証に使用する資格情報を取得または設定します。
		/// </para>
		/// </summary>
		public NetCredential Credentials
		{
			get
			{
				// Credentials of any other type, such as a credential cache, read back as null.
				// Each read wraps them in a new NetCredential, so two reads never return the same
				// instance.
				NetworkCredential credential = _proxy.Credentials as NetworkCredential;
				return credential != null ? new NetCredential(credential) : null;
			}
			set
			{
				_proxy.Credentials = value.InternalObject;
			}
		}

		/// <summary>
		/// <para>
		/// 認証に現在ログオンしているユーザーの資格情報を使用する場合に true。
		/// </para>
		/// </summary>
		public bool UseDefaultCredentials
		{
			get
			{
				return _proxy.UseDefaultCredentials;
			}
			set
			{
				_proxy.UseDefaultCredentials = value;
			}
		}
		#endregion

		/// <summary>
		/// <para>
		/// 指定したURIへの要求に使用するプロキシのURIを取得します。
		/// </para>
		/// </summary>
		public string GetProxy(string destination)
		{
			// destination must be an absolute URI. When it is bypassed, WebProxy returns the
			// destination itself.
			return _proxy.GetProxy(new Uri(destination)).AbsoluteUri;
		}

		/// <summary>
		/// <para>
		/// ローカルのイントラネット アドレスを含む、プロキシ サーバーをバイパスするために指定された URI を必要とするかどうかを示す値を取得します。
		/// </para>
		/// </summary>
		public bool IsBypassed(string host)
		{
			return _proxy.IsBypassed(new Uri(host));
		}

		/// <summary>
		/// <para>
		/// 内部オブジェクトを取得します。
		/// </para>
		/// </summary>
		internal WebProxy InternalObject
		{
			get
			{
				return _proxy;
			}
		}

	}
}
