using System.CodeDom.Compiler;
using System;
using System.Runtime.InteropServices;
using WebServiceClient.Text;

namespace WebServiceClient.Scripting
{
    /// <summary>
    /// スクリプトを実行するエンジンのインターフェイスを表します。
    /// </summary>
    /// <example>スクリプトエンジンを作成してソースをセットする。
    /// <code>
    /// [VBScript] 
    /// Set $engine = WScript.CreateObject("Net.Scripting.ScriptEngineFactory")._
    ///             CreateVBScriptEngine("MyProject", Nothing, "", {})
    /// $engine.AppendSourceCode "Class MyClass"
    /// $engine.AppendSourceCode "    Public Function MyFunc(ByVal prm)"
    /// $engine.AppendSourceCode "        MyFunc = ""HAHAHAHA（"" & prm & ""）"""
    /// $engine.AppendSourceCode "    End Function"
    /// $engine.AppendSourceCode "End Class"
    /// $engine.Build False, False
    /// [JScript] 
    /// var $engine = new ActiveXObject("Net.Scripting.ScriptEngineFactory")._
    ///             CreateVBScriptEngine("MyProject", undefined, "", createArray());
    /// $engine.AppendSourceCode("Class MyClass")
    /// $engine.AppendSourceCode("    Public Function MyFunc(ByVal prm)")
    /// $engine.AppendSourceCode("        MyFunc = ""HAHAHAHA（"" & prm & ""）""")
    /// $engine.AppendSourceCode("    End Function")
    /// $engine.AppendSourceCode("End Class")
    /// $engine.Build(false, false);
    /// </code>
    /// </example>
    [ComVisible(true)]
    [Guid("DA7F3849-D2E3-4891-8554-F0E365A3CF33")]
    public interface IScriptEngine : IDisposable
    {
        /// <summary>
        /// スクリプトエンジンの名前を取得します。
        /// </summary>
        string Name { get; }

        /// <summary>
        /// スクリプトエンジンのパスを取得します。
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// スクリプトエンジンのディレクトリを取得します。
        /// </summary>
        string DirectoryName { get; }

        /// <summary>
        /// スクリプトエンジンのファイル名を取得します。
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// 参照の情報を取得します。
        /// </summary>
        ReferencedAssemblies ReferencedAssemblies { get; }

        /// <summary>
        /// スクリプトを実行するエンジンのソースを取得します。
        /// </summary>
        ReadOnlyMultiLineString SourceCode { get; }

        /// <summary>
        /// スクリプトを実行するエンジンで行われたコンパイルに関連するエラーコレクションを取得します。
        /// </summary>
        CompilerErrorCollection Errors { get; }

        /// <summary>
        /// このスクリプトエンジンがオブジェクトを生成、使用するときにアセンブリへの参照を明示的に追加します。
        /// </summary>
        /// <param name="assemblyName">
        /// アセンブリ名を指定します。
        /// </param>
        void AddReference(string assemblyName);

        /// <summary>
        /// このスクリプトエンジンが実行するスクリプトを行に分けたソースの最後に文字列を追加します。
        /// </summary>
        /// <param name="source">
        /// 追加する文字列を指定します。
        /// </param>
        void AppendSourceCode(string source);

        /// <summary>
        /// このスクリプトエンジンが実行するスクリプトを行に分けたソースの最後に文字列を追加します。
        /// </summary>
        /// <param name="source">
        /// 追加する複数行の文字列を指定します。
        /// </param>
        void AppendSourceCode(MultiLineString source);

        /// <summary>
        /// このスクリプトエンジンが実行するスクリプトをアセンブリにコンパイルします。
        /// </summary>
        /// <param name="inMemory">
        /// 出力を永続ファイルに生成する場合は偽。このスクリプトエンジンにコンパイルを行うメモリ内に出力を生成する場合は真。
        /// </param>
        /// <param name="isExecutable">
        /// コンパイラにアセンブリを実行可能な EXE ファイルとして生成するように指示する場合はtrue。生成可能なアセンブリを作成する場合は false。
        /// </param>
        /// <returns>
        /// コンパイルに成功した場合は真。そうでない場合は偽。
        /// </returns>
        bool Build(bool inMemory, bool isExecutable);

        /// <summary>
        /// コンパイル済みのアセンブリの実行可能ファイルから指定したメソッドを呼び出します。
        /// </summary>
        /// <param name="typeName">
        /// 呼び出すメソッドが属している型（クラス）を指定します。
        /// </param>
        /// <param name="methodParams">
        /// メソッドへ渡すパラメタのリストを指定します。
        /// </param>
        /// <returns>
        /// 呼び出したメソッドの戻り値を返します。
        /// </returns>
        /// <exception cref="ApplicationException">
        /// コンパイルに失敗した場合。
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// 実行可能ファイルが存在していない場合。
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// メソッド名を指定していない場合。
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// 指定したメソッドが見つからない場合。
        /// </exception>
        object InvokeEntryPoint(string typeName, object[] methodParams);

        /// <summary>
        /// コンパイル済みのアセンブリの実行可能ファイルから指定したメソッドを呼び出します。
        /// </summary>
        /// <param name="typeName">
        /// 呼び出すメソッドが属している型（クラス）を指定します。
        /// </param>
        /// <param name="methodParams">
        /// メソッドへ渡すパラメタのリストを指定します。
        /// </param>
        /// <exception cref="ApplicationException">
        /// コンパイルに失敗した場合。
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// 実行可能ファイルが存在していない場合。
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// メソッド名を指定していない場合。
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// 指定したメソッドが見つからない場合。
        /// </exception>
        /// <remarks>このメソッドは処理の戻りを待ちません。
        /// </remarks>
        void InvokeEntryPointAsync(string typeName, object[] methodParams);

        /// <summary>
        /// コンパイル済みのアセンブリから、型メンバ（メソッド）の呼び出しを要求します。
        /// </summary>
        /// <param name="typeName">
        /// 呼び出すメソッドが属している型（クラス）の名前を指定します。
        /// </param>
        /// <param name="methodName">
        /// 呼び出すメソッドの名前を指定します。
        /// </param>
        /// <param name="methodParams">
        /// メソッドへ渡すパラメタのリストを指定します。
        /// </param>
        /// <returns>
        /// 呼び出したメソッドの戻り値を返します。
        /// </returns>
        /// <exception cref="ApplicationException">
        /// コンパイルに失敗した場合。
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// 実行可能ファイルが存在していない場合。
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// メソッド名を指定していない場合。
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// 指定したメソッドが見つからない場合。
        /// </exception>
        /// <exception cref="MissingMethodException">
        /// 呼び出すメソッドが見つからない場合。
        /// </exception>
        object InvokeStaticMethod(string typeName, string methodName, object[] methodParams);

        /// <summary>
        /// コンパイル済みのアセンブリから、型メンバ（メソッド）の呼び出しを非同期に要求します。
        /// </summary>
        /// <param name="typeName">
        /// 呼び出すメソッドが属している型（クラス）の名前を指定します。
        /// </param>
        /// <param name="methodName">
        /// 呼び出すメソッドの名前を指定します。
        /// </param>
        /// <param name="methodParams">
        /// メソッドへ渡すパラメタのリストを指定します。
        /// </param>
        /// <exception cref="ApplicationException">
        /// コンパイルに失敗した場合。
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// 実行可能ファイルが存在していない場合。
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// メソッド名を指定していない場合。
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// 指定したメソッドが見つからない場合。
        /// </exception>
        /// <exception cref="MissingMethodException">
        /// 呼び出すメソッドが見つからない場合。
        /// </exception>
        /// <remarks>このメソッドは処理の戻りを待ちません。
        /// </remarks>
        void InvokeStaticMethodAsync(string typeName, string methodName, object[] methodParams);

        /// <summary>
        /// コンパイル済みのアセンブリから、型メンバ（静的プロパティ）の値の取得または設定を行います。
        /// </summary>
        /// <param name="typeName">
        /// 値の取得または設定を行う値を参照する型（クラス）のフルパス名を指定します。
        /// </param>
        /// <param name="propertyName">
        /// 呼び出すメソッドの名前を指定します。
        /// </param>
        /// <param name="index">
        /// アクセスメソッドへ渡すパラメタのリストを指定します。
        /// </param>
        /// <returns>
        /// 静的プロパティから取得した戻り値を返します。
        /// </returns>
        /// <exception cref="ApplicationException">
        /// コンパイルに失敗した場合。
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// 実行可能ファイルが存在していない場合。
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// メソッド名を指定していない場合。
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// 指定したメソッドが見つからない場合。
        /// </exception>
        /// <exception cref="MissingMethodException">
        /// 呼び出すメソッドが見つからない場合。
        /// </exception>
        object InvokeStaticProperty(string typeName, string propertyName, object[] index);

        /// <summary>
        /// コンパイル済みのアセンブリを非同期に実行するとき、型メンバ（静的プロパティ）の値の取得または設定を行います。
        /// </summary>
        /// <param name="typeName">
        /// 値の取得または設定を行う値を参照する型（クラス）のフルパス名を指定します。
        /// </param>
        /// <param name="propertyName">
        /// 呼び出すメソッドの名前を指定します。
        /// </param>
        /// <param name="index">
        /// アクセスメソッドへ渡すパラメタのリストを指定します。
        /// </param>
        /// <exception cref="ApplicationException">
        /// コンパイルに失敗した場合。
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// 実行可能ファイルが存在していない場合。
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// メソッド名を指定していない場合。
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// 指定したメソッドが見つからない場合。
        /// </exception>
        /// <exception cref="MissingMethodException">
        /// 呼び出すメソッドが見つからない場合。
        /// </exception>
        /// <remarks>このメソッドは処理の戻りを待ちません。
        /// </remarks>
        void InvokeStaticPropertyAsync(string typeName, string propertyName, object[] index);
    }
}
