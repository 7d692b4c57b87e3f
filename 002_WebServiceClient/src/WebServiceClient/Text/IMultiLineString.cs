/*
 * Declares the managed contract for a mutable, line-aware string. It mirrors StringBuilder-style
 * Append, Insert, Replace and Remove overloads, and adds line queries that convert between line
 * indexes and character positions. Mutators return IMultiLineString, which allows calls to be
 * chained. SubString is declared to return the concrete MultiLineString. This interface has no
 * IsReadOnly or GetEnumerator, which only the COM interface declares.
 */
using System;
using System.Text;

namespace WebServiceClient.Text
{
    /// <summary>
    /// Hidden from COM because it is heavily overloaded. COM clients use IComMultiLineString
    /// instead.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IMultiLineString
    {
        /// <summary>
        /// Settable like StringBuilder.Length, so assigning it can truncate or extend the content.
        /// </summary>
        int Length { get; set; }

        int Lines { get; }

        /// <summary>
        /// One Append overload exists per primitive type, and each appends at the end of the text.
        /// </summary>
        IMultiLineString Append(StringBuilder value);
        IMultiLineString Append(IMultiLineString value);
        IMultiLineString Append(string value);
        IMultiLineString Append(string value, int count);
        IMultiLineString Append(string value, int startIndex, int length);
        IMultiLineString Append(char[] value);
        IMultiLineString Append(char value, int count);
        IMultiLineString Append(char[] value, int startIndex, int charCount);
        IMultiLineString Append(bool value);
        IMultiLineString Append(byte value);
        IMultiLineString Append(sbyte value);
        IMultiLineString Append(char value);
        IMultiLineString Append(short value);
        IMultiLineString Append(ushort value);
        IMultiLineString Append(int value);
        IMultiLineString Append(uint value);
        IMultiLineString Append(long value);
        IMultiLineString Append(ulong value);
        IMultiLineString Append(float value);
        IMultiLineString Append(double value);
        IMultiLineString Append(decimal value);
        IMultiLineString Append(object value);

        /// <summary>
        /// The overload taking IFormatProvider is the only one that controls the culture used for
        /// formatting.
        /// </summary>
        IMultiLineString AppendFormat(IFormatProvider provider, string format, params object[] args);
        IMultiLineString AppendFormat(string format, params object[] args);
        IMultiLineString AppendFormat(string format, object arg0);
        IMultiLineString AppendFormat(string format, object arg0, object arg1);
        IMultiLineString AppendFormat(string format, object arg0, object arg1, object arg2);

        /// <summary>
        /// AppendLine appends the line terminator after the value, and the parameterless form
        /// appends only the terminator.
        /// </summary>
        IMultiLineString AppendLine(string value);
        IMultiLineString AppendLine();

        /// <summary>
        /// In every Insert overload, index comes first and is a character position, matching
        /// Remove(startIndex, length) rather than the line-based members.
        /// </summary>
        IMultiLineString Insert(int index, StringBuilder value);
        IMultiLineString Insert(int index, IMultiLineString value);
        IMultiLineString Insert(int index, string value);
        IMultiLineString Insert(int index, string value, int count);
        IMultiLineString Insert(int index, char[] value);
        IMultiLineString Insert(int index, char[] value, int startIndex, int charCount);
        IMultiLineString Insert(int index, bool value);
        IMultiLineString Insert(int index, byte value);
        IMultiLineString Insert(int index, sbyte value);
        IMultiLineString Insert(int index, char value);
        IMultiLineString Insert(int index, short value);
        IMultiLineString Insert(int index, ushort value);
        IMultiLineString Insert(int index, int value);
        IMultiLineString Insert(int index, uint value);
        IMultiLineString Insert(int index, long value);
        IMultiLineString Insert(int index, ulong value);
        IMultiLineString Insert(int index, float value);
        IMultiLineString Insert(int index, double value);
        IMultiLineString Insert(int index, decimal value);
        IMultiLineString Insert(int index, object value);

        IMultiLineString Remove(int startIndex, int length);
        /// <summary>
        /// Unlike Remove, both arguments here count lines: a start line and a number of lines.
        /// </summary>
        IMultiLineString RemoveLine(int lineIndex, int lines);

        /// <summary>
        /// The two-argument forms cover the whole text, and the four-argument forms limit
        /// replacement to a character range.
        /// </summary>
        IMultiLineString Replace(string oldValue, string newValue);
        IMultiLineString Replace(string oldValue, string newValue, int startIndex, int length);
        IMultiLineString Replace(char oldValue, char newValue);
        IMultiLineString Replace(char oldValue, char newValue, int startIndex, int length);

        void Clear();

        /// <summary>
        /// AsReadOnly returns the concrete ReadOnlyMultiLineString type, not an interface.
        /// </summary>
        ReadOnlyMultiLineString AsReadOnly();

        int GetLineLength(int lineIndex);
        /// <summary>
        /// GetCharIndex maps a line index to a character position, and GetLineIndex maps a
        /// character position back to a line.
        /// </summary>
        int GetCharIndex(int lineIndex);
        int GetLineIndex(int charIndex);

        /// <summary>
        /// The overload without startLine has no start argument, so it searches from an unspecified
        /// position.
        /// </summary>
        int FindLineString(string value);
        int FindLineString(string value, int startLine);

        char GetChar(int index);

        /// <summary>
        /// Both arguments are line-based, so the result is a slice of whole lines.
        /// </summary>
        MultiLineString SubString(int startLine);
        MultiLineString SubString(int startLine, int lines);

        void CopyTo(string[] array, int arrayIndex);
        /// <summary>
        /// This form copies characters by position, while CopyTo(string[], int) copies whole lines
        /// into the array.
        /// </summary>
        void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int charCount);

        string[] ToArray();
        string[] ToArray(int lineIndex);
        string[] ToArray(int lineIndex, int lines);

        /// <summary>
        /// Redeclaring ToString puts it on the interface, so callers holding only IMultiLineString
        /// can call the ranged forms alongside it.
        /// </summary>
        string ToString();
        string ToString(int startIndex);
        string ToString(int startIndex, int length);
    }
}
