/*
 * Holds template data as strings. An IO info node carries a position list and two sensing
 * start/end pairs, and an on-request data node carries a list of index, subindex and data entries.
 * Both lists start empty, not null.
 */
using System.Collections.Generic;
namespace IOLCfgTool.FileControl
{
    public class TemplateIoInfoNode
    {
        List<string> mPosition;
        public TemplateIoInfoNode()
        {
            this.mPosition = new List<string>();
        }
        public List<string> position { get { return mPosition; } set { mPosition = value; } }
        public string sensing1_start { get; set; }
        public string sensing1_end { get; set; }
        public string sensing2_start { get; set; }
        public string sensing2_end { get; set; }
    }
    public class TemplateOdInfoNode
    {
        List<DeviceParameterNode> mIndexList;
        public TemplateOdInfoNode()
        {
            this.mIndexList = new List<DeviceParameterNode>();
        }
        public List<DeviceParameterNode> indexList { get { return mIndexList; } set { mIndexList = value; } }
    }
}
