/*
 * Exposes a .NET exception to COM clients through IExceptionInfo. Each property reads the wrapped
 * exception when it is accessed, and InnerException wraps the cause in a new ExceptionInfo on each
 * access, or returns null when there is none.
 */
using System;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient
{
	/// <summary>
	/// ClassInterfaceType.None makes COM see only IExceptionInfo's members.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IExceptionInfo))]
	public class ExceptionInfo : IExceptionInfo
	{
		#region フィールド
		/// <summary>
		/// Must be non-null, since every property dereferences it.
		/// </summary>
		protected Exception _exception;
		#endregion
		#region プロパティ
		/// <summary>例外の種類を表す文字列を取得します。</summary>
		public string Type { get { return _exception.GetType().ToString(); } }
		/// <summary>この例外に関連するヘルプファイルへのリンクを取得します。</summary>
		public string HelpLink { get { return _exception.HelpLink; } }
		/// <summary>現在の例外の原因である例外を取得します。</summary>
		public ExceptionInfo InnerException { get { return _exception.InnerException != null ? new ExceptionInfo(_exception.InnerException) : null; } }
		/// <summary>現在の例外を説明するメッセージを取得します。</summary>
		public string Message { get { return _exception.Message; } }
		/// <summary>エラーの原因となったアプリケーションまたはオブジェクトの名前を取得します。</summary>
		public string Source { get { return _exception.Source; } }
		/// <summary>呼び出し履歴の直前のフレームの文字列表現を取得します。</summary>
		public string StackTrace { get { return _exception.StackTrace; } }
		#endregion
		#region コンストラクタ
		public ExceptionInfo(Exception exception) { _exception = exception; }
		#endregion
	}
}
