using System.CodeDom.Compiler;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using WebServiceClient.Text;

namespace WebServiceClient.Scripting
{
    /// <summary>
    /// スクリプト エンジンのインスタンスを作成するファクトリのインターフェイスを表します。
    /// </summary>
    /// <example>コンパイラが参照するアセンブリのディレクトリ`{...}`を指定してスクリプトエンジンを作成します。
    /// <code>
    /// [VBSript] 
    /// Set $obj = CreateObject("Net.Scripting.ScriptEngineFactory")._
    ///             CreateVBScriptEngine("MyProject", Nothing, "", {"C:\WINDOWS\Microsoft.NET\Framework\v1.0.3705", ...})
    /// [JScript]
    /// var $obj = new ActiveXObject("Net.Scripting.ScriptEngineFactory")._
    ///             CreateVBScriptEngine("MyProject", undefined, "", createArray("C:\WINDOWS\Microsoft.NET\Framework\v1.0.3705", ...));
    /// </code>
    /// </example>
    [Guid("6C5FD270-E215-4c17-883D-32EF6A5E2F0B")]
    public interface IScriptEngineFactory
    {
        /// <summary>
        /// Visual Basic スクリプトエンジンを作成します。
        /// </summary>
        /// <returns>
        /// VBScript のスクリプトエンジンのインスタンスを返します。
        /// </returns>
        [DispId(1)]
        [Description("Visual Basic スクリプトエンジンを作成します。")]
        VBScriptEngine CreateVBScriptEngine(string appName, string domainName, string outputDir, string[] referenceDir);

        /// <summary>
        /// C# スクリプトエンジンを作成します。
        /// </summary>
        /// <returns>
        /// C# のスクリプトエンジンのインスタンスを返します。
        /// </returns>
        [DispId(2)]
        [Description("C# スクリプトエンジンを作成します。")]
        CSharpScriptEngine CreateCSharpScriptEngine(string appName, string domainName, string outputDir, string[] referenceDir);
    }
}
