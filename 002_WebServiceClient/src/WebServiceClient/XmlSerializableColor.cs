using System;
using System.Data.SQLite;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
namespace WebServiceClient
{
  /// <summary>
  /// XML で直列化できる Color を表します。
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ComVisible( false )]
  public struct XmlSerializableColor
  {
    /// <summary>
    /// Alpha。
    /// </summary>
    public int A;
    /// <summary>
    /// Red。
    /// </summary>
    public int R;
    /// <summary>
    /// Green。
    /// </summary>
    public int G;
    /// <summary>
    /// Blue。
    /// </summary>
    public int B;

    /// <summary>
    /// この型の直列化に使用する XmlSerializer。
    /// </summary>
    public static readonly XmlSerializer XmlSerializer = new XmlSerializer( typeof( XmlSerializableColor ) );

    /// <summary>
    /// 指定した Color から新しいインスタンスを構築します。
    /// </summary>
    /// <param name="color">元になる Color。</param>
    public XmlSerializableColor( Color color )
    {
      this.A = color.A;
      this.R = color.R;
      this.G = color.G;
      this.B = color.B;
    }

    /// <summary>
    /// 指定した System.Xml.XmlWriter オブジェクトに指定したオブジェクトを XML ドキュメントとして直列化します。
    /// </summary>
    /// <param name="stream">オブジェクトのシリアル化に使用する System.Xml.XmlWriter。</param>
    /// <param name="color">直列化するオブジェクト。</param>
    public static void Serialize( XmlWriter stream, Color color )
    {
      XmlSerializer.Serialize( stream, FromColor( color ) );
    }

    /// <summary>
    /// 指定した System.Xml.XmlReader から XmlSerializableColor オブジェクトを逆直列化し、Color を生成します。
    /// </summary>
    /// <param name="reader">逆シリアル化する XmlSerializableColor オブジェクトが含まれている System.Xml.XmlReader</param>
    /// <returns>逆直列化された Color。</returns>
    public static Color Deserialize( XmlReader reader )
    {
      return ((XmlSerializableColor)XmlSerializer.Deserialize( reader )).ToColor();
    }

    /// <summary>
    /// 指定した Color から新しいオブジェクトを生成します。
    /// </summary>
    /// <param name="color">生成する Color。</param>
    public static XmlSerializableColor FromColor( Color color )
    {
      return new XmlSerializableColor( color );
    }

    /// <summary>
    /// Color へ変換します。
    /// </summary>
    public Color ToColor()
    {
      return Color.FromArgb( this.A, this.R, this.G, this.B );
    }
  }
}
