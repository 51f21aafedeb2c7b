/*
 * Reads a .cfg XML file into in-memory configuration objects. LoadFile checks the path, clears
 * every result property, and loads the file into an XmlDocument. It then walks the direct children
 * of the root element and passes each recognised section's first child to a private reader. Each
 * reader walks its siblings with the same switch-on-name loop and copies element text into objects
 * or collections that LoadFile has already created. The caller gets an EnumResult value as an int,
 * and one *_state flag per section records which sections were present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool.FileControl
{
    /// <summary>
    /// Holds the result of the most recent load that passed the path checks. Each section has a
    /// property for its data and a *_state flag that becomes true when the section appeared. After
    /// a SUCCESS result, the flags say which properties were filled; unfilled ones are null.
    /// </summary>
    public class CfgLoadFile
    {
        /// <summary>
        /// LoadFile returns these values cast to int, so callers receive the numbers, not the
        /// names. For example, a missing file yields 16.
        /// </summary>
        public enum EnumResult
        {
            SUCCESS = 0,
            /// <summary>
            /// Returned when Load throws ArgumentException, PathTooLongException,
            /// DirectoryNotFoundException or NotSupportedException.
            /// </summary>
            FAILED = 1,
            /// <summary>
            /// Returned only for a null, empty or whitespace-only path, before anything else is
            /// checked.
            /// </summary>
            PARAMETER_ERR = 10,
            FILE_NOT_FOUND_ERR = 16,
            /// <summary>
            /// Returned in four cases: a wrong extension, malformed XML, an IOException not caught
            /// by a more specific clause, and a well-formed file that contains none of the eight
            /// recognised sections.
            /// </summary>
            CFG_EXCLUDED_ERR = 17,
        }

        /// <summary>
        /// ファイル
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// ASLINKマスターの状態
        /// </summary>
        public bool aslinkMaster_state { get; set; }

        /// <summary>
        /// IOLリンカーの状態
        /// </summary>
        public bool iolLinker_state { get; set; }

        /// <summary>
        /// IOLデバイスの状態
        /// </summary>
        public bool iolDevice_state { get; set; }

        /// <summary>
        /// リンカー設定1の状態
        /// </summary>
        public bool setting1_state { get; set; }

        /// <summary>
        /// リンカー設定2の状態
        /// </summary>
        public bool setting2_state { get; set; }

        /// <summary>
        /// デバイス設定の状態
        /// </summary>
        public bool deviceSetting_state { get; set; }

        /// <summary>
        /// テンプレートIO情報設定の状態
        /// </summary>
        public bool templateIoInfo_state { get; set; }

        /// <summary>
        /// テンプレートOD設定の状態
        /// </summary>
        public bool templateOdInfo_state { get; set; }

        /// <summary>
        /// ASLINKマスター
        /// </summary>
        public AslinkMasterNode aslinkMaster { get; set; }

        /// <summary>
        /// IOLリンカー
        /// </summary>
        private List<IolLinkerNode> mIolLinker;
        /// <summary>
        /// One entry per iol-linker element, in document order. It is null until the first such
        /// element is read, because LoadFile resets it and creates the list only when needed.
        /// </summary>
        public List<IolLinkerNode> iolLinker
        {
            get { return this.mIolLinker; }
            set { this.mIolLinker = value; }
        }

        /// <summary>
        /// IOLデバイス
        /// </summary>
        public IolDeviceNode iolDevice { get; set; }

        /// <summary>
        /// リンカー設定1
        /// </summary>
        private Dictionary<string, Dictionary<string, LinkerSetting1Node>> mSetting1;
        /// <summary>
        /// Two-level map whose outer key is an entry's StartIoNumber text and whose inner key is
        /// its unit_id text. It stays null when the file has no linker-setting1 element. Keys are
        /// the raw element text, so '1' and '01' are separate entries.
        /// </summary>
        public Dictionary<string, Dictionary<string, LinkerSetting1Node>> setting1
        {
            get { return this.mSetting1; }
            set { this.mSetting1 = value; }
        }

        /// <summary>
        /// リンカー設定2
        /// </summary>
        private Dictionary<string, Dictionary<string, LinkerSetting2Node>> mSetting2;
        /// <summary>
        /// Same two-level StartIoNumber/unit_id shape as setting1, filled from linker-setting2
        /// elements.
        /// </summary>
        public Dictionary<string, Dictionary<string, LinkerSetting2Node>> setting2
        {
            get { return this.mSetting2; }
            set { this.mSetting2 = value; }
        }

        /// <summary>
        /// デバイス設定
        /// </summary>
        private Dictionary<string, Dictionary<string, DeviceSettingNode>> mDeviceSetting;
        /// <summary>
        /// Same two-level StartIoNumber/unit_id shape, filled from Device-setting elements.
        /// </summary>
        public Dictionary<string, Dictionary<string, DeviceSettingNode>> deviceSetting
        {
            get { return this.mDeviceSetting; }
            set { this.mDeviceSetting = value; }
        }

        /// <summary>
        /// テンプレートIO情報設定
        /// </summary>
        public TemplateIoInfoNode templateIoInfo { get; set; }

        /// <summary>
        /// テンプレートOD情報設定
        /// </summary>
        public TemplateOdInfoNode templateOdInfo { get; set; }

        /// <summary>
        /// 保存時起動フォーム名称
        /// </summary>
        public string StartupForm { get; set; }
        /// <summary>
        /// Cfgファイル読み込み
        /// </summary>
        /// <param name="filePath">読み込むファイル</param>
        /// <returns>処理状態</returns>
        public int LoadFile(string filePath)
        {
            XmlDocument xmlDoc;

            // The three path checks return before any property is touched, so a rejected path
            // leaves the results of a previous load in place.
            if(string.IsNullOrWhiteSpace(filePath))
            {
                return (int)EnumResult.PARAMETER_ERR;
            }

            // File.Exists is also false for a directory path and when the file cannot be checked,
            // for example without permission; all of these return 16.
            if(File.Exists(filePath) == false)
            {
                return (int)EnumResult.FILE_NOT_FOUND_ERR;
            }

            // Path.GetExtension includes the dot, and the comparison is case-sensitive. 'a.cfg'
            // passes, while 'a.CFG' or 'a.cfg.bak' returns 17.
            if(Path.GetExtension(filePath) != ".cfg")
            {
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            // fileName is recorded before parsing, so it holds this path even when the load below
            // fails and returns an error code.
            fileName = filePath;

            // Every flag and section is cleared so nothing from an earlier call survives. The null
            // collections are what the dispatch loop tests before creating a list or map.
            aslinkMaster_state = false;
            iolLinker_state = false;
            iolDevice_state = false;
            setting1_state = false;
            setting2_state = false;
            deviceSetting_state = false;

            aslinkMaster = null;
            iolLinker = null;
            iolDevice = null;
            setting1 = null;
            setting2 = null;
            deviceSetting = null;
            StartupForm = null;
            templateIoInfo_state = false;
            templateIoInfo = null;
            templateOdInfo_state = false;
            templateOdInfo = null;
            xmlDoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs or external
            // entities that the file references.
            xmlDoc.XmlResolver = null;

            // Load errors are mapped to codes here. The catch order matters: PathTooLongException
            // and DirectoryNotFoundException derive from IOException, and C# rejects a derived
            // catch placed after its base. Other exception types are not caught and reach the
            // caller, after the properties have already been reset.
            try
            {
                xmlDoc.Load(filePath);
            }
            catch(XmlException ex)
            {
                // Malformed XML, including an empty file with no root element, is reported as a
                // non-cfg file (17) rather than as a generic failure (1).
                UtilityLogOut.Instance.errorLogOut("[CfgLoadFile.LoadFile] Load error, XmlException:{0}", ex.Message);
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }
            catch(ArgumentException ex)
            {
                UtilityLogOut.Instance.errorLogOut("[CfgLoadFile.LoadFile] Load error, XmlException:{0}", ex.Message);
                return (int)EnumResult.FAILED;
            }
            catch (PathTooLongException ex)
            {
                UtilityLogOut.Instance.errorLogOut("[CfgLoadFile.LoadFile] Load error, XmlException:{0}", ex.Message);
                return (int)EnumResult.FAILED;
            }
            catch (DirectoryNotFoundException ex)
            {
                UtilityLogOut.Instance.errorLogOut("[CfgLoadFile.LoadFile] Load error, XmlException:{0}", ex.Message);
                return (int)EnumResult.FAILED;
            }
            catch (IOException ex)
            {
                // The remaining IOExceptions map to 17. These include a FileNotFoundException if
                // the file disappears after the existence check, and a sharing violation.
                UtilityLogOut.Instance.errorLogOut("[CfgLoadFile.LoadFile] Load error, XmlException:{0}", ex.Message);
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }
            catch (NotSupportedException ex)
            {
                UtilityLogOut.Instance.errorLogOut("[CfgLoadFile.LoadFile] Load error, XmlException:{0}", ex.Message);
                return (int)EnumResult.FAILED;
            }

            // Only direct children of the root element are examined, and the root's own name is
            // not checked. Text nodes, comments and unknown elements fall to the default case.
            XmlNode node = xmlDoc.DocumentElement.FirstChild;
            while (node != null)
            {
                // Names match exactly and case-sensitively. For example, 'Device-setting' needs
                // its capital D, so 'device-setting' is ignored.
                switch (node.Name)
                {
                    case "aslink-master":
                        // A repeated aslink-master element replaces the object, so the last
                        // occurrence wins. The reader must run after this assignment because it
                        // writes into aslinkMaster.
                        aslinkMaster = new AslinkMasterNode();
                        GetAslinkMasterNode(node.FirstChild);
                        aslinkMaster_state = true;
                        break;

                    case "iol-linker":

                        // The list is created once and then shared by every iol-linker element, so
                        // repeated elements accumulate instead of replacing each other.
                        // GetIolLinkerNode appends to this list and would throw if it were null.
                        if (iolLinker == null)
                        {
                            iolLinker = new List<IolLinkerNode>();
                        }
                        // The reader receives the element's first child rather than the element
                        // itself, so it walks only the section's contents.
                        GetIolLinkerNode(node.FirstChild);
                        iolLinker_state = true;
                        break;

                    case "iol-device":
                        iolDevice = new IolDeviceNode();
                        GetIolDeviceNode(node.FirstChild);
                        iolDevice_state = true;
                        break;

                    case "linker-setting1":
                        // Entries from all linker-setting1 elements merge into one map.
                        // GetLinkerSetting1Node inserts or replaces each entry by its key pair.
                        if (setting1 == null)
                        {
                            setting1 = new Dictionary<string, Dictionary<string, LinkerSetting1Node>>();
                        }
                        GetLinkerSetting1Node(node.FirstChild);
                        setting1_state = true;
                        break;

                    case "linker-setting2":
                        if (setting2 == null)
                        {
                            setting2 = new Dictionary<string, Dictionary<string, LinkerSetting2Node>>();
                        }
                        GetLinkerSetting2Node(node.FirstChild);
                        setting2_state = true;
                        break;

                    // The iol-linker pattern also applies here: the map is created on first sight
                    // and then shared. The element name keeps the capital D.
                    case "Device-setting":
                        if (deviceSetting == null)
                        {
                            deviceSetting = new Dictionary<string, Dictionary<string, DeviceSettingNode>>();
                        }
                        GetDeviceSettingNode(node.FirstChild);
                        deviceSetting_state = true;
                        break;

                    case "template-io_info":
                        // When template-io_info or template-od_info is repeated, the object is
                        // replaced, as with aslink-master. The reader then writes into the fresh
                        // instance.
                        templateIoInfo = new TemplateIoInfoNode();
                        GetTemplateIoInfoNode(node.FirstChild);
                        templateIoInfo_state = true;
                        break;

                    case "template-od_info":
                        templateOdInfo = new TemplateOdInfoNode();
                        GetTemplateOdInfoNode(node.FirstChild);
                        templateOdInfo_state = true;
                        break;

                    // StartupForm takes the element's full inner text and sets no flag, so a file
                    // containing only StartupForm is still rejected below.
                    case "StartupForm":
                        StartupForm = node.InnerText;
                        break;

                    default:
                        break;
                }
                // NextSibling stays at the root's child level, so nested elements are reached only
                // through the section readers.
                node = node.NextSibling;
            }

            // A file that parsed but contained none of the eight sections is treated as not a cfg
            // file. All properties stay at their reset values, apart from a StartupForm that may
            // have been read.
            if ((aslinkMaster_state == false) && (iolLinker_state == false) && (iolDevice_state == false) && 
                    (setting1_state == false) && (setting2_state == false) && (deviceSetting_state == false) && 
                    (templateIoInfo_state == false) && (templateOdInfo_state == false))
            {
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// ASLINKマスター
        /// </summary>
        private void GetAslinkMasterNode(XmlNode childNode)
        {
            // Copies the text of each recognised child into the aslinkMaster object that LoadFile
            // just created. Unknown children are skipped, and a repeated child overwrites the
            // earlier value.
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "CpuType":
                        aslinkMaster.CpuType = childNode.InnerText;
                        break;

                    case "MultiCpuTargetModel":
                        aslinkMaster.MultiCpuTargetModel = childNode.InnerText;
                        break;

                    case "UnitType":
                        aslinkMaster.UnitType = childNode.InnerText;
                        break;

                    case "PacketType":
                        aslinkMaster.PacketType = childNode.InnerText;
                        break;

                    case "ProtocolType":
                        aslinkMaster.ProtocolType = childNode.InnerText;
                        break;

                    case "HostAddress":
                        aslinkMaster.HostAddress = childNode.InnerText;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        /// <summary>
        /// IOLリンカー
        /// </summary>
        private void GetIolLinkerNode(XmlNode childNode)
        {
            // A fresh node is built for each iol-linker element and appended at the end, even when
            // none of its children matched. As a result, the list count equals the number of
            // iol-linker elements read.
            IolLinkerNode iolLinkerNode = new IolLinkerNode();

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "StartIoNumber":
                        iolLinkerNode.StartIoNumber = childNode.InnerText;
                        break;

                    case "unit_id":
                        iolLinkerNode.unit_id = childNode.InnerText;
                        break;

                    // Each parameterN element fills slot N-1 of the parameter array; for example,
                    // parameter19 goes to index 18. The array must already hold at least 19 slots,
                    // or an index exception escapes LoadFile uncaught.
                    case "parameter1":
                        iolLinkerNode.parameter[0] = childNode.InnerText;
                        break;

                    case "parameter2":
                        iolLinkerNode.parameter[1] = childNode.InnerText;
                        break;

                    case "parameter3":
                        iolLinkerNode.parameter[2] = childNode.InnerText;
                        break;

                    case "parameter4":
                        iolLinkerNode.parameter[3] = childNode.InnerText;
                        break;

                    case "parameter5":
                        iolLinkerNode.parameter[4] = childNode.InnerText;
                        break;

                    case "parameter6":
                        iolLinkerNode.parameter[5] = childNode.InnerText;
                        break;

                    case "parameter7":
                        iolLinkerNode.parameter[6] = childNode.InnerText;
                        break;

                    case "parameter8":
                        iolLinkerNode.parameter[7] = childNode.InnerText;
                        break;

                    case "parameter9":
                        iolLinkerNode.parameter[8] = childNode.InnerText;
                        break;

                    case "parameter10":
                        iolLinkerNode.parameter[9] = childNode.InnerText;
                        break;

                    case "parameter11":
                        iolLinkerNode.parameter[10] = childNode.InnerText;
                        break;

                    case "parameter12":
                        iolLinkerNode.parameter[11] = childNode.InnerText;
                        break;

                    case "parameter13":
                        iolLinkerNode.parameter[12] = childNode.InnerText;
                        break;

                    case "parameter14":
                        iolLinkerNode.parameter[13] = childNode.InnerText;
                        break;

                    case "parameter15":
                        iolLinkerNode.parameter[14] = childNode.InnerText;
                        break;

                    case "parameter16":
                        iolLinkerNode.parameter[15] = childNode.InnerText;
                        break;

                    case "parameter17":
                        iolLinkerNode.parameter[16] = childNode.InnerText;
                        break;

                    case "parameter18":
                        iolLinkerNode.parameter[17] = childNode.InnerText;
                        break;

                    case "parameter19":
                        iolLinkerNode.parameter[18] = childNode.InnerText;
                        break;

                    case "status":
                        iolLinkerNode.status = childNode.InnerText;
                        break;

                    case "sensing_lv":
                        iolLinkerNode.sensing_lv = childNode.InnerText;
                        break;

                    case "io_word":
                        iolLinkerNode.io_word = childNode.InnerText;
                        break;

                    case "io_bit":
                        iolLinkerNode.io_bit = childNode.InnerText;
                        break;

                    case "model":
                        iolLinkerNode.model = childNode.InnerText;
                        break;

                    case "version":
                        iolLinkerNode.version = childNode.InnerText;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
            iolLinker.Add(iolLinkerNode);
        }

        /// <summary>
        /// IOLデバイス
        /// </summary>
        private void GetIolDeviceNode(XmlNode childNode)
        {
            // Fills the iolDevice object that LoadFile created. Entries found under indexlist are
            // appended to iolDevice.indexList rather than replacing it.
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "product_name":
                        iolDevice.product_name = childNode.InnerText;
                        break;

                    case "serial_number":
                        iolDevice.serial_number = childNode.InnerText;
                        break;

                    case "indexlist":
                        GetIndexListNode(childNode.FirstChild);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        /// <summary>
        /// Reads only device-parameter children. Each one becomes a separate entry through
        /// GetDeviceParameterNode, so order in the file is kept.
        /// </summary>
        private void GetIndexListNode(XmlNode childNode)
        {
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "device-parameter":
                        GetDeviceParameterNode(childNode.FirstChild);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        private void GetDeviceParameterNode(XmlNode childNode)
        {
            // index, subindex and data are kept as raw text. A missing child leaves that field as
            // the DeviceParameterNode constructor set it, and the entry is appended anyway.
            DeviceParameterNode deviceParameterNode = new DeviceParameterNode();

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "index":
                        deviceParameterNode.index = childNode.InnerText;
                        break;

                    case "subindex":
                        deviceParameterNode.subIndex = childNode.InnerText;
                        break;

                    case "data":
                        deviceParameterNode.data = childNode.InnerText;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
            iolDevice.indexList.Add(deviceParameterNode);
        }

        /// <summary>
        /// リンカー設定1
        /// </summary>
        private void GetLinkerSetting1Node(XmlNode childNode)
        {
            // ch0 and ch1 each get a new ChInfoSetting1Node in slots 0 and 1 before their children
            // are read. A channel absent from the file leaves its slot as the node's constructor
            // left it.
            LinkerSetting1Node linkerSetting1Node = new LinkerSetting1Node();

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "StartIoNumber":
                        linkerSetting1Node.StartIoNumber = childNode.InnerText;
                        break;

                    case "unit_id":
                        linkerSetting1Node.unit_id = childNode.InnerText;
                        break;

                    case "ch0":
                        linkerSetting1Node.chInfo[0] = new ChInfoSetting1Node();
                        GetChInfoSetting1Node(childNode.FirstChild, linkerSetting1Node.chInfo[0]);
                        break;

                    case "ch1":
                        linkerSetting1Node.chInfo[1] = new ChInfoSetting1Node();
                        GetChInfoSetting1Node(childNode.FirstChild, linkerSetting1Node.chInfo[1]);
                        break;

                    case "sensing_ch":
                        linkerSetting1Node.sensing_ch = childNode.InnerText;
                        break;

                    case "use_ch":
                        linkerSetting1Node.use_ch = childNode.InnerText;
                        break;

                    case "device_change":
                        linkerSetting1Node.device_change = childNode.InnerText;
                        break;

                    case "sensing_bit_comm":
                        linkerSetting1Node.sensing_bit_comm = childNode.InnerText;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }

            // Entries without a non-blank StartIoNumber and a non-blank unit_id are dropped
            // silently. Otherwise the pair decides where the entry goes. With StartIoNumber '0'
            // and unit_id '2', a later element with the same pair replaces the earlier one, while
            // unit_id '3' adds a second inner entry under '0'. Keys are not trimmed, so ' 2' and
            // '2' are different.
            if ((string.IsNullOrWhiteSpace(linkerSetting1Node.StartIoNumber) == false) && (string.IsNullOrWhiteSpace(linkerSetting1Node.unit_id) == false))
            {
                if (this.setting1.ContainsKey(linkerSetting1Node.StartIoNumber))
                {
                    if (this.setting1[linkerSetting1Node.StartIoNumber].ContainsKey(linkerSetting1Node.unit_id))
                    {
                        this.setting1[linkerSetting1Node.StartIoNumber][linkerSetting1Node.unit_id] = linkerSetting1Node;
                    }
                    else
                    {
                        this.setting1[linkerSetting1Node.StartIoNumber].Add(linkerSetting1Node.unit_id, linkerSetting1Node);
                    }
                }
                else
                {
                    Dictionary<string, LinkerSetting1Node> tempDic = new Dictionary<string, LinkerSetting1Node>();
                    tempDic.Add(linkerSetting1Node.unit_id, linkerSetting1Node);
                    this.setting1.Add(linkerSetting1Node.StartIoNumber, tempDic);
                }
            }
        }

        /// <summary>
        /// Copies the channel's five settings into the object the caller allocated. Unknown
        /// children are ignored, and a repeated child keeps its last value.
        /// </summary>
        private void GetChInfoSetting1Node(XmlNode childNode, ChInfoSetting1Node chInfo)
        {
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "communication_mode":
                        chInfo.communication_mode = childNode.InnerText;
                        break;

                    case "digital_time":
                        chInfo.digital_time = childNode.InnerText;
                        break;

                    case "io_delay":
                        chInfo.io_delay = childNode.InnerText;
                        break;

                    case "device_mode":
                        chInfo.device_mode = childNode.InnerText;
                        break;

                    case "change_byte":
                        chInfo.change_byte = childNode.InnerText;
                        break;
                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        /// <summary>
        /// リンカー設定2
        /// </summary>
        private void GetLinkerSetting2Node(XmlNode childNode)
        {
            // Reads linker-setting2 in the same way as linker-setting1, but with
            // ChInfoSetting2Node channels and no other fields besides the two keys.
            LinkerSetting2Node linkerSetting2Node = new LinkerSetting2Node();

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "StartIoNumber":
                        linkerSetting2Node.StartIoNumber = childNode.InnerText;
                        break;

                    case "unit_id":
                        linkerSetting2Node.unit_id = childNode.InnerText;
                        break;

                    case "ch0":
                        linkerSetting2Node.chInfo[0] = new ChInfoSetting2Node();
                        GetChInfoSetting2Node(childNode.FirstChild, linkerSetting2Node.chInfo[0]);
                        break;

                    case "ch1":
                        linkerSetting2Node.chInfo[1] = new ChInfoSetting2Node();
                        GetChInfoSetting2Node(childNode.FirstChild, linkerSetting2Node.chInfo[1]);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }

            // Uses the same rule as setting1: entries need both keys, and a duplicate key pair
            // replaces the earlier entry in setting2.
            if ((string.IsNullOrWhiteSpace(linkerSetting2Node.StartIoNumber) == false) && (string.IsNullOrWhiteSpace(linkerSetting2Node.unit_id) == false))
            {
                if (this.setting2.ContainsKey(linkerSetting2Node.StartIoNumber))
                {
                    if (this.setting2[linkerSetting2Node.StartIoNumber].ContainsKey(linkerSetting2Node.unit_id))
                    {
                        this.setting2[linkerSetting2Node.StartIoNumber][linkerSetting2Node.unit_id] = linkerSetting2Node;
                    }
                    else
                    {
                        this.setting2[linkerSetting2Node.StartIoNumber].Add(linkerSetting2Node.unit_id, linkerSetting2Node);
                    }
                }
                else
                {
                    Dictionary<string, LinkerSetting2Node> tempDic = new Dictionary<string, LinkerSetting2Node>();
                    tempDic.Add(linkerSetting2Node.unit_id, linkerSetting2Node);
                    this.setting2.Add(linkerSetting2Node.StartIoNumber, tempDic);
                }
            }
        }

        /// <summary>
        /// The first sensing range comes from an element named sensing_data, and the second from
        /// sensing_data2. Both ranges and the io_info positions are written into the channel object
        /// passed in.
        /// </summary>
        private void GetChInfoSetting2Node(XmlNode childNode, ChInfoSetting2Node chInfo)
        {
            while (childNode != null)
            {
                // start and end are declared anew on each iteration. The out parameters guarantee
                // both are assigned before they are copied.
                string start;
                string end;

                switch (childNode.Name)
                {
                    case "io_info":
                        // Positions are appended to chInfo.position, so several io_info blocks in
                        // one channel add up rather than replace each other.
                        GetIoInfoNode(childNode.FirstChild, chInfo.position);
                        break;

                    case "sensing_data":
                        GetSensingDataNode(childNode.FirstChild, out start, out end);
                        chInfo.sensing1_start = start;
                        chInfo.sensing1_end = end;
                        break;

                    case "sensing_data2":
                        GetSensingDataNode(childNode.FirstChild, out start, out end);
                        chInfo.sensing2_start = start;
                        chInfo.sensing2_end = end;
                        break;

                    case "in_led":
                        chInfo.in_led = childNode.InnerText;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        /// <summary>
        /// Appends each position's text in document order; the list is not cleared first. Children
        /// with other names are ignored.
        /// </summary>
        private void GetIoInfoNode(XmlNode childNode, List<string> ioInfo)
        {
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "position":
                        ioInfo.Add(childNode.InnerText);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        /// <summary>
        /// Both outputs start as empty strings, so a sensing block without start or end writes an
        /// empty string over the target field. A repeated start or end keeps the last value.
        /// </summary>
        private void GetSensingDataNode(XmlNode childNode, out string sensingStart, out string sensingEnd)
        {
            sensingStart = "";
            sensingEnd = "";

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "start":
                        sensingStart = childNode.InnerText;
                        break;

                    case "end":
                        sensingEnd = childNode.InnerText;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }
        /// <summary>
        /// デバイス設定
        /// </summary>
        private void GetDeviceSettingNode(XmlNode childNode)
        {
            // The od_Info child (capital I) fills this entry's odInfo array.
            DeviceSettingNode deviceSettingNode = new DeviceSettingNode();

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "StartIoNumber":
                        deviceSettingNode.StartIoNumber = childNode.InnerText;
                        break;

                    case "unit_id":
                        deviceSettingNode.unit_id = childNode.InnerText;
                        break;

                    case "od_Info":
                        GetOnRequestDataInfoNode(childNode.FirstChild, deviceSettingNode.odInfo);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }

            // The StartIoNumber/unit_id rule is the same as for the linker settings: entries with
            // a blank key are dropped, and a duplicate pair replaces the earlier entry.
            if ((string.IsNullOrWhiteSpace(deviceSettingNode.StartIoNumber) == false) && (string.IsNullOrWhiteSpace(deviceSettingNode.unit_id) == false))
            {
                if (this.deviceSetting.ContainsKey(deviceSettingNode.StartIoNumber))
                {
                    if (this.deviceSetting[deviceSettingNode.StartIoNumber].ContainsKey(deviceSettingNode.unit_id))
                    {
                        this.deviceSetting[deviceSettingNode.StartIoNumber][deviceSettingNode.unit_id] = deviceSettingNode;
                    }
                    else
                    {
                        this.deviceSetting[deviceSettingNode.StartIoNumber].Add(deviceSettingNode.unit_id, deviceSettingNode);
                    }
                }
                else
                {
                    Dictionary<string, DeviceSettingNode> tempDic = new Dictionary<string, DeviceSettingNode>();
                    tempDic.Add(deviceSettingNode.unit_id, deviceSettingNode);
                    this.deviceSetting.Add(deviceSettingNode.StartIoNumber, tempDic);
                }
            }
        }

        /// <summary>
        /// OD情報
        /// </summary>
        private void GetOnRequestDataInfoNode(XmlNode childNode, OnRequestDataInfoNode[] odInfo)
        {
            // ch0 and ch1 each replace their slot with a new OnRequestDataInfoNode before reading.
            // A repeated channel element therefore discards the earlier one's parameters.
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "ch0":
                        odInfo[0] = new OnRequestDataInfoNode();
                        GetChOdInfoNode(childNode.FirstChild, odInfo[0]);
                        break;

                    case "ch1":
                        odInfo[1] = new OnRequestDataInfoNode();
                        GetChOdInfoNode(childNode.FirstChild, odInfo[1]);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        /// <summary>
        /// Each device-parameter child becomes one entry in this channel's indexList, in document
        /// order.
        /// </summary>
        private void GetChOdInfoNode(XmlNode childNode, OnRequestDataInfoNode odInfo)
        {
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "device-parameter":
                        GetOdInfoDeviceParameterNode(childNode.FirstChild, odInfo);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        private void GetOdInfoDeviceParameterNode(XmlNode childNode, OnRequestDataInfoNode odInfo)
        {
            // Uses the same field mapping as GetDeviceParameterNode, but the entry goes to the
            // given channel's list instead of iolDevice.
            DeviceParameterNode deviceParameterNode = new DeviceParameterNode();

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "index":
                        deviceParameterNode.index = childNode.InnerText;
                        break;

                    case "subindex":
                        deviceParameterNode.subIndex = childNode.InnerText;
                        break;

                    case "data":
                        deviceParameterNode.data = childNode.InnerText;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
            odInfo.indexList.Add(deviceParameterNode);
        }

        /// <summary>
        /// テンプレートIO情報
        /// </summary>
        private void GetTemplateIoInfoNode(XmlNode childNode)
        {
            // Writes into the templateIoInfo object that LoadFile created. Position entries
            // accumulate in its list, and the two sensing ranges come from sensing_data1 and
            // sensing_data2.
            while (childNode != null)
            {
                string start;
                string end;

                switch (childNode.Name)
                {
                    case "position":
                        templateIoInfo.position.Add(childNode.InnerText);
                        break;

                    case "sensing_data1":
                        GetSensingDataNode(childNode.FirstChild, out start, out end);
                        templateIoInfo.sensing1_start = start;
                        templateIoInfo.sensing1_end = end;
                        break;

                    case "sensing_data2":
                        GetSensingDataNode(childNode.FirstChild, out start, out end);
                        templateIoInfo.sensing2_start = start;
                        templateIoInfo.sensing2_end = end;
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        /// <summary>
        /// テンプレートOD情報
        /// </summary>
        private void GetTemplateOdInfoNode(XmlNode childNode)
        {
            // Passes each device-parameter child of the template OD section to
            // GetTemplateOdInfoDeviceParameterNode. Other children are skipped.
            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "device-parameter":

                        GetTemplateOdInfoDeviceParameterNode(childNode.FirstChild);
                        break;

                    default:
                        break;
                }
                childNode = childNode.NextSibling;
            }
        }

        private void GetTemplateOdInfoDeviceParameterNode(XmlNode childNode)
        {
            // Built like the other device-parameter readers, and appended to
            // templateOdInfo.indexList even when no field matched.
            DeviceParameterNode deviceParameterNode = new DeviceParameterNode();

            while (childNode != null)
            {
                switch (childNode.Name)
                {
                    case "index":
                        deviceParameterNode.index = childNode.InnerText;
                        break;

                    case "subindex":
                        deviceParameterNode.subIndex = childNode.InnerText;
                        break;

                    case "data":
                        deviceParameterNode.data = childNode.InnerText;
                        break;

                    default:
                        break;
                }

                childNode = childNode.NextSibling;
            }
            templateOdInfo.indexList.Add(deviceParameterNode);
        }
    }
}
