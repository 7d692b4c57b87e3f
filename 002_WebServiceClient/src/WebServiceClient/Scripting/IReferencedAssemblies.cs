using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Scripting
{
    /// <summary>
    /// アセンブリ参照情報のインターフェイスを表します。
    /// </summary>
    /// <example>アセンブリ参照情報を静的プロパティから参照するブジェクトを作成します。
    /// <code>
    /// [VBScript] 
    /// Set $obj = CreateObject("Net.Scripting.ScriptEngineFactory")._
    ///             CreateVBScriptEngine("MyProject", Nothing, "", {})
    /// Set $refs = $obj.ReferencedAssemblies
    /// [JScript]
    /// var $obj = new ActiveXObject("Net.Scripting.ScriptEngineFactory")._
    ///             CreateVBScriptEngine("MyProject", undefined, "", createArray());
    /// var $refs = $obj.ReferencedAssemblies;
    /// </code>
    /// </example>
    [Guid("BEC23D51-61DD-49a2-AD35-2780134524BE")]
    public interface IReferencedAssemblies
    {
        //========================================
        // プロパティ
        //========================================


        /// <summary>
        /// 指定したキーのアセンブリ名を取得します。
        /// </summary>
        /// <param name="index">キーを指定します。</param>
        /// <value>
        /// キー名に対応するアセンブリ名を指定します。
        /// </value>
        /// <returns>
        /// 指定したキーに対応するアセンブリの名前を返します。
        /// </returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// このコレクションのオブジェクトが保持していない指定したキー。
        /// </exception>
        [DispId(0)]
        string this[int index] { get; }

        /// <summary>
        /// 要素の数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        //========================================
        // メソッド
        //========================================

        /// <summary>
        /// 指定のアセンブリ名が含まれているかどうかを取得します。
        /// </summary>
        /// <param name="assembly">
        /// このコレクションのオブジェクト内を検索する名前。
        /// </param>
        /// <returns>
        /// このコレクションのオブジェクトに指定されたアセンブリ名が含まれている場合は true。それ以外の場合は false。
        /// </returns>
        [DispId(2)]
        [Description("指定のアセンブリ名が含まれているかどうかを取得します。")]
        bool Contains(string assembly);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        /// 
        /// <returns>
        /// オブジェクトを反復処理する列挙体を表す <see cref="T:System.Collections.IEnumerator"></see>
        /// </returns>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }
}
