/*
 * Exception raised for a compilation failure. One constructor keeps the compiler's
 * CompilerErrorCollection in a protected field, while the others set only the message and the
 * inner exception.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.XPath;

namespace WebServiceClient.Scripting
{
	/// <summary>
	/// コンパイル中にエラーが発生したことを示す例外です。
	/// </summary>
	[Serializable]
	[ComVisible( false )]
	public class CompileErrorException : Exception
	{
		#region DefaultMessage

		protected const string DefaultMessage = "コンパイルエラーが発生しました。";

		#endregion

		#region Field

		protected CompilerErrorCollection _errors;

		#endregion

		#region Constructors

		/// <summary>
		/// <see cref="CompileErrorException"/>クラスの新しいインスタンスを
		/// 初期化します。
		/// </summary>
		public CompileErrorException() : base( DefaultMessage ) { }
		/// <summary>
		/// This is the only constructor that stores the error collection, so _errors is null after
		/// any other constructor. No public property exposes it, so only derived types can read it.
		/// </summary>
		public CompileErrorException( CompilerErrorCollection errors ) : base( DefaultMessage )
		{
			_errors = errors;
		}

		public CompileErrorException( string message ) : base( message ) { }
		public CompileErrorException( Exception innerException ) : base( DefaultMessage, innerException ) { }
		public CompileErrorException( string message, Exception innerException ) : base( message, innerException ) { }
		/// <summary>
		/// Only the base Exception state is restored here, and _errors is left null.
		/// </summary>
		protected CompileErrorException( SerializationInfo info, StreamingContext context )
			: base( info, context ) { }

		#endregion
	}
}
