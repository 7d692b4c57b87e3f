/*
 * List-view custom-draw record.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct NMLVCUSTOMDRAW
    {
        /// <summary>
        /// This embeds NMCUSTOMDRAW as its first field, so the first part of this record has the
        /// same layout as NMCUSTOMDRAW.
        /// </summary>
        public NMCUSTOMDRAW nmcd;
        /// <summary>
        /// The colors are held as Int32 values rather than Color.
        /// </summary>
        public Int32 clrText;
        public Int32 clrTextBk;
        public Int32 iSubItem;
        public LVCDI dwItemType;
        public Int32 clrFace;
        /// <summary>
        /// The enum fields rely on a default underlying size of int to match the native layout.
        /// </summary>
        public ICE iIconEffect;
        public Int32 iIconPhase;
        public Int32 iPartId;
        public Int32 iStateId;
        public RECT rcText;
        public LVGA uAlign;
    }
}
