/*
 * Holds a device's start IO number and unit id, plus two on-request data slots that each own a
 * list of index, subindex and data entries.
 */
using System.Collections.Generic;
namespace IOLCfgTool.FileControl
{
    public class DeviceSettingNode
    {
        OnRequestDataInfoNode[] mOdInfo;
        public DeviceSettingNode()
        {
            // Both array slots start null, so each OnRequestDataInfoNode must be created and
            // stored before use.
            this.mOdInfo = new OnRequestDataInfoNode[2];
        }
        public string StartIoNumber { get; set; }
        public string unit_id { get; set; }
        public OnRequestDataInfoNode[] odInfo { get { return mOdInfo; } set { mOdInfo = value; } }
    }
    public class OnRequestDataInfoNode
    {
        List<DeviceParameterNode> mIndexList;
        public OnRequestDataInfoNode()
        {
            this.mIndexList = new List<DeviceParameterNode>();
        }
        public List<DeviceParameterNode> indexList { get { return mIndexList; } set { mIndexList = value; } }
    }
} 
