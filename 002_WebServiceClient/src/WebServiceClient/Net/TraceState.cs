using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// Web 要求の実行状態を表します。
	/// </summary>
	[ComVisible(true)]
	public enum TraceState
	{
		/// <summary> タスクの実行を開始しました </summary>
		Start,
		/// <summary> タスクが実行の準備を終えました </summary>
		RequestReady,
		/// <summary> 応答を受信しました </summary>
		Receive,
		/// <summary> タスクの中で次の要求を実行します </summary>
		Continue,
		/// <summary> 要求が完了しました </summary>
		End,
	}
}
