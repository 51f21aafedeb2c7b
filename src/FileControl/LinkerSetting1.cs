/*
 * Holds linker settings as strings: start IO number, unit id, channel-wide sensing, use and change
 * flags, and a two-entry array of per-channel communication mode, timing, delay, device mode and
 * change-byte values.
 */
namespace IOLCfgTool.FileControl
{
    public class LinkerSetting1Node
    {
        ChInfoSetting1Node[] mChInfo;
        public LinkerSetting1Node()
        {
            // Both channel slots start null and must be filled in by the caller.
            this.mChInfo = new ChInfoSetting1Node[2];
        }
        public string StartIoNumber { get; set; }
        public string unit_id { get; set; }
        public ChInfoSetting1Node[] chInfo { get { return mChInfo; } set { mChInfo = value; } }
        public string sensing_ch { get; set; }
        public string use_ch { get; set; }
        public string device_change { get; set; }
        public string sensing_bit_comm { get; set; }
    }
    public class ChInfoSetting1Node
    {
        public string communication_mode { get; set; }
        public string digital_time { get; set; }
        public string io_delay { get; set; }
        public string device_mode { get; set; }
        public string change_byte { get; set; }
    }
}
