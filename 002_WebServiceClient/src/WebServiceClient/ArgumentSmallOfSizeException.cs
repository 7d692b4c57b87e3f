using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace WebServiceClient
{
	/// <summary>
	/// 引数の値が必要な大きさに満たないときにスローされる例外です。
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public class ArgumentSmallOfSizeException : ArgumentOutOfRangeException
	{
		protected const string DefaultMessage = "指定された引数{0}の値が小さすぎます。";

		public ArgumentSmallOfSizeException() : base ("", String.Format (DefaultMessage, ""))
		{ }

		public ArgumentSmallOfSizeException(string paramName) : base (paramName, String.Format (DefaultMessage, paramName.Length > 0 ? " " + paramName + " " : ""))
		{ }

		public ArgumentSmallOfSizeException(string paramName, string message) : base (paramName, message)
		{ }

		protected ArgumentSmallOfSizeException (SerializationInfo info, StreamingContext context) : base (info, context)
		{ }
	}
}
