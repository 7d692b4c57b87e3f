/*
 * Converts byte arrays and System.Drawing images to COM stdole.IPictureDisp objects and back, by
 * deriving from AxHost so these static methods can reach its protected static picture conversion
 * helpers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml.XPath;
using System.Windows.Forms;

namespace Windows
{
	/// <summary>
	/// Stdole.IPictureDispと相互変換するユーティリティ クラスです。
	/// </summary>
	[ComVisible( false )]
	public sealed class ImageConverter : AxHost
	{
		#region Constructors

		/// <summary>
		/// The private constructor keeps callers from creating instances; the empty GUID string
		/// only fills the class-id argument AxHost's constructor requires.
		/// </summary>
		private ImageConverter()
			: base( Guid.Empty.ToString() ) { }

		#endregion

		#region Methods

		/// <summary>
		/// byte配列からIPictureDispを作成します。
		/// </summary>
		/// <param name="binary">画像データとしてloadされるbyte配列を指定します。</param>
		/// <returns>stdole.IPictureDispのインスタンス</returns>
		public static stdole.IPictureDisp GetIPictureDispFromBitmap( byte[] binary )
		{
			// The exception's parameter name is read by reflection from the current stack frame,
			// yielding "binary".
			if( binary == null )
				throw new ArgumentNullException( new StackFrame().GetMethod().GetParameters()[ 0 ].Name );

			// An empty array returns null instead of reaching Image.FromStream.
			if( binary.Length > 0 )
			{
				// The stream and image are both disposed when the converted picture is returned.
				using( Stream stream = new MemoryStream( binary ) )
				using( Image image = Image.FromStream( stream ) )
					return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture( image );
			}
			else
				return null;
		}

		/// <summary>
		/// Imageからstdole.IPictureDispのインスタンスを取得します。
		/// </summary>
		/// <param name="image">変換するImageのインスタンスを指定します。</param>
		/// <returns>stdole.IPictureDispのインスタンス</returns>
		public static stdole.IPictureDisp GetIPictureDispFromImage( Image image )
		{
			if( image == null )
				throw new ArgumentNullException( new StackFrame().GetMethod().GetParameters()[ 0 ].Name );

			return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture( image );
		}

		/// <summary>
		/// stdole.IPictureDispからImageのインスタンスを取得します。
		/// </summary>
		/// <param name="picture">変換するstdole.IPictureDispのインスタンスを指定します。</param>
		/// <returns>Imageのインスタンス</returns>
		public static Image GetImageFromIPictureDisp( stdole.IPictureDisp picture )
		{
			// Unlike the two methods above, this one checks nothing before handing the picture to
			// AxHost.
			return AxHost.GetPictureFromIPicture( picture );
		}

		#endregion
	}
}
