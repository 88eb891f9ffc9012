/*
 * Holds fixed 16-entry ARGB preset tables and an HSL palette whose entries start at (0, 0, 0) and
 * can be turned into an ARGB palette of the same length. The HSL palette builds its entries once
 * at construction, and conversion walks them in order.
 */
namespace Nordevan {
    public static class SOLDENIA_ColourPalettePresetsARGB {
        /// <summary>
        /// Each entry packs a colour as 0xAARRGGBB, and every preset entry has an alpha byte of
        /// 0xFF.
        /// </summary>
        public static uint[] PeptoLight = new uint[16] {
            0xFF000000, 0xFFFFFFFF, 0xFF924A40, 0xFF84C5CC,
            0xFF9351B6, 0xFF72B14B, 0xFF483AAA, 0xFFD5DF7C,
            0xFF99692D, 0xFF675200, 0xFFC18178, 0xFF606060,
            0xFF8A8A8A, 0xFFB3EC91, 0xFF867ADE, 0xFFB3B3B3 };
        public static uint[] Pepto = new uint[16] {
            0xFF000000, 0xFFFFFFFF, 0xFF68372B, 0xFF70A4B2,
            0xFF6F3D86, 0xFF588D43, 0xFF352879, 0xFFB8C76F,
            0xFF6F4F25, 0xFF433900, 0xFF9A6759, 0xFF444444,
            0xFF6C6C6C, 0xFF9AD284, 0xFF6C5EB5, 0xFF959595 };
        public static uint[] Colodore = new uint[16] {
            0xFF000000, 0xFFFFFFFF, 0xFF813338, 0xFF75CEC8,
            0xFF8E3C97, 0xFF56AC4D, 0xFF2E2C9B, 0xFFEDF171,
            0xFF8E5029, 0xFF553800, 0xFFC46C71, 0xFF4A4A4A,
            0xFF7B7B7B, 0xFFA9FF9F, 0xFF706DEB, 0xFFB2B2B2 };
        public static uint[] JamPal = new uint[16] {
            0xFF000000, 0xFFFFFFFF, 0xFF7D202C, 0xFF4FB3A5,
            0xFF84258C, 0xFF339840, 0xFF2A1B9D, 0xFFBFD04A,
            0xFF7F410D, 0xFF4C2E00, 0xFFB44F5C, 0xFF3C3C3C,
            0xFF646464, 0xFF7CE587, 0xFF6351DB, 0xFF939393 };
    }

    public class SOLDENIA_ColourPaletteHSL {
        /// <summary>
        /// Set to the clamped length at construction; conversion loops over Count, not
        /// Items.Length.
        /// </summary>
        private int Count;
        public SOLDENIA_ColourHSL[] Items;

        public SOLDENIA_ColourPaletteHSL(int quantity) {
            // Clamps to the range 1 to 256, so 0 becomes 1 and 300 becomes 256.
            quantity = quantity < 1 ? 1 : quantity > 256 ? 256 : quantity;
            int q;
            if ((Items = new SOLDENIA_ColourHSL[quantity]) != null) {
                // Each slot gets its own instance, so editing one entry leaves the others
                // unchanged.
                for (q = 0; q < Items.Length; q++) Items[q] = new SOLDENIA_ColourHSL(0, 0, 0);
                Count = quantity;
            }
            else Count = 0;
        }
        /// <summary>
        /// Returns null if the public Items field has been set to null after construction.
        /// </summary>
        public SOLDENIA_ColourPaletteARGB ToColourPaletteARGB() {
            int q;
            if (Items == null) return null;
            SOLDENIA_ColourPaletteARGB target;
            if ((target = new SOLDENIA_ColourPaletteARGB(Count)) != null){
                // Relies on the new ARGB palette's Items holding at least Count slots.
                for (q = 0; q < Count; q++) target.Items[q] = Items[q].ToColourARGB();
            }
            return target;
        }
    }
}
