/*
 * Serializes the configuration held in this object's properties into an XML file whose root
 * element is iol-cfgtool. SaveFile builds a fresh XmlDocument in mXmlDocument and then calls one
 * private writer per section in a fixed order. Each writer appends its elements under the root and
 * reads that shared document, so the writers only work once SaveFile has created it. A section is
 * written only when its state flag is true and its value is non-null. The document goes to disk
 * only after every writer has returned, so an exception in any writer means the target file is not
 * written.
 */
using System.Collections.Generic;
using System.Xml;

namespace IOLCfgTool.FileControl
{
    public class CfgSaveFile
    {
        /// <summary>
        /// Result codes that SaveFile returns as int. FAILED takes the value 1 implicitly after
        /// SUCCESS, and PARAMETER_ERR is set explicitly to 10.
        /// </summary>
        public enum EnumResult
        {
            SUCCESS = 0x0,
            FAILED,
            PARAMETER_ERR = 0x0A,
        };

        /// <summary>
        /// Rebuilt on each SaveFile call and used by every Set* helper to create elements, so new
        /// nodes always belong to the current document.
        /// </summary>
        private XmlDocument mXmlDocument;
        private List<IolLinkerNode> mIolLinker;
        /// <summary>
        /// For this dictionary and the next two, the keys are never written: only the values are
        /// serialized, in the dictionary's enumeration order.
        /// </summary>
        private Dictionary<string, LinkerSetting1Node> mSetting1;
        private Dictionary<string, LinkerSetting2Node> mSetting2;
        private Dictionary<string, DeviceSettingNode> mDeviceSetting;

        public string fileName { get; set; }
        /// <summary>
        /// Each *_state flag gates one section in SaveFile. That section is written only when its
        /// flag is true and the matching property is non-null.
        /// </summary>
        public bool aslinkMaster_state { get; set; }
        public bool iolLinker_state { get; set; }
        public bool iolDevice_state { get; set; }
        public bool setting1_state { get; set; }
        public bool setting2_state {  get; set; }
        public bool deviceSetting_state { get;set; }

        public AslinkMasterNode aslinkMaster { get; set; }
        public List<IolLinkerNode> iolLinker { get { return mIolLinker; } set { mIolLinker = value; } }
        public IolDeviceNode iolDevice { get; set; }
        public Dictionary<string, LinkerSetting1Node> setting1 { get { return mSetting1; } set { mSetting1 = value; } }
        public Dictionary<string, LinkerSetting2Node> setting2 { get { return mSetting2; } set { mSetting2 = value; } }
        public Dictionary<string, DeviceSettingNode> deviceSetting { get { return mDeviceSetting; } set { mDeviceSetting = value; } }
        /// <summary>
        /// Written as a StartupForm element only when it holds non-whitespace text.
        /// </summary>
        public string StartupForm { get; set; }

        /// <summary>
        /// Returns PARAMETER_ERR for a null, empty or whitespace path before mXmlDocument is
        /// touched. Otherwise it returns SUCCESS after saving, and any exception from a writer or
        /// from XmlDocument.Save propagates to the caller.
        /// </summary>
        public int SaveFile(string filePath)
        {
            bool        bSaved;
            XmlElement  rootElem;
            XmlDeclaration  xmldecl;

            bSaved = false;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return (int)EnumResult.PARAMETER_ERR;
            }

            mXmlDocument = new XmlDocument();
            // Encoding and standalone are passed as null, so the declaration carries only the
            // version.
            xmldecl = mXmlDocument.CreateXmlDeclaration("1.0", null, null);
            mXmlDocument.AppendChild(xmldecl);

            rootElem = mXmlDocument.CreateElement("iol-cfgtool");
            mXmlDocument.AppendChild(rootElem);

            // Root children appear in the order of these blocks: aslink-master, then each
            // iol-linker, then iol-device, each linker-setting1, each linker-setting2, each
            // Device-setting, and finally StartupForm. Reordering the blocks changes the file
            // layout.
            if (aslinkMaster_state && (aslinkMaster != null))
            {
                SetAslinkMasterNode(rootElem);
                bSaved = true;
            }

            if (iolLinker_state && (iolLinker != null))
            {
                SetIolLinkerNode(rootElem);
                bSaved = true;
            }

            if (iolDevice_state && (iolDevice != null))
            {
                SetIolDeviceNode(rootElem);
                bSaved = true;
            }

            if (setting1_state && (setting1 != null))
            {
                SetLinkerSetting1Node(rootElem);
                bSaved=true;
            }

            if (setting2_state && (setting2 != null))
            {
                SetLinkerSetting2Node(rootElem);
                bSaved = true;
            }

            if (deviceSetting_state && (deviceSetting != null))
            {
                SetDeviceSettingNode(rootElem);
                bSaved = true;
            }

            // StartupForm is written whenever it has text, whatever the state flags say.
            if (!string.IsNullOrWhiteSpace(StartupForm))
            {
                XmlElement  elem;
                elem = mXmlDocument.CreateElement("StartupForm");
                elem.InnerText = StartupForm;
                rootElem.AppendChild(elem);
                bSaved = true;
            }

            // When nothing was written, the root is emptied.
            if (!bSaved)
            {
                // Setting InnerText replaces all child nodes of the root with a single text node
                // holding the empty string.
                rootElem.InnerText = "";
            }

            // XmlDocument.Save creates the file at filePath, or overwrites it if it already
            // exists.
            mXmlDocument.Save(filePath);

            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Writes CpuType, UnitType, PacketType and ProtocolType unconditionally, in that order,
        /// with MultiCpuTargetModel between CpuType and UnitType. MultiCpuTargetModel and
        /// HostAddress are added only when they carry a value.
        /// </summary>
        private void SetAslinkMasterNode(XmlElement rootElem)
        {
            XmlElement  chileElem, frameElem;

            chileElem = mXmlDocument.CreateElement("aslink-master");
            rootElem.AppendChild(chileElem);

            frameElem = mXmlDocument.CreateElement("CpuType");
            frameElem.InnerText = aslinkMaster.CpuType;
            chileElem.AppendChild(frameElem);


            //   MultiCPU対応   
            if (!string.IsNullOrWhiteSpace(aslinkMaster.MultiCpuTargetModel) &&
                ushort.Parse(aslinkMaster.MultiCpuTargetModel) != 0)
            {
                // Reached only when the text is non-blank and parses as a non-zero ushort: "0" is
                // omitted and "2" is written. Text that is not a decimal number in 0–65535 makes
                // ushort.Parse throw, which aborts SaveFile before the file is saved.
                frameElem = mXmlDocument.CreateElement("MultiCpuTargetModel");
                frameElem.InnerText = aslinkMaster.MultiCpuTargetModel;
                chileElem.AppendChild(frameElem);
            }

            frameElem = mXmlDocument.CreateElement("UnitType");
            frameElem.InnerText = aslinkMaster.UnitType;
            chileElem.AppendChild(frameElem);

            frameElem = mXmlDocument.CreateElement("PacketType");
            frameElem.InnerText = aslinkMaster.PacketType;
            chileElem.AppendChild(frameElem);

            frameElem = mXmlDocument.CreateElement("ProtocolType");
            frameElem.InnerText = aslinkMaster.ProtocolType;
            chileElem.AppendChild(frameElem);

            // HostAddress is omitted when blank, unlike the four fields above, which are always
            // written.
            if (!string.IsNullOrWhiteSpace(aslinkMaster.HostAddress))
            {
                frameElem = mXmlDocument.CreateElement("HostAddress");
                frameElem.InnerText = aslinkMaster.HostAddress;
                chileElem.AppendChild(frameElem);
            }
        }

        /// <summary>
        /// Appends one iol-linker element directly under the root for each list entry, in list
        /// order, with no wrapping list element around them.
        /// </summary>
        private void SetIolLinkerNode(XmlElement rootElem)
        {
            XmlElement  listElem, frameElem;
            int         parameterNo;
            string      paraName;

            foreach (IolLinkerNode node in iolLinker)
            {
                listElem = mXmlDocument.CreateElement("iol-linker");
                rootElem.AppendChild(listElem);

                // Only null is skipped here, so an empty or whitespace StartIoNumber still
                // produces a StartIoNumber element.
                if (node.StartIoNumber != null)
                {
                    frameElem = mXmlDocument.CreateElement("StartIoNumber");
                    frameElem.InnerText = node.StartIoNumber;
                    listElem.AppendChild(frameElem);
                }

                frameElem = mXmlDocument.CreateElement("unit_id");
                frameElem.InnerText = node.unit_id;
                listElem.AppendChild(frameElem);

                // Numbering is positional because the counter advances before the blank check. For
                // example, parameters {"A", "", "C"} give parameter1 and parameter3 with no
                // parameter2.
                parameterNo = 0;
                foreach (string s in node.parameter)
                {
                    parameterNo ++;
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        paraName = "parameter" + parameterNo.ToString();
                        frameElem = mXmlDocument.CreateElement(paraName);
                        frameElem.InnerText = s;
                        listElem.AppendChild(frameElem);
                    }
                }

                // status, sensing_lv, io_word and io_bit are each omitted when blank, whereas
                // unit_id, model and version are always written.
                if (!string.IsNullOrWhiteSpace(node.status))
                {
                    frameElem = mXmlDocument.CreateElement("status");
                    frameElem.InnerText = node.status;
                    listElem.AppendChild(frameElem);
                }

                if (!string.IsNullOrWhiteSpace(node.sensing_lv))
                {
                    frameElem = mXmlDocument.CreateElement("sensing_lv");
                    frameElem.InnerText = node.sensing_lv;
                    listElem.AppendChild(frameElem);
                }

                if (!string.IsNullOrWhiteSpace(node.io_word))
                {
                    frameElem = mXmlDocument.CreateElement("io_word");
                    frameElem.InnerText = node.io_word;
                    listElem.AppendChild(frameElem);
                }

                if (!string.IsNullOrWhiteSpace(node.io_bit))
                {
                    frameElem = mXmlDocument.CreateElement("io_bit");
                    frameElem.InnerText = node.io_bit;
                    listElem.AppendChild(frameElem);
                }

                frameElem = mXmlDocument.CreateElement("model");
                frameElem.InnerText = node.model;
                listElem.AppendChild(frameElem);

                frameElem = mXmlDocument.CreateElement("version");
                frameElem.InnerText = node.version;
                listElem.AppendChild(frameElem);
            }
        }

        /// <summary>
        /// Writes a single iol-device element holding product_name and serial_number, followed by
        /// the nested index list.
        /// </summary>
        private void SetIolDeviceNode(XmlElement rootElem)
        {
            XmlElement  chileElem, frameElem;

            chileElem = mXmlDocument.CreateElement("iol-device");
            rootElem.AppendChild(chileElem);

            frameElem = mXmlDocument.CreateElement("product_name");
            frameElem.InnerText = iolDevice.product_name;
            chileElem.AppendChild(frameElem);

            frameElem = mXmlDocument.CreateElement("serial_number");
            frameElem.InnerText = iolDevice.serial_number;
            chileElem.AppendChild(frameElem);

            SetIndexListNode(chileElem); 
        }

        /// <summary>
        /// deviceElem is the "iol-device" element. The index list is
        /// nested inside it, not under the document root.
        /// </summary>
        private void SetIndexListNode(XmlElement deviceElem)
        {
            XmlElement  chileElem;
            XmlElement  grandchild, treeElem;

            // indexlist is written even when indexList is empty, giving an element with no
            // children. Each entry becomes a device-parameter with index, subindex and data, the
            // same layout SetOnRequestDataInfoNode uses.
            chileElem = mXmlDocument.CreateElement("indexlist");
            deviceElem.AppendChild(chileElem);

            foreach (DeviceParameterNode node in iolDevice.indexList)
            {
                grandchild = mXmlDocument.CreateElement("device-parameter");
                chileElem.AppendChild(grandchild);

                treeElem = mXmlDocument.CreateElement("index");
                treeElem.InnerText = node.index;
                grandchild.AppendChild(treeElem);

                treeElem = mXmlDocument.CreateElement("subindex");
                treeElem.InnerText = node.subIndex;
                grandchild.AppendChild(treeElem);

                treeElem = mXmlDocument.CreateElement("data");
                treeElem.InnerText = node.data;
                grandchild.AppendChild(treeElem);
            }
        }

        /// <summary>
        /// Writes one linker-setting1 element per dictionary value, with ch0 and ch1 placed between
        /// unit_id and sensing_ch.
        /// </summary>
        private void SetLinkerSetting1Node(XmlElement rootElem)
        {
            XmlElement  listElem, frameElem;

            foreach (KeyValuePair<string, LinkerSetting1Node> pair in setting1)
            {
                listElem = mXmlDocument.CreateElement("linker-setting1");
                rootElem.AppendChild(listElem);

                if (pair.Value.StartIoNumber != null)
                {
                    frameElem = mXmlDocument.CreateElement("StartIoNumber");
                    frameElem.InnerText = pair.Value.StartIoNumber;
                    listElem.AppendChild(frameElem);
                }

                frameElem = mXmlDocument.CreateElement("unit_id");
                frameElem.InnerText = pair.Value.unit_id;
                listElem.AppendChild(frameElem);

                // Only the first two chInfo entries are written. The collection must hold at least
                // two, since a shorter one makes the index access throw.
                SetChInfoSetting1Node(listElem, 0, pair.Value.chInfo[0]);               
                SetChInfoSetting1Node(listElem, 1, pair.Value.chInfo[1]);

                frameElem = mXmlDocument.CreateElement("sensing_ch");
                frameElem.InnerText = pair.Value.sensing_ch;
                listElem.AppendChild(frameElem);

                frameElem = mXmlDocument.CreateElement("use_ch");
                frameElem.InnerText = pair.Value.use_ch;
                listElem.AppendChild(frameElem);

                frameElem = mXmlDocument.CreateElement("device_change");
                frameElem.InnerText = pair.Value.device_change;
                listElem.AppendChild(frameElem);

                frameElem = mXmlDocument.CreateElement("sensing_bit_comm");
                frameElem.InnerText = pair.Value.sensing_bit_comm;
                listElem.AppendChild(frameElem);
            }
        }

        /// <summary>
        /// Creates a ch&lt;n&gt; element under the given parent (ch 1 gives ch1) and fills it with
        /// the five channel fields in a fixed order, none of them optional.
        /// </summary>
        private void SetChInfoSetting1Node(XmlElement rootElem, int ch, ChInfoSetting1Node chInfo)
        {
            string paraName;
            XmlElement frameElem;

            paraName = "ch" + ch.ToString();
            XmlElement childElem = mXmlDocument.CreateElement(paraName);
            rootElem.AppendChild(childElem);

            frameElem = mXmlDocument.CreateElement("communication_mode");
            frameElem.InnerText = chInfo.communication_mode;
            childElem.AppendChild(frameElem);

            frameElem = mXmlDocument.CreateElement("digital_time");
            frameElem.InnerText = chInfo.digital_time;
            childElem.AppendChild(frameElem);

            frameElem = mXmlDocument.CreateElement("io_delay");
            frameElem.InnerText = chInfo.io_delay;
            childElem.AppendChild(frameElem);

            frameElem = mXmlDocument.CreateElement("device_mode");
            frameElem.InnerText = chInfo.device_mode;
            childElem.AppendChild(frameElem);

            frameElem = mXmlDocument.CreateElement("change_byte");
            frameElem.InnerText = chInfo.change_byte;
            childElem.AppendChild(frameElem);

        }


        /// <summary>
        /// Works like SetLinkerSetting1Node, but each linker-setting2 element holds only
        /// StartIoNumber, unit_id, ch0 and ch1.
        /// </summary>
        private void SetLinkerSetting2Node(XmlElement rootElem)
        {
            XmlElement listElem, frameElem;

            foreach (KeyValuePair<string, LinkerSetting2Node> pair in setting2)
            {
                listElem = mXmlDocument.CreateElement("linker-setting2");
                rootElem.AppendChild(listElem);

                if (pair.Value.StartIoNumber != null)
                {
                    frameElem = mXmlDocument.CreateElement("StartIoNumber");
                    frameElem.InnerText = pair.Value.StartIoNumber ;
                    listElem.AppendChild(frameElem);
                }

                frameElem = mXmlDocument.CreateElement("unit_id");
                frameElem.InnerText = pair.Value.unit_id;
                listElem.AppendChild(frameElem);

                SetChInfoSetting2Node(listElem, 0, pair.Value.chInfo[0]);
                SetChInfoSetting2Node(listElem, 1, pair.Value.chInfo[1]);
            }
        }

        /// <summary>
        /// Each Device-setting element gets an od_Info child even when both channels are skipped,
        /// so od_Info can be empty.
        /// </summary>
        private void SetDeviceSettingNode(XmlElement rootElem)
        {
            XmlElement  listElem, frameElem;
            XmlElement  infoElem;

            foreach (KeyValuePair<string, DeviceSettingNode> pair in deviceSetting)
            {
                listElem = mXmlDocument.CreateElement("Device-setting");
                rootElem.AppendChild(listElem);

                if (pair.Value.StartIoNumber != null)
                {
                    frameElem = mXmlDocument.CreateElement("StartIoNumber");
                    frameElem.InnerText = pair.Value.StartIoNumber;
                    listElem.AppendChild(frameElem);
                }

                frameElem = mXmlDocument.CreateElement("unit_id");
                frameElem.InnerText = pair.Value.unit_id;
                listElem.AppendChild(frameElem);

                infoElem = mXmlDocument.CreateElement("od_Info");
                listElem.AppendChild(infoElem);

                // A channel is skipped when its entry is null or its indexList is empty. The two
                // checks are independent, so od_Info may contain ch1 without ch0.
                if ((pair.Value.odInfo[0] != null) &&
                    (pair.Value.odInfo[0].indexList.Count != 0))
                {
                    SetOnRequestDataInfoNode(infoElem, 0, pair.Value.odInfo[0]);
                }

                if ((pair.Value.odInfo[1] != null)&&
                    (pair.Value.odInfo[1].indexList.Count != 0))
                {
                    SetOnRequestDataInfoNode(infoElem, 1, pair.Value.odInfo[1]);
                }
            }
        }

        /// <summary>
        /// io_info is always written, with one position element per string in position, empty
        /// strings included. The sensing blocks and in_led are optional.
        /// </summary>
        private void SetChInfoSetting2Node(XmlElement rootElem, int ch, ChInfoSetting2Node chInfo)
        {
            XmlElement frameElem, childElem, grandchild;
            string paraName;

            paraName = "ch" + ch.ToString();
            childElem = mXmlDocument.CreateElement(paraName);
            rootElem.AppendChild(childElem);

            grandchild = mXmlDocument.CreateElement("io_info");
            childElem.AppendChild(grandchild);

            foreach (string s in chInfo.position)
            {
                frameElem = mXmlDocument.CreateElement("position");
                frameElem.InnerText = s;
                grandchild.AppendChild(frameElem);
            }

            // sensing_data appears when at least one of start or end is non-null, and it holds
            // only the non-null ones. sensing_data2 below follows the same rule for the second
            // pair.
            if (chInfo.sensing1_start != null || chInfo.sensing1_end != null)
            {
                grandchild = mXmlDocument.CreateElement("sensing_data");
                childElem.AppendChild(grandchild);

                if (chInfo.sensing1_start != null)
                {
                    frameElem = mXmlDocument.CreateElement("start");
                    frameElem.InnerText = chInfo.sensing1_start;
                    grandchild.AppendChild(frameElem);
                }

                if (chInfo.sensing1_end != null)
                {
                    frameElem = mXmlDocument.CreateElement("end");
                    frameElem.InnerText = chInfo.sensing1_end;
                    grandchild.AppendChild(frameElem);
                }
            }

            if (chInfo.sensing2_start != null || chInfo.sensing2_end != null)
            {
                grandchild = mXmlDocument.CreateElement("sensing_data2");
                childElem.AppendChild(grandchild);

                if (chInfo.sensing2_start != null)
                {
                    frameElem = mXmlDocument.CreateElement("start");
                    frameElem.InnerText = chInfo.sensing2_start;
                    grandchild.AppendChild(frameElem);
                }

                if (chInfo.sensing2_end != null)
                {
                    frameElem = mXmlDocument.CreateElement("end");
                    frameElem.InnerText = chInfo.sensing2_end;
                    grandchild.AppendChild(frameElem);
                }
            }

            // in_led is written whenever it is non-null, including when it is an empty string.
            if (chInfo.in_led != null)
            {
                frameElem = mXmlDocument.CreateElement("in_led");
                frameElem.InnerText = chInfo.in_led;
                childElem.AppendChild(frameElem);
            }
        }

        /// <summary>
        /// Writes a ch&lt;n&gt; element under od_Info holding one device-parameter per indexList
        /// entry. The caller has already ensured that odInfo is non-null and its list is non-empty.
        /// </summary>
        private void SetOnRequestDataInfoNode(XmlElement rootElem, int ch, OnRequestDataInfoNode odInfo)
        {
            XmlElement  childElem, grandchild, frameElem;
            string paraName;

            paraName = "ch" + ch.ToString();
            childElem = mXmlDocument.CreateElement(paraName);
            rootElem.AppendChild(childElem);

            foreach (DeviceParameterNode  node in odInfo.indexList)
            {
                grandchild = mXmlDocument.CreateElement("device-parameter");
                childElem.AppendChild(grandchild);

                frameElem = mXmlDocument.CreateElement("index");
                frameElem.InnerText = node.index ;
                grandchild.AppendChild(frameElem);

                frameElem = mXmlDocument.CreateElement("subindex");
                frameElem.InnerText = node.subIndex;
                grandchild.AppendChild(frameElem);

                frameElem = mXmlDocument.CreateElement("data");
                frameElem.InnerText = node.data;
                grandchild.AppendChild(frameElem);
            }
        }
    }
}
