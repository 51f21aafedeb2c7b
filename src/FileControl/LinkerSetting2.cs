/*
 * Holds linker settings as strings: start IO number, unit id and two channel entries. Each channel
 * entry has a position list, two sensing start/end pairs and an input LED value.
 */
using System.Collections.Generic;

namespace IOLCfgTool.FileControl
{
    public class LinkerSetting2Node
    {
        ChInfoSetting2Node[] mChInfo;
        public LinkerSetting2Node()
        {
            // The array has two slots that start null, so each channel object must be assigned
            // before it is read.
            this.mChInfo = new ChInfoSetting2Node[2];
        }
        public string StartIoNumber { get; set; }
        public string unit_id { get; set; }
        public ChInfoSetting2Node[] chInfo { get { return mChInfo; } set { mChInfo = value; } }
    }
    public class ChInfoSetting2Node
    {
        List<string> mPosition;
        public ChInfoSetting2Node()
        {
            // Each channel starts with an empty position list.
            this.mPosition = new List<string>();
        }
        public List<string> position { get { return mPosition; } set { mPosition = value; } }
        public string sensing1_start{ get; set; }
        public string sensing1_end { get; set; }
        public string sensing2_start { get; set; }
        public string sensing2_end { get; set; }
        public string in_led { get; set; }
    }
}
