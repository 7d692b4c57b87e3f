using System;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// <para>
	/// システムによってバックアップされる認証をサポートするインスタンス化できるクラスを提供します。
	/// </para>
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INetCredential))]
	public class NetCredential : INetCredential
	{

		#region fields
		/// <summary>指定された資格情報を格納します。</summary>
		protected NetworkCredential _credentials;
		#endregion

		#region Constructor
		/// <summary>
		/// <para>
		/// WebServiceClient.Net.NetCredentialクラスの新しいインスタンスを初期化します。
		/// </para>
		/// </summary>
		/// <param name="userName">ユーザー名</param>
		/// <param name="password">パスワード</param>
		/// <param name="domain">ドメイン</param>
		public NetCredential(string userName, string password, string domain)
		{
			_credentials = new NetworkCredential(userName, password, domain);
		}

		/// <summary>
		/// <para>
		/// WebServiceClient.Net.NetCredentialクラスの新しいインスタンスを初期化します。
		/// </para>
		/// </summary>
		/// <param name="credentials">指定された資格情報</param>
		internal NetCredential(NetworkCredential credentials)
		{
			_credentials = credentials;
		}
		#endregion

		#region	INetCredential メンバ
		/// <summary>
		/// <para>
		/// 指定された資格情報が属している Windows ドメインを取得または設定します。
		/// </para>
		/// </summary>
		public string Domain
		{
			get
			{
				return _credentials.Domain;
			}
			set
			{
				_credentials.Domain = value;
			}
		}

		/// <summary>
		/// <para>
		/// 指定された資格情報に関連付けられたユーザー名を取得または設定します。
		/// </para>
		/// </summary>
		public string UserName
		{
			get
			{
				return _credentials.UserName;
			}
			set
			{
				_credentials.UserName = value;
			}
		}

		/// <summary>
		/// <para>
		/// 指定された資格情報に関連付けられたパスワードを取得または設定します。
		/// </para>
		/// </summary>
		public string Password
		{
			get
			{
				return _credentials.Password;
			}
			set
			{
				_credentials.Password = value;
			}
		}

		/// <summary>
		/// <para>指定されたURIとプロトコルから認証情報を取得します。</para>
		/// </summary>
		/// <param name="url">クリデンシャルが適用されるサーバーの URI。</param>
		/// <param name="authType">Basic、Digest、NTLM、Kerberos、Negotiate。</param>
		/// <returns>指定した URI により要求される認証スキームに関連付けられている System.Net.NetworkCredential インスタンス。要求される認証スキームが見つからない場合は null を返します。</returns>
		public NetCredential GetCredential(string url, string authType)
		{
			return new NetCredential(_credentials.GetCredential(new Uri(url), authType));
		}

		/// <summary>
		/// <para>指定したホスト、ポート、およびプロトコルに関連付けられている認証用クレデンシャルを返します。</para>
		/// </summary>
		/// <param name="host">ホストの名前。</param>
		/// <param name="port">ホスト上の TCP ポートの番号。</param>
		/// <param name="authType">認証スキームの名前。</param>
		/// <returns><para>System.Net.ICredentialsByHost.GetCredential インターフェイスが返すNetworkCredential オブジェクトを取得します。host パラメータがnull または port パラメータ < 0 の場合は、authType の値に関係なく null を返します。</para></returns>
		public NetCredential GetCredential(string host, int port, string authType)
		{
			return new NetCredential(_credentials.GetCredential(host, port, authType));
		}

		/// <summary>
		/// <para>
		/// 内部オブジェクトを取得します。
		/// </para>
		/// </summary>
		internal NetworkCredential InternalObject
		{
			get
			{
				return _credentials;
			}
		}
		#endregion
	}
}
