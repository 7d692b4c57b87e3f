/*
 * A sub item that paints itself as a progress bar inside a list view cell, with its range,
 * position and step held in long fields. DrawItem maps the position onto the cell width, fills a
 * vertical gradient bar and draws the percentage text produced by Format, writing that text back
 * into Text. Each public constructor runs ResetProperties, directly or through a chained
 * constructor, before applying its own values. Clone, binary serialization and XML serialization
 * carry the same properties, except that VisibleControl is left out of XML.
 */
#region Using directives

using IC = System.ComponentModel;

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace WebServiceClient.Forms
{

#region GkListViewProgressBar

	/// <summary>Represents a progress bar style sub item in the Windows ListView control.</summary>
	/// <remarks>Provides the displayable object for the <see cref="GkListView"/> control.</remarks>
	[
		Serializable,
		ComVisible(false),
		DebuggerDisplay("Index = {Index}, Text = {Text}, Progress = {Value}/{Maximum}"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignTimeVisible(false)
	]
	public class GkListViewProgressBar : GkListViewItem.GkListViewSubItem, ICloneable, ISerializable, IXmlSerializable
	{

		#region Class Implementation

		#region Data Area

		/// <summary>
		/// Backs VisibleControl. While it is true, Alignment reports Center regardless of the base
		/// alignment.
		/// </summary>
		private bool  _visible;
		private string _format;
		private Color _lightColor;
		private Color _darkColor;
		private long  _maximum;
		private long  _minimum;
		/// <summary>
		/// The constructors assign this field directly, so a value they pass is not clamped to the
		/// range the way the Value setter clamps it.
		/// </summary>
		private long  _value;
		private long  _step;

		#endregion

		#region Constructor

		public GkListViewProgressBar(){
			ResetProperties();
		}

		public GkListViewProgressBar(string text) : base(text)
		{
			ResetProperties();
		}

		public GkListViewProgressBar(string text, int imageIndex) : base(text, imageIndex)
		{
			ResetProperties();
		}

		public GkListViewProgressBar(string text, string imageKey) : base(text, imageKey)
		{
			ResetProperties();
		}

		/// <summary>
		/// Chains into the full constructor with empty text and image index -1.
		/// </summary>
		public GkListViewProgressBar(long maximum, long minimum, long value, long step)
		: this("", -1, maximum, minimum, value, step)
		{}

		public GkListViewProgressBar(string text, long maximum, long minimum, long value, long step)
		: this(text, -1, maximum, minimum, value, step)
		{}

		/// <summary>
		/// The chained (text, imageIndex) constructor has already reset the fields. The reset is
		/// repeated here before the range values are stored.
		/// </summary>
		public GkListViewProgressBar(string text, int imageIndex, long maximum, long minimum, long value, long step)
		: this(text, imageIndex){
			ResetProperties();
			_maximum = maximum;
			_minimum = minimum;
			_value   = value;
			_step    = step;
		}

		/// <summary>
		/// Builds the bar with image index -1, then sets ImageKey afterwards.
		/// </summary>
		public GkListViewProgressBar(string text, string imageKey, long maximum, long minimum, long value, long step)
		: this(text, -1, maximum, minimum, value, step){
			ImageKey = imageKey;
		}

		public GkListViewProgressBar(string text, int imageIndex, Color foreColor, Color backColor, Font font)
		: base(text, imageIndex, foreColor, backColor, font){
			ResetProperties();
		}

		public GkListViewProgressBar(string text, string imageKey, Color foreColor, Color backColor, Font font)
		: base(text, imageKey, foreColor, backColor, font){
			ResetProperties();
		}

		public GkListViewProgressBar(GkListViewItem owner, long maximum, long minimum, long value, long step)
		:	base(owner, ""){
			ResetProperties();
			_maximum = maximum;
			_minimum = minimum;
			_value   = value;
			_step    = step;
		}

		public GkListViewProgressBar(GkListViewItem owner, string text, int imageIndex, long maximum, long minimum, long value, long step)
		:	base(owner, text, imageIndex){
			ResetProperties();
			_maximum = maximum;
			_minimum = minimum;
			_value   = value;
			_step    = step;
		}

		public GkListViewProgressBar(GkListViewItem owner, string text, string imageKey, long maximum, long minimum, long value, long step)
		:	base(owner, text, imageKey){
			ResetProperties();
			_maximum = maximum;
			_minimum = minimum;
			_value   = value;
			_step    = step;
		}

		public GkListViewProgressBar(GkListViewItem owner, string text, int imageIndex, Color foreColor, Color backColor, Font font)
		:	base(owner, text, imageIndex, foreColor, backColor, font){
			ResetProperties();
		}

		public GkListViewProgressBar(GkListViewItem owner, string text, string imageKey, Color foreColor, Color backColor, Font font)
		:	base(owner, text, imageKey, foreColor, backColor, font){
			ResetProperties();
		}

		#endregion

		#region Public Properties

		[RefreshProperties(RefreshProperties.Repaint)]
		[Localizable(true)]
		public override string Text{
			get{return base.Text;}
			set{base.Text = value;}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override HorizontalAlignment Alignment{
			get{
				if(_visible)
					return HorizontalAlignment.Center;
				else
					return base.Alignment;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int AutoFitWidth{
			get{return 0;}
		}

		[DefaultValue("{0}%")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual string Format{
			get{return _format;}
			set{_format = value;}
		}

		[DefaultValue(typeof(Color), "160, 255, 160")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual Color LightColor{
			get{return _lightColor;}
			set{_lightColor = value;}
		}

		[DefaultValue(typeof(Color), "32, 192, 32")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual Color DarkColor{
			get{return _darkColor;}
			set{_darkColor = value;}
		}

		[DefaultValue(100)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual long Maximum{
			get{return _maximum;}
			set{_maximum = value;}
		}

		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual long Minimum{
			get{return _minimum;}
			set{_minimum = value;}
		}

		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual long Value{
			get{return _value;}
			// Clamps into [Minimum, Maximum] using the current bounds, so the bounds must be set
			// first. With a range of 0 to 100, setting 150 stores 100 and setting -5 stores 0.
			set{_value = Math.Min(_maximum, Math.Max(_minimum, value));}
		}

		[DefaultValue(1)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual long Step{
			get{return _step;}
			// Values below 1 are raised to 1, so a Step of 0 or -3 is stored as 1.
			set{_step = Math.Max(1, value);}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool VisibleControl{
			get{return _visible;}
			set{_visible = value;}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds to the position and caps the result at Maximum. For example, with value 95 and
		/// maximum 100, Increment(10) leaves 100.
		/// </summary>
		public virtual void Increment(int value)
		{
			_value = Math.Min(_maximum, _value + value);
		}

		public virtual void PerformStep()
		{
			// Advances by Step and caps at Maximum, the same way Increment does.
			_value = Math.Min(_maximum, _value + _step);
		}

		public override object Clone()
		{
			// The new instance starts from the defaults of the parameterless constructor, and
			// CopyPropertyValues then overwrites them.
			return CopyPropertyValues(new GkListViewProgressBar());
		}

		#endregion

		#region Property - ResetProperties

		/// <summary>
		/// These defaults match the DefaultValue attributes on the properties, so the designer
		/// treats reset values as unchanged.
		/// </summary>
		protected virtual void ResetProperties()
		{
			_format     = "{0}%";
			_lightColor = Color.FromArgb(160, 255, 160);
			_darkColor  = Color.FromArgb( 32, 192,  32);
			_visible    = true;
			_maximum    = 100;
			_minimum    = 0;
			_value      = 0;
			_step       = 1;
		}

		#endregion
		#region Method - DrawItem

		protected internal override void DrawItem(GkListViewCustomDrawEventArgs e)
		{
			if(IsDrawing){

				// Shifts the position and the range so both start at zero. A zero-width range
				// becomes 1 so the divisions below cannot divide by zero.
				long value = _value - _minimum;
				long maximum = _maximum - _minimum;
				if(maximum == 0)
					maximum = 1;

				// Applies the same inset the event args use for grid lines: one pixel in from the
				// left, and two pixels narrower and shorter.
				Rectangle bounds = e.SubItem.Bounds;
				bounds.X      = bounds.X + 1;
				bounds.Y      = bounds.Y;
				bounds.Width  = bounds.Width - 2;
				bounds.Height = bounds.Height - 2;
				Rectangle barBounds = bounds;
				// The bar width is the filled fraction of the range scaled to the inset width.
				// With minimum 0, maximum 200 and value 50 on a 98-pixel cell, 98 * 0.25 = 24.5,
				// which truncates to 24.
				barBounds.Width = (int)(barBounds.Width * ((double)value / maximum));

				// The cell background is filled with the resolved back color only when the inset
				// cell is wider than 2 pixels and Result is not SkipPostPaint.
				if(bounds.Width > 2)
					if(e.Result != GkListViewCustomDrawResult.SkipPostPaint)
						using(SolidBrush brush = new SolidBrush(e.NewBackColor))
							e.Graphics.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height);

				if(barBounds.Width > 0) {
					// Fills a vertical gradient from LightColor at the top to DarkColor at the
					// bottom. It then draws a line at the bar's right edge in DarkColor at half
					// intensity; the default (32, 192, 32) gives (16, 96, 16).
					using(LinearGradientBrush brush = new LinearGradientBrush(barBounds, _lightColor, _darkColor, LinearGradientMode.Vertical))
						e.Graphics.FillRectangle(brush, barBounds);
					using(SolidBrush brush = new SolidBrush(Color.FromArgb(_darkColor.R / 2, _darkColor.G / 2, _darkColor.B / 2)))
					using(Pen pen = new Pen(brush))
						e.Graphics.DrawLine(pen, barBounds.Right, barBounds.Top, barBounds.Right, barBounds.Bottom);
				}

				// Computes an integer percentage of the shifted range: 50 of 200 gives 25, which
				// the default "{0}%" formats as "25%". Text is assigned only when the string has
				// changed.
				string text = string.Format(_format, value * 100 / maximum);
				if(text != Text)
					Text = text;
				// The text is drawn only if it fits within the inset width. Fonts larger than 12
				// points get antialiasing.
				SizeF size = e.Graphics.MeasureString(text, e.NewFont);
				if(size.Width < bounds.Width) {
					if(e.NewFont.SizeInPoints > 12)
						e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					// Centers the text horizontally and vertically, then moves it down by a tenth
					// of its height.
					float xText = (bounds.Width  - size.Width) / 2;
					float yText = (bounds.Height - size.Height) / 2 + size.Height / 10;
					using(Brush brush = new SolidBrush(e.NewForeColor))
						e.Graphics.DrawString(text, e.NewFont, brush, bounds.X + xText, bounds.Y + yText);
				}

				// Draws a border around the inset cell in the same half-intensity dark color used
				// for the bar edge.
				if(bounds.Width > 0)
					using(SolidBrush brush = new SolidBrush(Color.FromArgb(_darkColor.R / 2, _darkColor.G / 2, _darkColor.B / 2)))
					using(Pen pen = new Pen(brush))
						e.Graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
			}
		}

		#endregion

		#region Methods - CopyPropertyValues

		/// <summary>
		/// Maximum and Minimum are copied before Value, so the Value setter clamps against the
		/// copied range rather than the target's old one. Step also goes through its setter, so it
		/// stays at least 1.
		/// </summary>
		protected virtual GkListViewProgressBar CopyPropertyValues(GkListViewProgressBar item)
		{
			base.CopyPropertyValues(item);
			item.Format     = Format;
			item.LightColor = LightColor;
			item.DarkColor  = DarkColor;
			item.Maximum    = Maximum;
			item.Minimum    = Minimum;
			item.Value      = Value;
			item.Step       = Step;
			return item;
		}

		#endregion

		#region Class Implementation - ISerializable

		/// <summary>
		/// This deserialization constructor does not call ResetProperties, so every field of this
		/// class is taken from the stored values.
		/// </summary>
		protected GkListViewProgressBar(SerializationInfo info, StreamingContext context){
			Deserialize(info, context);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context){
			Serialize(info, context);
		}

		/// <summary>
		/// The keys must match the ones Serialize writes. Maximum and Minimum are restored before
		/// Value so that its clamping uses the stored range.
		/// </summary>
		protected override void Deserialize(SerializationInfo info, StreamingContext context)
		{
			base.Deserialize(info, context);
			Format        = (string) info.GetValue("Format",        typeof(string));
			LightColor    = (Color)  info.GetValue("LightColor",    typeof(Color ));
			DarkColor     = (Color)  info.GetValue("DarkColor",     typeof(Color ));
			Maximum       = (long)   info.GetValue("Maximum",       typeof(long  ));
			Minimum       = (long)   info.GetValue("Minimum",       typeof(long  ));
			Value         = (long)   info.GetValue("Value",         typeof(long  ));
			Step          = (long)   info.GetValue("Step",          typeof(long  ));
			VisibleControl = (bool)  info.GetValue("VisibleControl", typeof(bool  ));
		}

		/// <summary>
		/// Writes the base data first, then this class's eight values under fixed names.
		/// </summary>
		protected override void Serialize(SerializationInfo info, StreamingContext context)
		{
			base.Serialize(info, context);
			info.AddValue("Format",         Format,         typeof(string));
			info.AddValue("LightColor",     LightColor,     typeof(Color ));
			info.AddValue("DarkColor",      DarkColor,      typeof(Color ));
			info.AddValue("Maximum",        Maximum,        typeof(long  ));
			info.AddValue("Minimum",        Minimum,        typeof(long  ));
			info.AddValue("Value",          Value,          typeof(long  ));
			info.AddValue("Step",           Step,           typeof(long  ));
			info.AddValue("VisibleControl", VisibleControl, typeof(bool  ));
		}

		#endregion

		#endregion

		#region IXmlSerializable Members

		XmlSchema IXmlSerializable.GetSchema()
		{
			// Returning null is the usual IXmlSerializable way to say there is no schema.
			return null;
		}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// An empty element carries no child data, so reading is skipped and the properties
			// keep their current values.
			if(!reader.IsEmptyElement)
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader))
			{
				XmlDeserialize(reader);
			}
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			XmlSerialize(writer);
		}

		/// <summary>
		/// Reads the child elements in exactly the order XmlSerialize writes them: Format,
		/// LightColor, DarkColor, Maximum, Minimum, Value, Step, then the base data. Changing the
		/// order in one method without the other breaks reading.
		/// </summary>
		protected override void XmlDeserialize(XmlReader reader)
		{
			XmlSerializer longSerializer  = new XmlSerializer(typeof(long  ));
			XmlSerializer stringSerializer= new XmlSerializer(typeof(string));
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader, "Format"))
			{
				Format        = (string)stringSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader, "LightColor"))
			{
				LightColor = XmlSerializableColor.Deserialize(reader);
			}
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader, "DarkColor"))
			{
				DarkColor = XmlSerializableColor.Deserialize(reader);
			}
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader, "Maximum"))
			{
				Maximum        = (long)longSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader, "Minimum"))
			{
				Minimum        = (long)longSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader, "Value"))
			{
				Value          = (long)longSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadEndElementInvoker ie = XmlHelper.ReadStartElement(reader, "Step"))
			{
				Step           = (long)longSerializer.Deserialize(reader);
			}
			// none VisibleControl 
			base.XmlDeserialize(reader);
		}

		/// <summary>
		/// VisibleControl is not written here, so after an XML round trip it keeps whatever value
		/// the reading instance already had.
		/// </summary>
		protected override void XmlSerialize(XmlWriter writer)
		{
			XmlSerializer longSerializer  = new XmlSerializer(typeof(long  ));
			XmlSerializer stringSerializer= new XmlSerializer(typeof(string));
			using(XmlHelper.WriteEndElementInvoker ie = XmlHelper.WriteStartElement(writer, "Format"))
			{
				stringSerializer.Serialize(writer, Format);
			}
			using(XmlHelper.WriteEndElementInvoker ie = XmlHelper.WriteStartElement(writer, "LightColor"))
			{
				XmlSerializableColor.Serialize(writer, LightColor);
			}
			using(XmlHelper.WriteEndElementInvoker ie = XmlHelper.WriteStartElement(writer, "DarkColor"))
			{
				XmlSerializableColor.Serialize(writer, DarkColor);
			}
			using(XmlHelper.WriteEndElementInvoker ie = XmlHelper.WriteStartElement(writer, "Maximum"))
			{
				longSerializer.Serialize(writer, Maximum);
			}
			using(XmlHelper.WriteEndElementInvoker ie = XmlHelper.WriteStartElement(writer, "Minimum"))
			{
				longSerializer.Serialize(writer, Minimum);
			}
			using(XmlHelper.WriteEndElementInvoker ie = XmlHelper.WriteStartElement(writer, "Value"))
			{
				longSerializer.Serialize(writer, Value);
			}
			using(XmlHelper.WriteEndElementInvoker ie = XmlHelper.WriteStartElement(writer, "Step"))
			{
				longSerializer.Serialize(writer, Step);
			}
			// none VisibleControl 
			base.XmlSerialize(writer);
		}

		#endregion
	}

#endregion

}
