/*
 * Holds the text result of an HTTP download, together with the URL, referer and parameter string
 * that went with it. All members are read-only from outside. The constructor fills every field
 * with an empty value, so a new instance yields empty strings instead of null.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using WebServiceClient.Text;

namespace WebServiceClient.Net
{
   #region オブジェクトの定義
   [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadTextContents))]
   [TypeConverter(typeof(ExpandableObjectConverter)), DebuggerDisplay("Url = {Url}, Length = {Text.Length}")]
   public class HttpDownloadTextContents : IHttpDownloadTextContents
   {
      protected string _url;
      protected string _referer;
      protected string _param;
      protected ReadOnlyMultiLineString _string;

      public HttpDownloadTextContents()
      {
         _url = "";
         _referer = "";
         _param = "";
         // The empty multi-line string keeps MultiLine and Text usable, and makes Text.Length show
         // 0 in the debugger display.
         _string = new ReadOnlyMultiLineString("");
      }

      // _url
      public string Url { get { return _url; } }
      // _referer
      public string Referer { get { return _referer; } }
      // _param
      public string Param { get { return _param; } }        
      // _string
      public ReadOnlyMultiLineString MultiLine { get { return _string; } }
      // _string
      public string Text { get { return _string.ToString(); } }
   }
   #endregion
}
