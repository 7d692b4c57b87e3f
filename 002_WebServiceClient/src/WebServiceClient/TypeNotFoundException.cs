/*
 * Defines an ArgumentException raised when a named data type cannot be found. It either builds its
 * message from one format template or takes a caller's message together with the offending name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace WebServiceClient {
    /// <summary>
    /// 指定の型が存在しない場合にスローされる例外です。
    /// </summary>
    [Serializable()]
    [ComVisible( false )]
    public class TypeNotFoundException : ArgumentException {
        /// <summary>
        /// {0} receives either nothing or the type name wrapped in spaces, so both forms read
        /// naturally: with "Foo" it receives " Foo ", and the parameterless constructor passes an
        /// empty string. The one-argument constructor reads typeName.Length, so it needs a non-null
        /// name. The two- and three-argument forms pass typeName to ArgumentException as its
        /// parameter name.
        /// </summary>
        protected const string DefaultMessage = "指定のデータ型{0}は見つかりませんでした。";

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public TypeNotFoundException()
            : base( string.Format( DefaultMessage, "" ) ) {
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public TypeNotFoundException( string typeName )
            : base( string.Format( DefaultMessage, typeName.Length > 0 ? " " + typeName + " " : "" ) ) {
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーについて説明するメッセージ</param>
        /// <param name="typeName">エラーの原因となったアーギュメント</param>
        public TypeNotFoundException( string message, string typeName )
            : base( message, typeName ) {
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーについて説明するメッセージ</param>
        /// <param name="typeName">エラーの原因となったアーギュメント</param>
        /// <param name="innerException">現在の例外の原因である例外</param>
        public TypeNotFoundException( string message, string typeName, Exception innerException )
            : base( message, typeName, innerException ) {
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">スローされている例外に関するシリアル化されたオブジェクト データを保持する SerializationInfo</param>
        /// <param name="context">転送元または転送先に関するコンテキスト情報を含む StreamingContext</param>
        protected TypeNotFoundException( SerializationInfo info, StreamingContext context )
            : base( info, context ) {
        }
    }
}
