/*
 * Gathers the numbers used to address a linker: command indexes, one subindex, offsets into the
 * linker's link area, and two shift counts for packing bytes into words.
 */
namespace IOLCfgTool.RuleManager
{
    /// <summary>
    /// リンカーコマンドのインデックス、パラメータ領域のオフセット、シフト量
    /// </summary>
    public static class ConstDefine
    {
        /// <summary>
        /// Each name carries its own hex value. The two runs pair up entry for entry, 0x30 apart:
        /// 0x07 with 0x37, 0x0A with 0x3A, up to 0x19 with 0x49.
        /// </summary>
        public const ushort Index07h = 0x07;
        public const ushort Index09h = 0x09;
        public const ushort Index0Ah = 0x0A;
        public const ushort Index0Bh = 0x0B;
        public const ushort Index0Ch = 0x0C;
        public const ushort Index0Eh = 0x0E;
        public const ushort Index0Fh = 0x0F;
        public const ushort Index11h = 0x11;
        public const ushort Index13h = 0x13;
        public const ushort Index14h = 0x14;
        public const ushort Index15h = 0x15;
        public const ushort Index16h = 0x16;
        public const ushort Index18h = 0x18;
        public const ushort Index19h = 0x19;
        public const ushort Index37h = 0x37;
        public const ushort Index39h = 0x39;
        public const ushort Index3Ah = 0x3A;
        public const ushort Index3Bh = 0x3B;
        public const ushort Index3Ch = 0x3C;
        public const ushort Index3Eh = 0x3E;
        public const ushort Index3Fh = 0x3F;
        public const ushort Index41h = 0x41;
        public const ushort Index43h = 0x43;
        public const ushort Index44h = 0x44;
        public const ushort Index45h = 0x45;
        public const ushort Index46h = 0x46;
        public const ushort Index48h = 0x48;
        public const ushort Index49h = 0x49;
        public const ushort SubIndex00h = 0x00;

        /// <summary>
        /// These offsets match the IolLinkerNode fields: unit ID at 0x00, 38 parameter words from
        /// 0x01 to 0x26, then status at 0x27 and sensing level at 0x28.
        /// </summary>
        public const ushort LinkUnitIdIndex00h = 0x00;
        public const ushort LinkParameterIndex01h = 0x01;
        public const ushort LinkStatusIndex27h = 0x27;
        public const ushort LinkSensingIndex28h = 0x28;
        public const ushort LinChWordIndex2Ah = 0x2A;
        public const ushort LinkChBitIndex2Bh = 0x2B;
        public const ushort LinkModelIndex2Ch = 0x2C;
        public const ushort LinkVersionIndex2Dh = 0x2D;

        /// <summary>
        /// A shift of 8 moves a byte into the high half of a 16-bit word and 0 leaves it low, so
        /// (0x12 &lt;&lt; 8) | 0x34 gives 0x1234.
        /// </summary>
        public const int Sift00 = 0;
        public const int Sift08 = 8;
    }
}
