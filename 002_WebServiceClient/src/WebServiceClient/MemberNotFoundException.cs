/*
 * Defines the ArgumentException thrown when a named member cannot be found. Its default message
 * comes from a format string whose {0} slot takes the member name. Every other constructor passes
 * straight through to ArgumentException.
 */
using System;

namespace WebServiceClient
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Serializable]
    public class MemberNotFoundException : ArgumentException
    {
        protected const string DefaultMessage = "指定のメンバー{0}は見つかりませんでした。";
        public MemberNotFoundException() : base(string.Format(DefaultMessage, "")) { }
        /// <summary>
        /// A non-empty name is padded with a space on each side, so "Id" becomes " Id ". An empty
        /// name gives the parameterless text, and a null name throws on Length.
        /// </summary>
        public MemberNotFoundException(string memberName) : base(string.Format(DefaultMessage, (memberName.Length > 0) ? " " + memberName + " " : "" ) ) { }
        /// <summary>
        /// Here memberName becomes ArgumentException's parameter name, and the message is used as
        /// given, without the default format.
        /// </summary>
        public MemberNotFoundException(string message, string memberName) : base(message, memberName) { }
        public MemberNotFoundException(string message, string memberName, Exception innerException) : base(message, memberName, innerException) { }
        protected MemberNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
