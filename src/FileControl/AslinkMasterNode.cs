/*
 * Holds a master node's CPU, unit, packet, protocol and host address settings as plain, unchecked
 * strings.
 */
namespace IOLCfgTool.FileControl
{
    public class AslinkMasterNode
    {
        public string CpuType {get; set;}
        public string MultiCpuTargetModel { get; set; }
        public string UnitType { get; set; }
        public string PacketType { get; set; }
        public string ProtocolType { get; set; }
        public string HostAddress { get; set; }
        
    }
}
