using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// GetRelation の操作に失敗したことを示す例外を表します。
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public class GetRelationException : AsyncWebException
	{
		protected const string DefaultMessage = "オススメ動画を取得できませんでした。";

		/// <summary>
		/// GetRelationException クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GetRelationException() : base (DefaultMessage)
		{ }

		/// <summary>
		/// 指定したエラー メッセージを使って GetRelationException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">例外の原因を説明するエラー メッセージ。</param>
		public GetRelationException(string message) : base (message)
		{ }

		/// <summary>
		/// 指定した例外を原因として GetRelationException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="innerException">現在の例外を発生させた例外。</param>
		public GetRelationException(Exception innerException) : base (DefaultMessage, innerException)
		{ }

		/// <summary>
		/// 指定したエラー メッセージと、この例外の原因である内部例外への参照を使って GetRelationException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">現在の例外の原因を説明するエラー メッセージ。</param>
		/// <param name="innerException">現在の例外を発生させた例外。内部例外が指定されていない場合は null 参照。</param>
		public GetRelationException(string message, Exception innerException) : base (message, innerException)
		{ }

		/// <summary>
		/// シリアル化した際のデータを使用して GetRelationException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">スローされる例外に関するシリアル化済みのオブジェクト データを保持する SerializationInfo。</param>
		/// <param name="context">転送元または転送先のコンテキストに関する情報を含む StreamingContext。</param>
		protected GetRelationException (SerializationInfo info, StreamingContext context) : base (info, context)
		{ }
	}
}
