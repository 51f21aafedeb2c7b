/*
 * Holds one device's product name and serial number, plus a list of index, subindex and data
 * strings that starts empty rather than null.
 */
using System.Collections.Generic;
namespace IOLCfgTool.FileControl
{
    public class IolDeviceNode
    {
        List<DeviceParameterNode> mIndexList;

        public IolDeviceNode()
        {
            this.mIndexList = new List<DeviceParameterNode>();
        }
        public string product_name { get; set; }
        public string serial_number { get; set; }
        /// <summary>
        /// Setting this replaces the list object that the constructor created.
        /// </summary>
        public List<DeviceParameterNode> indexList { get { return mIndexList; } set { mIndexList = value; } }
    }
    public class DeviceParameterNode
    {
        public string index { get; set; }
        public string subIndex { get; set; }
        public string data { get; set; }
    }
} 
