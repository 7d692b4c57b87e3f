/*
 * Header notification codes, compared against the int field NMHDR.code when a notification
 * arrives.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class HDN
    {
        /// <summary>
        /// FIRST and LAST are private and only document the range from -300 to -399.
        /// </summary>
        private const int FIRST = -300;
        /// <summary>
        /// Each A code has a W counterpart exactly 20 lower: for example ITEMCLICKA is -302 and
        /// ITEMCLICKW is -322. Handlers accepting either character set must check both values.
        /// </summary>
        public const int ITEMCHANGINGA = -300;
        public const int ITEMCHANGINGW = -320;
        public const int ITEMCHANGEDA = -301;
        public const int ITEMCHANGEDW = -321;
        public const int ITEMCLICKA = -302;
        public const int ITEMCLICKW = -322;
        public const int ITEMDBLCLICKA = -303;
        public const int ITEMDBLCLICKW = -323;
        public const int DIVIDERDBLCLICKA = -305;
        public const int DIVIDERDBLCLICKW = -325;
        public const int BEGINTRACKA = -306;
        public const int BEGINTRACKW = -326;
        public const int ENDTRACKA = -307;
        public const int ENDTRACKW = -327;
        public const int TRACKA = -308;
        public const int TRACKW = -328;
        /// <summary>
        /// BEGINDRAG and ENDDRAG each have a single code with no A/W pair.
        /// </summary>
        public const int BEGINDRAG = -310;
        public const int ENDDRAG = -311;
        private const int LAST = -399;
    }
}
