using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace WebServiceClient {
	[Serializable ()]
	[ComVisible (false)]
	public struct XmlSerializableFont {
		public static readonly XmlSerializer XmlSerializer = new XmlSerializer (typeof (XmlSerializableFont));

		public float Size;
		public string Name;
		public System.Drawing.FontStyle Style;

		public XmlSerializableFont (System.Drawing.Font font) {
			this.Size = font.Size;
			this.Name = font.Name;
			this.Style = font.Style;
		}

		public static void Serialize (System.Xml.XmlWriter stream, System.Drawing.Font font) {
			XmlSerializer.Serialize (stream, XmlSerializableFont.FromFont (font));
		}

		public static System.Drawing.Font Deserialize (System.Xml.XmlReader reader) {
			return ((XmlSerializableFont)XmlSerializer.Deserialize (reader)).ToFont ();
		}

		public static XmlSerializableFont FromFont (System.Drawing.Font font) {
			return new XmlSerializableFont (font);
		}

		public System.Drawing.Font ToFont () {
			return new System.Drawing.Font (this.Name, this.Size, this.Style);
		}
	}
}
