using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画サーチの処理中に発生する例外を表します。
    /// </summary>
    [ComVisible(false)]
    [Serializable()]
    public class TagSearchException : AsyncWebException
    {
        //
        // 定数
        //

        protected const String DefaultMessage = "タグ検索結果を取得できませんでした。";


        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchException" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public TagSearchException()
            : base(DefaultMessage)
        {
            // nop
        }

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchException" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の説明。</param>
        public TagSearchException(String message)
            : base(message)
        {
            // nop
        }

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchException" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="innerException">内部例外。</param>
        public TagSearchException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
            // nop
        }

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchException" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の説明。</param>
        /// <param name="innerException">内部例外。</param>
        public TagSearchException(String message, Exception innerException)
            : base(message, innerException)
        {
            // nop
        }

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchException" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">スローされている例外に関する、シリアライズされたオブジェクト データを保持する <see cref="System.Runtime.Serialization.SerializationInfo" /> オブジェクト。</param>
        /// <param name="context">転送元または転送先に関する、コンテキスト情報を含んでいる <see cref="System.Runtime.Serialization.StreamingContext" /> オブジェクト。</param>
        protected TagSearchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // nop
        }
    }
}
