using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// リクエストへの FTP の応答を表す非同期レスポンスによって渡されるデータを保持する <see cref="AsyncFtpRequest"/> によって返されるレスポンスです。
	/// このクラスはジェネリッククラスです。"TResponse" に "レスポンスクラスの型"、"TContents" に "コンテンツのクラスの型" を指定する必要があります。
	/// <br/>
	/// [汎用パラメータ情報]
	/// <br/>
	///		TResponse:クラス "TResponse"@ref 固定値
	/// <br/>
	///		TContents:クラス "TContents"@ref 固定値
	/// <br/>
	/// [継承元情報]
	/// <br/>
	///		クラス "System.Object"@ref 
	/// <br/>
	///		クラス "System.EventArgs"@ref 
	/// <br/>
	///		クラス "WebServiceClient.Net.AsyncWebEventArg<TResponse, TContents>"@ref 
	/// </summary>
	/// <typeparam name="TResponse">レスポンスの型。</typeparam>
	/// <typeparam name="TContents">コンテンツの型。</typeparam>
	[ComVisible(false)]
	public abstract class AsyncFtpEventArgs<TResponse, TContents> : AsyncWebEventArgs<TResponse, TContents>
		where TResponse : AsyncWebResponse
	{
		/// <summary>
		/// 指定したコンテンツの情報を用いて、<see cref="AsyncFtpEventArgs{TResponse, TContents}"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期の要求を表す <typeparamref name="TResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <typeparamref name="TContents"/> の情報。</param>
		public AsyncFtpEventArgs(TResponse response, TContents contents)
			: base(response, contents)
		{
		}
	}
}
