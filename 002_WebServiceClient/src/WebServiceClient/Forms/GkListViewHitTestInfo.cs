/*
 * Wraps a ListView hit-test result so that callers get the item and subitem as Gk list view types,
 * along with the hit location. The fields are set only by the constructors and are read-only
 * afterwards. ToString also supplies the debugger display.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace WebServiceClient.Forms
{
#region GkListViewHitTestInfo

	/// <summary>Represents the return object <see cref="ListView.HitTest(Point)"/>.</summary>
	[
		ComVisible(false),
		DebuggerDisplay("{ToString()}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkListViewHitTestInfo
	{

		#region Class Implementation

		#region Data Area

		private GkListViewItem             _item;
		private GkListViewItem.GkListViewSubItem _subItem;
		private GkListViewItemHitTestLocations _location;

		#endregion

		#region Constructor

		protected internal GkListViewHitTestInfo(ListViewHitTestInfo hitTestInfo){
			// The as casts yield null when the hit item or subitem is a plain ListViewItem rather
			// than a Gk type.
			_item     = hitTestInfo.Item as GkListViewItem;
			_subItem  = hitTestInfo.SubItem as GkListViewItem.GkListViewSubItem;
			// The cast keeps the framework enum's numeric value unchanged.
			_location = (GkListViewItemHitTestLocations)hitTestInfo.Location;
		}

		protected internal GkListViewHitTestInfo(GkListViewItem item, GkListViewItem.GkListViewSubItem subItem, GkListViewItemHitTestLocations location){
			_item     = item;
			_subItem  = subItem;
			_location = location;
		}

		#endregion

		#region Public Properties

		public virtual GkListViewItem Item{
			get{return _item;}
		}

		public virtual GkListViewItem.GkListViewSubItem SubItem{
			get{return _subItem;}
		}

		public virtual GkListViewItemHitTestLocations Location{
			get{return _location;}
		}

		#endregion

		#region Public Methods

		public override string ToString()
		{
			// -1 marks a missing item or subitem, so a miss prints "Row = -1, Column = -1".
			int row = _item    == null ? -1 : _item.Index;
			int col = _subItem == null ? -1 : _subItem.Index;
			return "Row = " + row + ", Column = " + col + ", Location " + _location;
		}

		#endregion

		#endregion

	}

#endregion

}
