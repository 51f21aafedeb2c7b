/*
 * Backs up and restores IO-Link linker and device configuration as cfg files at three scopes: one
 * settings file for a whole tree of masters, a folder tree of per-linker and per-channel files, or
 * a single device file. Backup fills a CfgSaveFile from the DataManager cache or from a read of
 * the unit through SequencerManager, then writes it. Restore loads a CfgLoadFile and checks which
 * sections its *_state flags mark present. It compares the file's units and devices with
 * DataManager, then stores the values there or writes them to the unit and rereads them. All work
 * goes through the single Instance; results are int codes, mostly from EnumResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Resources;

using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;
using IOLCfgTool.FileControl;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool.BackupRestore
{
    /// <summary>
    /// Holds no per-call state except the three FileName properties, so every backup and restore
    /// runs through the one Instance and each call overwrites whichever of those paths it touches.
    /// </summary>
    public class BackupRestoreManager
    {
        /// <summary>
        /// The public methods return these values cast to int, and callers compare them as ints.
        /// RestoreCfgSetting can also return ERR_RET values and 512 plus a channel mask, and
        /// restore of a device can return RET_VALUE.RET_UNDF internally, so not every returned int
        /// is a member of this enum.
        /// </summary>
        public enum EnumResult
        {
            /// <summary>
            /// Zero is the only success value; every caller in this class treats any other result
            /// as a reason to stop or report.
            /// </summary>
            SUCCESS                      = 0,
            /// <summary>
            /// Returned when saving the cfg file throws one of the caught XML or IO exceptions, or
            /// when a linker asked for by the tree is not known to DataManager.
            /// </summary>
            FAILED                       = 1,
            /// <summary>中断処理</summary>
            CANCEL                       = 2,

            /// <summary>引数エラー</summary>
            PARAMETER_ERR                = 10,
            /// <summary>ファイルが見つからない</summary>
            FILE_NOT_FOUND_ERR           = 16,
            /// <summary>バックアップファイル対象外</summary>
            CFG_EXCLUDED_ERR             = 17,
            /// <summary>Cfgファイルのデータ不正</summary>
            CFG_DATA_ERR                 = 18,
            /// <summary>内部処理エラー</summary>
            INTERNAL_PROCESS_ERR         = 20
        }

        /// <summary>
        /// Created eagerly once; the explicit static constructor below keeps the type from being
        /// marked beforefieldinit, so this initializer runs on the first access to the class rather
        /// than at an earlier point the runtime chooses.
        /// </summary>
        private static BackupRestoreManager mInstance = new BackupRestoreManager();

        /// <summary>
        /// Empty on purpose: its presence alone controls when the static field above is
        /// initialized.
        /// </summary>
        static BackupRestoreManager() { }

        /// <summary>
        /// Private, so Instance is the only way to reach the object and no second manager with its
        /// own FileName properties can exist.
        /// </summary>
        private BackupRestoreManager() { }

        /// <summary>
        /// Returns the one object created by the static field; there is no lazy creation or locking
        /// here.
        /// </summary>
        public static BackupRestoreManager Instance{ get { return mInstance; } }

        /// <summary>
        /// Full path of the settings file last written by BackupCfgSetting or read by
        /// RestoreCfgSetting.
        /// </summary>
        public string FileNameSetting { get; private set; }

        /// <summary>
        /// Last path used by the folder and device methods. Folder methods store it with a trailing
        /// backslash, device methods store the file path itself. Nested calls overwrite it, so
        /// after RestoreCfgIolLinker it holds the last device file loaded, and the AS-link master
        /// methods reset it to their own folder when they finish.
        /// </summary>
        public string FileNameUnder { get; private set; }

        /// <summary>
        /// Path of the template file last read by RestoreCfgTemplateIoInfo or
        /// RestoreCfgTemplateInfo, set before the file is even loaded, so it is updated even when
        /// loading fails.
        /// </summary>
        public string FileNameTemplate { get; private set; }

        /// <summary>
        /// Writes one cfg file covering every linker under every master node of the tree, taking
        /// all values from the DataManager cache rather than from the units. rootNode's children
        /// are masters and their children are linkers. Returns SUCCESS, CANCEL when the user
        /// declines to save an empty tree, or FAILED when writing the file throws a caught
        /// exception.
        /// </summary>
        public int BackupCfgSetting(String saveFileName, UInt16 cpuSeries, UInt16 multiCpuTargetModel, UInt16 connectMethod, string ipAddress, AdvancedDataGridView.TreeGridNode rootNode)
        {
            //データ保存

            this.FileNameSetting = saveFileName;

            // A fresh save object per call; only the sections whose *_state flag is set below are
            // meant to carry data.
            CfgSaveFile cfgSave = new CfgSaveFile();
            // With no master nodes there is nothing to save, so the user must confirm. Choosing OK
            // continues with an object whose sections were never created, and the loops below do
            // not run.
            if (rootNode.Nodes.Count == 0)
            {
                // A modal dialog; anything other than OK, including closing it, counts as a
                // refusal.
                ParamRWMsgDlg msgdlg = new ParamRWMsgDlg();
                msgdlg.titleText = Resource.IDS_TITLE_FILE_SAVE_MESSAGE;
                msgdlg.messageText = Resource.IDS_MFG_FILE_DATA_NONE;
                if (System.Windows.Forms.DialogResult.OK != msgdlg.ShowDialog())
                {
                    return (int)EnumResult.CANCEL;
                }
            }
            //AS設定
            if(rootNode.Nodes.Count != 0)
            {
                // Sections are created only when there is at least one master, and their *_state
                // flags are set to true so the restore side, which tests these flags, sees the
                // sections as present.
                cfgSave.iolLinker = new List<IolLinkerNode>();
                cfgSave.setting1 = new Dictionary<string, LinkerSetting1Node>();
                cfgSave.setting2 = new Dictionary<string, LinkerSetting2Node>();
                cfgSave.iolLinker_state = true;
                cfgSave.setting1_state = true;
                cfgSave.setting2_state = true;
                cfgSave.deviceSetting = new Dictionary<string, DeviceSettingNode>();
                cfgSave.deviceSetting_state = true;

                // The AS-link master section comes from the connection parameters passed in, not
                // from the tree; SearchCfgCpuSeries reads them back from a file saved here.
                SetCfgFileAslinkMaster(cfgSave, cpuSeries, multiCpuTargetModel, connectMethod, ipAddress);
            }

            //IoLinkユニットコンフィグ設定
            foreach (AdvancedDataGridView.TreeGridNode masterNode in rootNode.Nodes)
            {
                // Each second-level node is one linker; cell 4 holds the start IO number as text
                // and cell 5 the unit ID as a decimal string.
                foreach (AdvancedDataGridView.TreeGridNode iolLinkerNode in masterNode.Nodes)
                {
                    // The start IO number is kept as text throughout and is the first key for
                    // every DataManager lookup and for the settings dictionaries.
                    string startIoNumber = iolLinkerNode.Cells[4].Value.ToString();
                    // UInt16.Parse runs outside any try, so a cell that is not a decimal number
                    // from 0 to 65535 throws out of this method.
                    UInt16 unitID = UInt16.Parse(iolLinkerNode.Cells[5].Value.ToString());

                    // ILのモデル、バージョン読込
                    IolLinkerNode iolLinker = new IolLinkerNode();
                    iolLinker.StartIoNumber = startIoNumber;
                    // Stored as four upper-case hex digits; for example unit ID 10 becomes "000A",
                    // and RestoreCfgSetting parses it back with base 16.
                    iolLinker.unit_id = unitID.ToString("X4");
                    // Model and version come from the cached linker info; they are what
                    // RestoreCfgSetting later compares with the mounted unit before restoring
                    // anything.
                    IolLinkerInfo iol_linker_info = DataManager.SelectIolLinkerInfo(startIoNumber, unitID);
                    if (iol_linker_info != null)
                    {
                        // Also four hex digits, matching the X4 comparison done in
                        // RestoreCfgSetting and RestoreCfgIolLinker.
                        iolLinker.model = iol_linker_info.unitModel.ToString("X4");
                        iolLinker.version = iol_linker_info.version.ToString("X4");
                    }
                    else
                    {
                        // A linker missing from DataManager is still written, just without model
                        // and version, so the file keeps one entry per tree node.
                        UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] DataManager error: startIoNumber={0}, unitID={1}", startIoNumber, unitID);
                    }

                    // The entry is added before its settings are collected; the linker list and
                    // the settings dictionaries are filled independently.
                    cfgSave.iolLinker.Add(iolLinker);

                    //パラメータ設定
                    SetCfgFileSetting(cfgSave, startIoNumber, unitID);
                }
            }

            //CFGファイルの保存
            try
            {
                // Only XmlException, IOException and UnauthorizedAccessException are turned into
                // FAILED here; other exception types thrown by SaveFile leave this method
                // unhandled.
                cfgSave.SaveFile(saveFileName);
            }
            catch (XmlException xmlEx)
            {
                // The message is logged and FAILED returned; any part of the file already written
                // is left as SaveFile left it.
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", xmlEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (IOException ioEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", ioEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (UnauthorizedAccessException unauthorizedAccessEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", unauthorizedAccessEx.Message);
                return (int)EnumResult.FAILED;
            }

            // Reached after the file is written, including the empty-tree case the user confirmed.
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Backs up every linker under one master node into a per-master folder, one
        /// BackupCfgIolLinker call per linker. rootNode here is a master node, so its children are
        /// linkers. The loop stops at the first result other than SUCCESS and returns it; an empty
        /// node returns SUCCESS without creating anything.
        /// </summary>
        public int BackupCfgAslinkMaster(string saveFilePath, UInt16 cpuSeries, UInt16 multiCpuTargetModel, UInt16 connectMethod, string ipAddress, AdvancedDataGridView.TreeGridNode rootNode)
        {
            // Stays SUCCESS when the master has no linker children.
            int result = (int)EnumResult.SUCCESS;
            string saveFileFolderPath;
            // Declared outside the loop, so when a linker's start IO number matches no entry the
            // index found for the previous linker is reused, and 0 is used if none has matched
            // yet.
            UInt16 masterIndex = 0;
            // Linkers are processed in tree order; files already written for earlier linkers stay
            // on disk when a later one fails.
            foreach (AdvancedDataGridView.TreeGridNode iolLinkerNode in rootNode.Nodes)
            {
                string startIoNumber = iolLinkerNode.Cells[4].Value.ToString();
                UInt16 unitID = UInt16.Parse(iolLinkerNode.Cells[5].Value.ToString());

                // The index is the position in the shared masterInfoList whose start IO number
                // equals this linker's; the loop does not break, so with duplicate start IO
                // numbers the last matching position wins.
                for (int i = 0; i < mainForm.masterInfoList.Count; i++)
                {
                    if (startIoNumber == mainForm.masterInfoList[i].startIoNumber)
                    {
                        masterIndex = (UInt16)i;
                    }
                }

                // The resource string is a format with saveFilePath as {0} and the master index as
                // {1}; for example index 2 gives the folder for the third master in the list.
                saveFileFolderPath = string.Format(Resource.IDS_BACKUP_IOL_LINKER_PATH, saveFilePath, masterIndex);
                // CreateDirectory also creates any missing parent folders, so saveFilePath itself
                // need not exist yet.
                if (!Directory.Exists(saveFileFolderPath))
                {
                    Directory.CreateDirectory(saveFileFolderPath);
                }

                // The master folder, not saveFilePath, becomes the base path for the linker
                // backup, which adds its own linker subfolder inside it.
                result = BackupCfgIolLinker(saveFileFolderPath, cpuSeries, multiCpuTargetModel, connectMethod, ipAddress, iolLinkerNode);
                if (result != (int)EnumResult.SUCCESS)
                {
                    // Stops at the first linker whose backup is not SUCCESS; that result is what
                    // the caller sees.
                    break;
                }
            }
            // Set after the loop because each BackupCfgIolLinker call overwrote FileNameUnder with
            // its own folder.
            FileNameUnder = saveFilePath + @"\"; 

            return result;
        }

        /// <summary>
        /// Writes one linker file, then one device file per channel child node, under a folder
        /// named from the linker index. The linker file comes from a live read of the unit through
        /// SaveCfgFileIolLinker, and each device file from SaveCfgFileIolDevice. A failed linker
        /// save returns before any device file is written.
        /// </summary>
        public int BackupCfgIolLinker(string saveFilePath, UInt16 cpuSeries, UInt16 multiCpuTargetModel, UInt16 connectMethod, string ipAddress, AdvancedDataGridView.TreeGridNode rootNode)
        {
            int result = (int)EnumResult.SUCCESS;
            // Points at the folder given by the caller, not at the linker subfolder created below.
            this.FileNameUnder = saveFilePath + @"\"; 

            string iolLinkersaveFileName;
            string iolDevicesaveFileName;
            UInt16 CHNo;

            // Cells 4, 5, 7 and 8 hold start IO number, unit ID, master index and linker index;
            // the two index cells are only starting values here.
            string startIoNumber = rootNode.Cells[4].Value.ToString();
            UInt16 unitID = UInt16.Parse(rootNode.Cells[5].Value.ToString());
            // Replaced below by the masterInfoList position whose start IO number matches; the
            // cell value survives only when nothing matches.
            UInt16 masterIndex = UInt16.Parse(rootNode.Cells[7].Value.ToString());

            // Parsed even though the search below may overwrite it; Parse still throws if this
            // cell is not numeric.
            UInt16 linkerIndex = UInt16.Parse(rootNode.Cells[8].Value.ToString());

            // linkerIndex from the cell is replaced by the position of the last IO-link entry whose
            // first parameter equals the unit ID, and that position is used in the folder name.
            for (int i = 0; i < mainForm.masterInfoList.Count; i++)
            {
                // The search covers the IO-link entries of every master, not only this linker's,
                // and compares against the unit-ID slot of each entry's parameter array.
                for (int linker = 0; linker < mainForm.masterInfoList[i].iollList.Count; linker++)
                {
                    if (unitID == mainForm.masterInfoList[i].iollList[linker].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID])
                    {
                        linkerIndex = (UInt16)linker;
                    }
                }
            }

            // Same rule as in BackupCfgAslinkMaster: last matching position wins, otherwise the
            // cell value is kept.
            for (int i = 0; i < mainForm.masterInfoList.Count; i++)
            {
                if (startIoNumber == mainForm.masterInfoList[i].startIoNumber)
                {
                    masterIndex = (UInt16)i;
                }
            }

            // The linker folder is formatted from saveFilePath as {0} and the resolved linker
            // index as {1}.
            string iolLinkerFolderPath = string.Format(Resource.IDS_BACKUP_IOL_LINKER_FOLDERPATH, saveFilePath, linkerIndex);
            if (!Directory.Exists(iolLinkerFolderPath))
            {
                Directory.CreateDirectory(iolLinkerFolderPath);
            }

            // The file name carries both resolved indexes, so the master index and linker index
            // appear in the name as well as in the folder.
            iolLinkersaveFileName = string.Format(Resource.IDS_BACKUP_IOL_LINKER_FILEPATH, iolLinkerFolderPath, masterIndex, linkerIndex);
            // Reads the linker's configuration from the unit and writes it with the AS-link master
            // section; a non-SUCCESS result returns before any device is touched.
            result = SaveCfgFileIolLinker(iolLinkersaveFileName, cpuSeries, multiCpuTargetModel, connectMethod, ipAddress, startIoNumber, unitID);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // Each child is one channel device; its cells are read again, so the variables shared
            // with the linker above are overwritten here.
            foreach (AdvancedDataGridView.TreeGridNode unitDataNode in rootNode.Nodes)
            {
                startIoNumber = unitDataNode.Cells[4].Value.ToString();
                unitID = UInt16.Parse(unitDataNode.Cells[5].Value.ToString());
                // Cell 6 is the channel number; it names the CH subfolder and is passed to the
                // device read.
                CHNo = UInt16.Parse(unitDataNode.Cells[6].Value.ToString());
                // These index cells are used as they stand, without the masterInfoList search done
                // for the linker, so a device file name uses the indexes stored in its own node.
                masterIndex = UInt16.Parse(unitDataNode.Cells[7].Value.ToString());
                linkerIndex = UInt16.Parse(unitDataNode.Cells[8].Value.ToString());

                // For example CHNo 1 under a linker folder gives that folder plus "\CH1".
                string iolDeviceFolderPath = string.Format(@"{0}\CH{1}", iolLinkerFolderPath, CHNo);
                if (!Directory.Exists(iolDeviceFolderPath))
                {
                    Directory.CreateDirectory(iolDeviceFolderPath);
                }
                // The device file name is formatted from the channel folder, master index, linker
                // index and channel number as {0} to {3}.
                iolDevicesaveFileName = string.Format(Resource.IDS_BACKUP_IOL_DEVICE_FILEPATH, iolDeviceFolderPath, masterIndex, linkerIndex, CHNo);
                // Reads the device configuration from the unit and writes it; the loop ends at the
                // first non-SUCCESS result.
                result = SaveCfgFileIolDevice(iolDevicesaveFileName, startIoNumber, unitID, CHNo);
                if (result != (int)EnumResult.SUCCESS)
                {
                    break;
                }
            }

            // SUCCESS when the linker file and every device file were written, or when there are
            // no channel children.
            return result;
        }

        /// <summary>
        /// Backs up one device: the three cells of the node select the unit and channel, and
        /// saveFileName is the full path of the file to write.
        /// </summary>
        public int BackupCfgIolDevice(String saveFileName, AdvancedDataGridView.TreeGridNode rootNode)
        {
            // Here FileNameUnder is the file path itself, without a trailing backslash, unlike the
            // folder methods.
            this.FileNameUnder = saveFileName;

            string startIoNumber = rootNode.Cells[4].Value.ToString();
            UInt16 unitID = UInt16.Parse(rootNode.Cells[5].Value.ToString());
            UInt16 devCh = UInt16.Parse(rootNode.Cells[6].Value.ToString());

            // Returns whatever SaveCfgFileIolDevice returns, including the read result from the
            // unit when that is not SUCCESS.
            return SaveCfgFileIolDevice(saveFileName, startIoNumber, unitID, devCh);
        }

        /// <summary>
        /// Recovers the connection parameters from a file's AS-link master section by searching
        /// index values whose ini codes, formatted as in SetCfgFileAslinkMaster, equal the stored
        /// strings. It is the reverse of SetCfgFileAslinkMaster. Returns SUCCESS even when no index
        /// matches; in that case the affected outputs stay 0.
        /// </summary>
        public int SearchCfgCpuSeries(String loadFileName, out UInt16 cpuSeries, out UInt16 multiCpuTargetModel, out UInt16 connectMethod, out string ipAddress)
        {
            // Outputs are cleared first, so every early return below leaves 0 and null in them.
            cpuSeries = 0;
            multiCpuTargetModel = 0;
            connectMethod = 0;
            ipAddress = null;

            //CFGファイルの読込
            CfgLoadFile cfgLoad = new CfgLoadFile();
            // A load failure is passed through unchanged as the result.
            int result = cfgLoad.LoadFile(loadFileName);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // AS設定
            if (!cfgLoad.aslinkMaster_state)
            {
                // A file without the AS-link master section is not a file this method can read
                // connection data from.
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }
            // CPU type, unit type and packet type must all be present; ProtocolType,
            // MultiCpuTargetModel and HostAddress are optional.
            if (String.IsNullOrWhiteSpace(cfgLoad.aslinkMaster.CpuType) || String.IsNullOrWhiteSpace(cfgLoad.aslinkMaster.UnitType) 
                || String.IsNullOrWhiteSpace(cfgLoad.aslinkMaster.PacketType))
            {
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            // CPUシリーズ
            cpuSeries = 0;
            // Scans indexes 1 to 255 and takes the first whose CPU type, as four hex digits, and
            // packet type, as two, both equal the file's strings; if none matches cpuSeries stays
            // 0.
            for (int index = 1; 256 > index; index++)
            {
                // CPUタイプ
                UInt16 data = IniCpuSeries.Instance.GetCpuType((UInt16)index);
                // The comparison is on exact strings, so case and digit count must match the X4
                // output that SetCfgFileAslinkMaster wrote.
                if (cfgLoad.aslinkMaster.CpuType != data.ToString("X4"))
                {
                    continue;
                }
                // パケットタイプ
                data = IniCpuSeries.Instance.GetPacketType((UInt16)index);
                if (cfgLoad.aslinkMaster.PacketType != data.ToString("X2"))
                {
                    continue;
                }
                // The first index matching both codes wins; later indexes with the same codes are
                // never tried.
                cpuSeries = (UInt16)index;
                break;
            }

            // マルチCPU対応ターゲットモデル設定機能使用
            if(!String.IsNullOrWhiteSpace(cfgLoad.aslinkMaster.MultiCpuTargetModel))
            {
                // This branch runs only when the file stored a target model, which
                // SetCfgFileAslinkMaster does only for a nonzero model.
                multiCpuTargetModel = 0;
                // The series found above is moved to the next index before the IO numbers are
                // looked up; for example a match at index 4 yields cpuSeries 5 both for the
                // lookups and for the returned value.
                cpuSeries = (UInt16)(cpuSeries + 1);
                // multiCpuTargetModel is set only when some index from 1 to 255 gives the same IO
                // number as the file's model does; otherwise it stays 0.
                for (int index = 1; 256 > index; index++)
                {
                    // IO番号
                    UInt16 target_ionumber = IniCpuSeries.Instance.GetIONumber(cpuSeries, (UInt16)index);
                    // The model is stored in decimal by SetCfgFileAslinkMaster, so it is parsed in
                    // decimal here; Parse is outside any try and throws on other text.
                    UInt16 chonfig_ionumber = IniCpuSeries.Instance.GetIONumber(cpuSeries, UInt16.Parse(cfgLoad.aslinkMaster.MultiCpuTargetModel));

                    if (chonfig_ionumber == target_ionumber)
                    {
                        // The returned model is the file's own value, not the matching index.
                        multiCpuTargetModel = UInt16.Parse(cfgLoad.aslinkMaster.MultiCpuTargetModel);
                        break;
                    }
                }
            }

            // 接続方式
            connectMethod = 0;
            // The connection method is the first index from 1 to 255 whose unit type matches for
            // connection number 1 or 2 and, when the file has one, whose protocol type also
            // matches.
            for (int index = 1; 256 > index; index++)
            {
                UInt16 data;
                // パケットはSPやIGの影響を受ける
                int connectNo;
                // Tries connection numbers 1 and 2 only; when neither matches, the loop ends with
                // connectNo equal to 3.
                for (connectNo = 1; 3 > connectNo; connectNo++)
                {
                    // ユニット形式
                    data = IniCpuSeries.Instance.GetUnitType((UInt16)index, (UInt16)connectNo);
                    // Unit type is compared as four upper-case hex digits, the format
                    // SetCfgFileAslinkMaster writes.
                    if (cfgLoad.aslinkMaster.UnitType != data.ToString("X4"))
                    {
                        continue;
                    }
                    break;
                }
                // No unit type of this index matches the file's.
                if (3 == connectNo)
                {
                    // Moves on to the next index without checking the protocol type.
                    continue;
                }
                
                // プロトコルタイプ
                if (!String.IsNullOrWhiteSpace(cfgLoad.aslinkMaster.ProtocolType))
                {
                    // The protocol type is checked only when the file has one, because
                    // SetCfgFileAslinkMaster omits it when the ini value is 0.
                    data = IniCpuSeries.Instance.GetProtocolType((UInt16)index);
                    if (cfgLoad.aslinkMaster.ProtocolType != data.ToString("X2"))
                    {
                        continue;
                    }
                }
                // The index itself becomes the connection method; which of the two connection
                // numbers matched is not returned.
                connectMethod = (UInt16)index;
                break;
            }

            // The stored host address is returned as it is, without any format check.
            ipAddress = cfgLoad.aslinkMaster.HostAddress;

            // SUCCESS does not mean a CPU series or connection method was found; callers must
            // check for 0.
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Restores the settings of every linker in a settings file into DataManager only; nothing
        /// is written to the units here. Each linker entry is matched against the mounted unit by
        /// start IO number and unit ID, then by model and version. Sections that cannot be restored
        /// are collected in three flags and a channel mask and reported together as one code at the
        /// end. Hard errors such as bad hex return at once, leaving earlier units already stored.
        /// </summary>
        public int RestoreCfgSetting(String loadFileName)
        {
            // Reused for each RestoreCfgSetting1, RestoreCfgSetting2 and RestoreCfgDeviceSetting
            // call; the final value returned is built from the flags, not from this variable.
            int result = (int)EnumResult.SUCCESS;

            // Set before loading, so it changes even when the file cannot be read.
            FileNameSetting = loadFileName;

            // The flags start true and are only ever cleared, so one unit that cannot restore a
            // section marks that section as failed for the whole file.
            bool isLinkerSetting1NodeSuccess = true;
            bool isLinkerSetting2NodeSuccess = true;
            bool isDeviceSettingNodeSuccess = true;

            int odFailedChBits = 0;     // 復旧できないODIのCH (bit0:CH0, bit1:CH1)
            int odMissingChBits = 0;    // ファイルにODIのないCH (bit0:CH0, bit1:CH1)
            //CFGファイルの読込
            CfgLoadFile cfgLoad = new CfgLoadFile();
            // A load failure is returned unchanged before any flag or DataManager entry is
            // touched.
            result = cfgLoad.LoadFile(loadFileName);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // IoLinkユニットコンフィグ
            if (!cfgLoad.iolLinker_state)
            {
                // A file without linker entries has nothing to match settings against.
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            // その他設定
            if (!cfgLoad.setting1_state && !cfgLoad.setting2_state && !cfgLoad.deviceSetting_state)
            {
                // At least one of the three settings sections must be present; a linker-only
                // backup file is rejected here.
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }
            
            // Units are handled in file order; each one either restores its sections or marks them
            // as failed.
            foreach (IolLinkerNode iolLinker in cfgLoad.iolLinker)
            {
                // Entries without a start IO number or unit ID are skipped without affecting any
                // flag.
                if (String.IsNullOrWhiteSpace(iolLinker.StartIoNumber) || String.IsNullOrWhiteSpace(iolLinker.unit_id))
                {
                    continue;
                }

                int unitID;
                try
                {
                    // The unit ID was saved as hex, so it is parsed with base 16; for example
                    // "000A" gives 10.
                    unitID = Convert.ToInt32(iolLinker.unit_id, 16);
                }
                catch (Exception ex)
                {
                    UtilityLogOut.Instance.errorLogOut("[RestoreCfgSetting] unit_id error, System.UnauthorizedAccessException:{0}", ex.Message);
                    // Any parse failure ends the whole restore, even though earlier units may
                    // already have been stored in DataManager.
                    return (int)EnumResult.CFG_DATA_ERR;
                }

                // ユニットコンフィグ情報
                IolLinkerInfo IL_Info = DataManager.SelectIolLinkerInfo(iolLinker.StartIoNumber, unitID);
                // No mounted unit with this start IO number and unit ID; nothing is restored for
                // it, and each section the file holds for it marks that section as failed.
                if (IL_Info == null)
                {
                    // ファイルに格納されているユニットIDがマウントされていない
                    try
                    {
                        // Null checks are needed because a section whose state flag is false may
                        // not have been created by the loader.
                        if(cfgLoad.setting1 != null)
                        {
                            if(cfgLoad.setting1.ContainsKey(iolLinker.StartIoNumber)
                                && cfgLoad.setting1[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id)
                                && cfgLoad.setting1[iolLinker.StartIoNumber][iolLinker.unit_id] != null)
                            {
                                // Only a present, non-null entry for this unit counts as lost
                                // data; a unit with no setting1 entry leaves the flag alone.
                                isLinkerSetting1NodeSuccess = false;
                            }
                        }
                        if(cfgLoad.setting2 != null)
                        {
                            if(cfgLoad.setting2.ContainsKey(iolLinker.StartIoNumber)
                                && cfgLoad.setting2[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id)
                                && cfgLoad.setting2[iolLinker.StartIoNumber][iolLinker.unit_id] != null)
                            {
                                // Same rule for setting2: only an entry that exists for this unit
                                // marks the section as failed.
                                isLinkerSetting2NodeSuccess = false;
                            }
                        }
                        if(cfgLoad.deviceSetting != null)
                        {
                            if(cfgLoad.deviceSetting.ContainsKey(iolLinker.StartIoNumber)
                                && cfgLoad.deviceSetting[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id))
                            {
                                // CH0 ON_ch0Request/ON_ch0ResponseにデータがあればCH0にODI処理実行
                                if(cfgLoad.deviceSetting[iolLinker.StartIoNumber][iolLinker.unit_id].odInfo[0] != null)
                                {
                                    // On-request data for channel 0 ors in 1 and for channel 1
                                    // ors in 2, so odFailedChBits ends at 1, 2 or 3 to tell which
                                    // channels were affected, across all units.
                                    odFailedChBits = odFailedChBits | 1;
                                    // A device entry with no on-request data on either channel
                                    // does not clear the device flag.
                                    isDeviceSettingNodeSuccess = false;
                                }

                                // CH1 ON_ch1Request/ON_ch1ResponseにデータがあればCH1にODI処理実行
                                if (cfgLoad.deviceSetting[iolLinker.StartIoNumber][iolLinker.unit_id].odInfo[1] != null)
                                {
                                    odFailedChBits = odFailedChBits | 2;
                                    isDeviceSettingNodeSuccess = false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        UtilityLogOut.Instance.errorLogOut("[RestoreCfgSetting] unit_id error, System.UnauthorizedAccessException:{0}", ex.Message);
                        return (int)EnumResult.CFG_DATA_ERR;
                    }
                }
                else
                {
                    // The unit is mounted but the file's model or version, compared as four hex
                    // digits, differs from it; the same failure marking as for a missing unit
                    // follows and nothing is restored.
                    if (iolLinker.model != IL_Info.unitModel.ToString("X4") || iolLinker.version != IL_Info.version.ToString("X4"))
                    {
                        // ファイルに格納されているユニットIDと一致したユニットIDは見つかったが、モデル名、バージョンが異なるので復旧しない
                        try
                        {
                            // Same marking as in the missing-unit branch above, so a mismatch is
                            // reported with the same codes as an absent unit.
                            if (cfgLoad.setting1 != null)
                            {
                                if (cfgLoad.setting1.ContainsKey(iolLinker.StartIoNumber)
                                    && cfgLoad.setting1[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id)
                                    && cfgLoad.setting1[iolLinker.StartIoNumber][iolLinker.unit_id] != null)
                                {
                                    isLinkerSetting1NodeSuccess = false;
                                }
                            }
                            if (cfgLoad.setting2 != null)
                            {
                                if (cfgLoad.setting2.ContainsKey(iolLinker.StartIoNumber)
                                    && cfgLoad.setting2[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id)
                                    && cfgLoad.setting2[iolLinker.StartIoNumber][iolLinker.unit_id] != null)
                                {
                                    isLinkerSetting2NodeSuccess = false;
                                }
                            }
                            if (cfgLoad.deviceSetting != null)
                            {
                                if (cfgLoad.deviceSetting.ContainsKey(iolLinker.StartIoNumber)
                                    && cfgLoad.deviceSetting[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id))
                                {
                                    // CH0 ON_ch0Request/ON_ch0ResponseにデータがあればCH0にODI処理実行
                                    if (cfgLoad.deviceSetting[iolLinker.StartIoNumber][iolLinker.unit_id].odInfo[0] != null)
                                    {
                                        // Each channel with on-request data in the file is added
                                        // to the mask, so data on both channels gives 3.
                                        odFailedChBits = odFailedChBits | 1;
                                        isDeviceSettingNodeSuccess = false;
                                    }

                                    // CH1 ON_ch1Request/ON_ch1ResponseにデータがあればCH1にODI処理実行
                                    if (cfgLoad.deviceSetting[iolLinker.StartIoNumber][iolLinker.unit_id].odInfo[1] != null)
                                    {
                                        odFailedChBits = odFailedChBits | 2;
                                        isDeviceSettingNodeSuccess = false;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            UtilityLogOut.Instance.errorLogOut("[RestoreCfgSetting] unit_id error, System.UnauthorizedAccessException:{0}", ex.Message);
                            return (int)EnumResult.CFG_DATA_ERR;
                        }
                    }
                    else
                    {
                        // その他設定1
                        if (cfgLoad.setting1_state)
                        {
                            // The unit matches, so setting1 is restored when the file has that
                            // section; an absent entry for this unit counts as a failure, not as
                            // nothing to do.
                            if (cfgLoad.setting1.ContainsKey(iolLinker.StartIoNumber))
                            {
                                if (cfgLoad.setting1[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id))
                                {
                                    // Parses the node and stores it in DataManager marked Restore;
                                    // a parse error returns CFG_DATA_ERR at once and ends the
                                    // whole restore.
                                    result = RestoreCfgSetting1(cfgLoad.setting1[iolLinker.StartIoNumber][iolLinker.unit_id]);
                                    if (result != (int)EnumResult.SUCCESS)
                                    {
                                        return result;
                                    }
                                }
                                else
                                {
                                    // The section exists but has nothing for this unit ID, so the
                                    // section is reported as failed.
                                    isLinkerSetting1NodeSuccess = false;
                                }
                            }
                            else
                            {
                                isLinkerSetting1NodeSuccess = false;
                            }
                        }

                        // その他設定2
                        if (cfgLoad.setting2_state)
                        {
                            // Same handling for setting2: restore when present, mark failed when
                            // the section has nothing for this unit.
                            if (cfgLoad.setting2.ContainsKey(iolLinker.StartIoNumber))
                            {
                                if (cfgLoad.setting2[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id))
                                {
                                    // Stores parsed values in DataManager marked Restore; a
                                    // non-SUCCESS result ends the whole restore.
                                    result = RestoreCfgSetting2(cfgLoad.setting2[iolLinker.StartIoNumber][iolLinker.unit_id]);
                                    if (result != (int)EnumResult.SUCCESS)
                                    {
                                        return result;
                                    }
                                }
                                else
                                {
                                    isLinkerSetting2NodeSuccess = false;
                                }
                            }
                            else
                            {
                                isLinkerSetting2NodeSuccess = false;
                            }
                        }

                        // デバイス設定
                        if (cfgLoad.deviceSetting_state)
                        {
                            // Device settings are restored only when the file has the section;
                            // otherwise the else branch sets the missing-channel mask instead.
                            if(cfgLoad.deviceSetting.ContainsKey(iolLinker.StartIoNumber))
                            {
                                if(cfgLoad.deviceSetting[iolLinker.StartIoNumber].ContainsKey(iolLinker.unit_id))
                                {
                                    // odMissingChBits is this unit's result; the channels with no
                                    // connected device join those gathered earlier in the loop.
                                    int deviceChConnectJudge;
                                    // deviceChConnectJudge sums one plus the channel number for
                                    // each channel with data but no connected device, so it is 1
                                    // for CH0, 2 for CH1 and 3 for both.
                                    result = RestoreCfgDeviceSetting(cfgLoad.deviceSetting[iolLinker.StartIoNumber][iolLinker.unit_id],out odMissingChBits,out deviceChConnectJudge);
                                    // OR-ing keeps channels from earlier units, so a CH0 failure
                                    // in one unit and a CH1 failure in another give 3.
                                    odFailedChBits = odFailedChBits | deviceChConnectJudge;
                                    // RET_UNDF is a partial failure: the data was still stored,
                                    // but a channel had no device, so only the device flag is
                                    // cleared and the loop goes on.
                                    if(result == (int)RET_VALUE.RET_UNDF)
                                    {
                                        // Any other non-SUCCESS value, in practice CFG_DATA_ERR,
                                        // ends the restore below.
                                        isDeviceSettingNodeSuccess = false;
                                    }
                                    else if (result != (int)EnumResult.SUCCESS)
                                    {
                                        return result;
                                    }
                                }
                                else
                                {
                                    // The file has no device settings for this unit: neither
                                    // channel is restored.
                                    isDeviceSettingNodeSuccess = false;
                                    // Both channels are counted because the file cannot restore
                                    // either of them.
                                    odFailedChBits = odFailedChBits | 3;
                                }
                            }
                            else
                            {
                                // The device section has no entry for this start IO number at all,
                                // so both channels are marked as failed.
                                isDeviceSettingNodeSuccess = false;
                                odFailedChBits = odFailedChBits | 3;
                            }
                        }
                        else
                        {
                            // When the file has no device-setting section, odMissingChBits is forced
                            // to 3, which is returned as 515 if everything else succeeded.
                            odMissingChBits = 3;
                        }
                    }
                }
            }
            // Failure codes from 257 to 271 encode which sections could not be restored and, for
            // device settings, which channels were affected (odFailedChBits 1, 2 or 3).
            if(!isLinkerSetting1NodeSuccess || !isLinkerSetting2NodeSuccess || !isDeviceSettingNodeSuccess)
            {
                // Combinations are tested from the widest down: all three sections, then setting2
                // with device, setting1 with device, setting1 with setting2, device alone,
                // setting2 alone and setting1 alone. For example, setting2 and device failing with
                // mask 2 returns the setting2-device-CH1 code.
                if(!isLinkerSetting1NodeSuccess && !isLinkerSetting2NodeSuccess && !isDeviceSettingNodeSuccess)
                {
                    if(odFailedChBits == 1)
                        return result = (int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH0_ERR;
                    else if (odFailedChBits == 2)
                        return result = (int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH1_ERR;
                    else if (odFailedChBits == 3)
                        return result = (int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH0_CH1_ERR;
                }
                else if(!isLinkerSetting2NodeSuccess && !isDeviceSettingNodeSuccess)
                {
                    // Setting1 succeeded here, since the all-three case was handled above.
                    if (odFailedChBits == 1)
                        return result = (int)ERR_RET.RET_LINKERSETTING2_DEVICESETTING_CH0_ERR;
                    else if (odFailedChBits == 2)
                        return result = (int)ERR_RET.RET_LINKERSETTING2_DEVICESETTING_CH1_ERR;
                    else if (odFailedChBits == 3)
                        return result = (int)ERR_RET.RET_LINKERSETTING2_DEVICESETTING_CH0_CH1_ERR;
                }
                else if(!isLinkerSetting1NodeSuccess && !isDeviceSettingNodeSuccess)
                {
                    // Setting2 succeeded in this branch, so only setting1 and the device channels
                    // are reported.
                    if (odFailedChBits == 1)
                        return result = (int)ERR_RET.RET_LINKERSETTING1_DEVICESETTING_CH0_ERR;
                    else if (odFailedChBits == 2)
                        return result = (int)ERR_RET.RET_LINKERSETTING1_DEVICESETTING_CH1_ERR;
                    else if (odFailedChBits == 3)
                        return result = (int)ERR_RET.RET_LINKERSETTING1_DEVICESETTING_CH0_CH1_ERR;
                }
                else
                {
                    // No combination with the device section is left at this point, so this branch
                    // sees either both linker settings failed or exactly one section.
                    if(!isLinkerSetting1NodeSuccess && !isLinkerSetting2NodeSuccess)
                    {
                        return result = (int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_ERR;
                    }
                    else if(!isDeviceSettingNodeSuccess)
                    {
                        // The device section failed alone; the code depends only on the
                        // accumulated channel mask.
                        if(odFailedChBits == 1)
                            return result = (int)ERR_RET.RET_DEVICESETTING_CH0_ERR;
                        else if (odFailedChBits == 2)
                            return result = (int)ERR_RET.RET_DEVICESETTING_CH1_ERR;
                        else if (odFailedChBits == 3)
                            return result = (int)ERR_RET.RET_DEVICESETTING_CH0_CH1_ERR;                            
                    }
                    else
                    {
                        // Exactly one linker setting section failed; setting2 is tested first.
                        if(!isLinkerSetting2NodeSuccess)
                        {
                            return result = (int)ERR_RET.RET_LINKERSETTING2_ERR;
                        }
                        else if(!isLinkerSetting1NodeSuccess)
                        {
                            return result = (int)ERR_RET.RET_LINKERSETTING1_ERR;
                        }
                    }
                }
            }
            // When every section succeeded, a nonzero odMissingChBits is reported as 512 plus the
            // count. For example, 512 + 3 gives 515.
            if (odMissingChBits != 0)
            {
                // Reached only when all three flags are still true, since any false flag returned
                // above.
                if (isLinkerSetting1NodeSuccess)
                {
                    if (isLinkerSetting2NodeSuccess)
                    {
                        if (isDeviceSettingNodeSuccess)
                        {
                            // The missing-channel mask comes from the last unit whose device
                            // settings were restored, or 3 when the file has no device section: 1
                            // for CH0, 2 for CH1, 3 for both. For example, only CH1 lacking data
                            // gives 514.
                            return result = 512 + odMissingChBits;
                        }
                    }
                }
            }
            // Full success: every section restored and no channel without data in the file.
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Restores every linker under one master node from its linker folder. rootNode is the
        /// master node, and each child linker's folder is formatted from the load path and the
        /// linker index in cell 8. The loop stops at the first non-SUCCESS result, including CANCEL
        /// from a file choice.
        /// </summary>
        public int RestoreCfgAslinkMaster(String loadFilePath, AdvancedDataGridView.TreeGridNode rootNode)
        {
            int result = (int)EnumResult.SUCCESS;
            string iolLinkerFolderPath;
            UInt16 linkerIndex;

            foreach (AdvancedDataGridView.TreeGridNode iolLinkerNode in rootNode.Nodes)
            {
                string startIoNumber = iolLinkerNode.Cells[4].Value.ToString();
                UInt16 unitID = UInt16.Parse(iolLinkerNode.Cells[5].Value.ToString());
                // Unlike backup, the index cell is used as it stands, with no masterInfoList
                // search.
                linkerIndex = UInt16.Parse(iolLinkerNode.Cells[8].Value.ToString());

                // The resource format takes loadFilePath as {0} and the linker index as {1} and
                // yields the folder RestoreCfgIolLinker searches.
                iolLinkerFolderPath = string.Format(Resource.IDS_RESTORE_IOL_LINKER_FILEPATH, loadFilePath, linkerIndex);
                // The linker node is passed on so its channel children select the device folders
                // to restore.
                result = RestoreCfgIolLinker(iolLinkerFolderPath, iolLinkerNode);
                if (result != (int)EnumResult.SUCCESS)
                {
                    break;
                }
            }
            // Set after the loop because the linker and device restores overwrote FileNameUnder.
            FileNameUnder = loadFilePath + @"\"; 

            return result;
        }

        /// <summary>
        /// Restores one linker and its devices from a folder laid out by BackupCfgIolLinker. It
        /// picks the linker cfg file and checks it holds only linker entries. It then chooses the
        /// file entry matching the mounted unit's model and version and reads the unit's
        /// use-channel setting. Device files of the allowed channels are written first, then the
        /// linker data, then the settings are reread into DataManager.
        /// </summary>
        public int RestoreCfgIolLinker(String loadFilePath, AdvancedDataGridView.TreeGridNode rootNode)
        {
            int result = (int)EnumResult.SUCCESS;

            // Will be overwritten by each device file that LoadCfgFileIolDevice loads, so
            // afterwards it names the last device file.
            FileNameUnder = loadFilePath + @"\"; 
            //CFGファイルの読込
            string loadFileName = AnalyzeFolder(loadFilePath);
            // AnalyzeFolder returns null when the folder is missing, holds no cfg file or cannot
            // be listed.
            if(loadFileName == null)
            {
                return (int)EnumResult.FILE_NOT_FOUND_ERR;
            }
            else if ("" == loadFileName)
            {
                // An empty string means the user closed the file-choice dialog without choosing.
                return (int)EnumResult.CANCEL;
            }
            // The folder may contain any cfg file, so the checks below decide whether it is a
            // linker backup.
            CfgLoadFile cfgLoad = new CfgLoadFile();
            result = cfgLoad.LoadFile(loadFileName);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // IoLinkユニットコンフィグ
            if (!cfgLoad.iolLinker_state)
            {
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }
            // A linker backup carries no settings sections; a file that has any of them is a
            // settings file and is rejected.
            if (cfgLoad.setting1_state || cfgLoad.setting2_state || cfgLoad.deviceSetting_state)
            {
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            // The linker's own cells select the unit; the same variables are reassigned from each
            // channel node below.
            string startIoNumber = rootNode.Cells[4].Value.ToString();
            UInt16 unitID = UInt16.Parse(rootNode.Cells[5].Value.ToString());

            // The mounted unit's model and version are needed to choose which linker entry of the
            // file to write.
            IolLinkerInfo IL_Infocheck = DataManager.SelectIolLinkerInfo(startIoNumber, unitID);
            if(IL_Infocheck == null)
            {
                UtilityLogOut.Instance.errorLogOut("[RestoreCfgIolLinker] DataManager error: startIoNumber={0}, unitID={1}", startIoNumber, unitID);
                // An unknown unit stops the restore before any write to it.
                return (int)EnumResult.FAILED;
            }
            // Reassigned for every channel node in the loop below.
            string iolDeviceFolderPath = "";
            // Remains null when the file's linker list is empty, and is passed to the write like
            // that.
            IolLinkerNode same_iolLinker = null;
            // Chooses the first entry whose model and version both equal the mounted unit's as
            // four hex digits; when none does, the first entry in the file is used.
            foreach (IolLinkerNode iolLinker in cfgLoad.iolLinker)
            {
                // The first non-matching entry is remembered as a fallback, and later non-matching
                // entries do not replace it.
                if (iolLinker.model != IL_Infocheck.unitModel.ToString("X4") || iolLinker.version != IL_Infocheck.version.ToString("X4"))
                {
                    if(same_iolLinker == null)
                        same_iolLinker = iolLinker;
                }
                else
                {
                    // An exact match replaces any fallback and ends the search.
                    same_iolLinker = iolLinker;
                    break;
                }
            }


            // Receives every output of GetParameter2 except the use-channel setting; its value is
            // never read.
            UInt16 unusedValue = 0xFFFF;
            UInt16 useCHSetting;
            //対象のリンカを選択してから使用チャンネル設定を読む
            result = new IolLinkerSequence().SelectLinker(startIoNumber, unitID);
            // A failed selection returns before the parameter read, so the use-channel setting is
            // never taken from another unit.
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }
            // Only the fourth output, useCHSetting, is used from this call. All the other outputs
            // go into the throwaway unusedValue.
            result = ParameterAreaControl.Instance.GetParameter2(out unusedValue,out unusedValue ,out unusedValue ,out useCHSetting ,out unusedValue ,out unusedValue ,out unusedValue );
            // Without the use-channel setting the channel filter below cannot be applied, so the
            // restore stops here.
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }
            // Each channel child names a CH subfolder; a folder that is missing or holds no cfg
            // file is skipped, and the restore goes on with the next channel.
            foreach (AdvancedDataGridView.TreeGridNode unitDataNode in rootNode.Nodes)
            {
                startIoNumber = unitDataNode.Cells[4].Value.ToString();
                unitID = UInt16.Parse(unitDataNode.Cells[5].Value.ToString());
                // The channel number from cell 6 selects both the folder and the device written
                // to.
                UInt16 devCh = UInt16.Parse(unitDataNode.Cells[6].Value.ToString());
                // Same folder layout as BackupCfgIolLinker: the linker folder plus "\CH" and the
                // channel number.
                iolDeviceFolderPath = string.Format(@"{0}\CH{1}", loadFilePath, devCh);
                // A channel folder with several cfg files makes AnalyzeFolder ask the user which
                // one to load.
                loadFileName = AnalyzeFolder(iolDeviceFolderPath);
                if(loadFileName != null)
                {
                    // An empty string means the user cancelled the file choice. This ends the
                    // restore as CANCEL, before the unit write and the reload.
                    if(loadFileName == "")
                    {
                        // Devices already written for earlier channels stay written; the linker
                        // write and reload are skipped.
                        return (int)EnumResult.CANCEL;
                    }
                    else
                    {
                        // USECH_CH0_CH1 restores every channel. Any other value restores only the
                        // channel whose number plus one equals it, so USECH_CH0 (1) means channel 0.
                        if (useCHSetting == (UInt16)Common.SettingPage1Info.UseCHSetting.USECH_CH0_CH1 || useCHSetting == devCh + 1)
                        {
                            // Checks product name and serial against the cached device, asks the
                            // user, then writes to the unit; a refusal returns CANCEL and ends the
                            // restore.
                            result = LoadCfgFileIolDevice(loadFileName, startIoNumber, unitID, devCh);
                            if (result != (int)EnumResult.SUCCESS)
                            {
                                return result;
                            }
                        }
                    }    
                    
                }
            }

            // Uses the start IO number and unit ID from the last channel node processed, or the
            // linker's own when there are no channel nodes.
            result = SequencerManager.WriteIolLinkerRestore(startIoNumber, unitID, same_iolLinker);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // 最後に再度設定情報を読込み
            result = ReloadSetting(startIoNumber, unitID);
            // The reload result is the final result, so a successful write still reports failure
            // if rereading the settings fails.
            return result;
        }

        /// <summary>
        /// Restores one device from one file and then rereads the linker settings into DataManager;
        /// the node's cells 4 to 6 select unit and channel.
        /// </summary>
        public int RestoreCfgIolDevice(String loadFileName, AdvancedDataGridView.TreeGridNode rootNode)
        {
            int result = (int)EnumResult.SUCCESS;

            // Set to the file path itself, like the device backup.
            FileNameUnder = loadFileName;
            string startIoNumber = rootNode.Cells[4].Value.ToString();
            UInt16 unitID = UInt16.Parse(rootNode.Cells[5].Value.ToString());
            UInt16 devCh = UInt16.Parse(rootNode.Cells[6].Value.ToString());
            // Any refusal or mismatch in the product checks returns CANCEL before the unit is
            // written.
            result = LoadCfgFileIolDevice(loadFileName, startIoNumber, unitID, devCh);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // 最後に再度設定情報を読込み
            result = ReloadSetting(startIoNumber, unitID);
            // The reload runs only after a successful write; its result is returned.
            return result;
        }

        /// <summary>
        /// Reads the template IO section into a list of up to four distinct positions and two
        /// sensing ranges. Ranges not given stay -1, and a given range has both ends positive and
        /// sorted, or both 0. Any value outside 0 to 64 or text that is not hex gives CFG_DATA_ERR.
        /// </summary>
        public int RestoreCfgTemplateIoInfo(string loadFileName, out List<int> ioInfo, out int sens1Range1, out int sens1Range2, out int sens2Range1, out int sens2Range2)
        {
            // Outputs are set first so an early return leaves null and -1 in them.
            ioInfo = null;
            sens1Range1 = -1;
            sens1Range2 = -1;
            sens2Range1 = -1;
            sens2Range2 = -1;

            // Set before loading, so it records the path even when the file cannot be read.
            FileNameTemplate = loadFileName;

            //CFGファイルの読込
            CfgLoadFile cfgLoad = new CfgLoadFile();
            // A load failure is returned unchanged and the outputs keep their initial values.
            int result = cfgLoad.LoadFile(loadFileName);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // テンプレートIO情報
            if (!cfgLoad.templateIoInfo_state)
            {
                // A file without a template IO section yields CFG_DATA_ERR-free CFG_EXCLUDED_ERR,
                // with ioInfo still null.
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            try
            {
                // Created only after the section check, so callers see null for every failure
                // before this point.
                ioInfo = new List<int>();

                int check;
                // Collects positions in file order, at most four distinct nonzero values. For
                // example "05", "05", "00", "0A" gives 5 and 10, and entries after the fourth kept
                // value are not read at all.
                for (int index = 0; index < cfgLoad.templateIoInfo.position.Count; index++)
                {
                    // ファイルからIO情報を読込
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.position[index], 16);
                    // Positions must be from 0 to 64; a value outside that range makes the whole
                    // file invalid even when earlier ones were fine.
                    if (0 <= check && 64 >= check)
                    {
                        // 重複の場合は無視
                        if (check == 0 || ioInfo.Contains(check))
                        {
                            // Zero and repeated positions are skipped rather than rejected, unlike
                            // GetCfgTemplateIoInfo, which rejects repeats.
                            continue;
                        }

                        // IOリストに追加
                        ioInfo.Add(check);

                        // IOリストが満タンとなったらループ終了
                        if (4 > ioInfo.Count)
                        {
                            continue;
                        }
                        // A fourth value fills the list and stops the loop.
                        break;
                    }

                    // ファイル異常
                    return (int)EnumResult.CFG_DATA_ERR;
                }

                // 検出レベル１設定読込
                if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing1_start))
                {
                    // Hex text outside 0 to 64 is rejected; text that is not hex throws and is
                    // caught below as CFG_DATA_ERR.
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing1_start, 16);
                    if (0 <= check && 64 >= check)
                    {
                        sens1Range1 = check;
                    }
                    else
                    {
                        return (int)EnumResult.CFG_DATA_ERR;
                    }
                }
                if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing1_end))
                {
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing1_end, 16);
                    if (0 <= check && 64 >= check)
                    {
                        sens1Range2 = check;
                    }
                    else
                    {
                        return (int)EnumResult.CFG_DATA_ERR;
                    }
                }

                // 検出レベル１、正負チェック
                if (-1 != sens1Range1 || -1 != sens1Range2)
                {
                    // When either end is given, both must be positive and are then sorted, so 0x20
                    // and 0x08 become 8 and 32.
                    if (0 < sens1Range1 && 0 < sens1Range2)
                    {
                        check = Math.Max(sens1Range1, sens1Range2);
                        sens1Range1 = Math.Min(sens1Range1, sens1Range2);
                        sens1Range2 = check;
                    }
                    else
                    {
                        // Otherwise both must be 0; one end given and the other absent, for
                        // example 16 and -1, is rejected.
                        if (sens1Range1 != 0 || sens1Range2 != 0)
                        {
                            return (int)EnumResult.CFG_DATA_ERR;
                        }
                    }
                }

                // 検出レベル２読込
                if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing2_start))
                {
                    // Level 2 follows the same range and pairing rules as level 1, independently
                    // of it.
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing2_start, 16);
                    if (0 <= check && 64 >= check)
                    {
                        sens2Range1 = check;
                    }
                    else
                    {
                        return (int)EnumResult.CFG_DATA_ERR;
                    }
                }
                if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing2_end))
                {
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing2_end, 16);
                    if (0 <= check && 64 >= check)
                    {
                        sens2Range2 = check;
                    }
                    else
                    {
                        return (int)EnumResult.CFG_DATA_ERR;
                    }
                }

                // 検出レベル２、正負チェック
                if (-1 != sens2Range1 || -1 != sens2Range2)
                {
                    // Sorted like level 1, so the start is never greater than the end on success.
                    if (0 < sens2Range1 && 0 < sens2Range2)
                    {
                        check = Math.Max(sens2Range1, sens2Range2);
                        sens2Range1 = Math.Min(sens2Range1, sens2Range2);
                        sens2Range2 = check;
                    }
                    else
                    {
                        // A single given end, or a zero paired with a positive value, makes the
                        // file invalid.
                        if (sens2Range1 != 0 || sens2Range2 != 0)
                        {
                            return (int)EnumResult.CFG_DATA_ERR;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Outputs filled before the exception keep their values even though the result is
                // CFG_DATA_ERR.
                UtilityLogOut.Instance.errorLogOut("[RestoreCfgTemplateIoInfo] Convert error, Exception={0}", ex.Message);
                return (int)EnumResult.CFG_DATA_ERR;
            }

            // This is the SUCCESS left by LoadFile, since every failure above returned directly.
            return result;
        }

        /// <summary>
        /// Reads the template IO and template on-request sections into new objects; at least one
        /// must be present, and the output for an absent section stays null. unitID is used only to
        /// decide whether the level-2 sensing range is read.
        /// </summary>
        public int RestoreCfgTemplateInfo(String loadFileName, out TemplateIoInfo ioInfo, out TemplateOnRequestDataInfo odInfo, int unitID)
        {
            // Both outputs start null, so a caller can tell which sections the file held.
            ioInfo = null;
            odInfo = null;

            // Set before loading, whatever the outcome.
            FileNameTemplate = loadFileName;
            //CFGファイルの読込
            CfgLoadFile cfgLoad = new CfgLoadFile();
            // A load failure returns at once with both outputs null.
            int result = cfgLoad.LoadFile(loadFileName);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // テンプレートIO情報、テンプレートOD情報
            if (!cfgLoad.templateIoInfo_state && !cfgLoad.templateOdInfo_state)
            {
                // Only a file with neither template section is rejected; one of the two is enough.
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            // The IO object is assigned to the output before it is filled, so on a parse error the
            // caller gets a partly filled object with the error code.
            if (cfgLoad.templateIoInfo_state)
            {
                ioInfo = new TemplateIoInfo();
                // Duplicate positions are an error here, and the level-2 range is skipped for unit
                // IDs of 0x600 and above.
                result = GetCfgTemplateIoInfo(cfgLoad, ioInfo, unitID);
                if (result != (int)EnumResult.SUCCESS)
                {
                    return result;
                }
            }

            // Runs only when the IO part succeeded or was absent.
            if (cfgLoad.templateOdInfo_state)
            {
                odInfo = new TemplateOnRequestDataInfo();
                // Fills the object's list in file order; a parse error leaves the entries added so
                // far.
                result = GetCfgTemplateOdInfo(cfgLoad, odInfo);
                if (result != (int)EnumResult.SUCCESS)
                {
                    return result;
                }
            }

            // SUCCESS from the last step that ran.
            return result;
        }

        /// <summary>
        /// Finds the cfg file to load in a folder: returns null when the folder is missing, holds
        /// no cfg file or cannot be listed; returns "" when the user cancels the choice; otherwise
        /// returns the chosen path. A folder with one cfg file is used without asking.
        /// </summary>
        private string AnalyzeFolder(string loadFilePath)
        {
            // Overwritten before every return that uses it; the empty start value is never
            // returned as a file name.
            string loadFileName = "";
            string[] fileList;
            try
            {
                // CFGファイル存在チェック
                if (!Directory.Exists(loadFilePath))
                {
                    // A missing folder is logged only as a trace, since callers treat it as a
                    // channel with nothing to restore.
                    UtilityLogOut.Instance.traceLogOut("[AnalyzeFolder] Directory.Exists no Directory, directory={0}", loadFilePath);
                    return null;
                }
                // CFGファイル一覧
                fileList = Directory.GetFiles(loadFilePath, "*.cfg");
                // No cfg file is treated the same as a missing folder.
                if (fileList.Length == 0)
                {
                    UtilityLogOut.Instance.traceLogOut("[AnalyzeFolder] Directory.Exists no file, failePath={0}", loadFilePath);
                    return null;
                }
            }
            catch (System.UnauthorizedAccessException ex)
            {
                // Only an access error is caught; other exceptions from listing the folder pass to
                // the caller.
                UtilityLogOut.Instance.errorLogOut("[AnalyzeFolder] Directory.GetFiles error, System.UnauthorizedAccessException:{0}", ex.Message);
                return null;
            }
            // The only file when just one exists; with several, the dialog below replaces it.
            loadFileName = fileList[0];

            // With more than one candidate the user must pick; the choice is not limited to this
            // folder.
            if (1 < fileList.Length)
            {
                //CFGファイルの選択
                OpenFileDialog openFileDlg = new OpenFileDialog();
                // The first filter shows cfg files and the second all files, so the user could
                // pick a file with another extension.
                openFileDlg.Filter = "Cfg File (*.cfg)|*.cfg;*.cfg | すべてのファイル(*.*) | *.*";
                openFileDlg.FilterIndex = 1;
                openFileDlg.Title = Resource.IDS_TITLE_CFG_LOADFILEDIALOG_MESSAGE2;
                openFileDlg.RestoreDirectory = true;
                openFileDlg.FileName = "";
                // Opens in the folder being restored so the candidates are visible first.
                openFileDlg.InitialDirectory = loadFilePath;
                // Any result other than OK counts as a cancel.
                if (System.Windows.Forms.DialogResult.OK != openFileDlg.ShowDialog())
                {
                    // The empty string is the cancel signal, distinct from null for not found.
                    return @"";
                }
                // The full path the user chose, which may lie outside loadFilePath.
                loadFileName = openFileDlg.FileName;
            }
            return loadFileName;
        }

        /// <summary>
        /// Writes one device file to a unit channel after checking it against the cached device.
        /// The file's product name must equal the device's; a matching serial and a differing
        /// serial each ask the user to confirm with a different message. Returns CANCEL for a
        /// refusal or a product mismatch, CFG_DATA_ERR for bad hex, and otherwise the write result.
        /// </summary>
        private int LoadCfgFileIolDevice(String loadFileName, string startIoNumber, UInt16 unitID, UInt16 devCh)
        {
            int result = (int)EnumResult.SUCCESS;

            // The file path itself, overwriting any folder path set by the caller.
            this.FileNameUnder = loadFileName;

            //CFGファイルの読込
            CfgLoadFile cfgLoad = new CfgLoadFile();
            // Load failures return before DataManager is consulted.
            result = cfgLoad.LoadFile(loadFileName);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            // IoLinkデバイス
            if (!cfgLoad.iolDevice_state)
            {
                // The file must carry the device section; a linker or settings file is rejected
                // here.
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            //ユニットコンフィグ情報
            DeviceSettingInfo deviceSetting = DataManager.SelectDeviceSettingInfo(startIoNumber, unitID, (short)devCh);
            // Without a cached device for this channel there is no product name to compare with,
            // so the restore cannot proceed.
            if (deviceSetting == null)
            {
                UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] DataManager error: startIoNumber={0}, unitID={1}, devCh={2}", startIoNumber, unitID, devCh);
                // Reported as an internal error, not as a file error, since the file itself was
                // read.
                return (int)EnumResult.INTERNAL_PROCESS_ERR;
            }

            // Productname
            string product_name = "";
            // An absent product name leaves the empty string and is caught by the check below.
            if (!String.IsNullOrWhiteSpace(cfgLoad.iolDevice.product_name))
            {
                try
                {
                    // Stored as space-separated hex codes, one UTF-16 character each; for example
                    // "41 42" gives "AB".
                    string[] hexString = cfgLoad.iolDevice.product_name.Split(' ');
                    foreach (string hs in hexString)
                    {
                        // A token that is not hex or exceeds FFFF throws and is reported as
                        // CFG_DATA_ERR.
                        Char s = Convert.ToChar(Convert.ToUInt16(hs, 16));
                        product_name = product_name + s.ToString();
                    }
                }
                catch (Exception ex)
                {
                    UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] product_name error, System.UnauthorizedAccessException:{0}", ex.Message);
                    return (int)EnumResult.CFG_DATA_ERR;
                }
            }

            // A file with no product name cannot be matched to any device, so the user is told and
            // the restore is cancelled.
            if (String.IsNullOrWhiteSpace(product_name))
            {
                UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] DataManager error: startIoNumber={0}, unitID={1}, devCh={2}, product_name= {3}"
                    , startIoNumber, unitID, devCh, cfgLoad.iolDevice.product_name);
                // Same message as a product mismatch below.
                System.Windows.Forms.MessageBox.Show(Resource.IDS_MSG_RESTORE_CHEKE_PRODUCT1,
                    Resource.IDS_TITLE_RESTORE_MESSAGE,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk);
                // CANCEL, not an error code, so the caller stops without treating it as a fault in
                // the file.
                return (int)EnumResult.CANCEL;
            }

            // SerialNumber
            string serial_number = "";
            // An absent serial number stays empty, which then matches only a cached serial that is
            // also empty.
            if (!String.IsNullOrWhiteSpace(cfgLoad.iolDevice.serial_number))
            {
                try
                {
                    // Decoded the same way as the product name.
                    string[] hexString = cfgLoad.iolDevice.serial_number.Split(' ');
                    foreach (string hs in hexString)
                    {
                        Char s = Convert.ToChar(Convert.ToUInt16(hs, 16));
                        serial_number = serial_number + s.ToString();
                    }
                }
                catch (Exception ex)
                {
                    UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] serial_number error, System.UnauthorizedAccessException:{0}", ex.Message);
                    return (int)EnumResult.CFG_DATA_ERR;
                }
            }

            // Same product and same serial: the user confirms overwriting the same physical
            // device.
            if (product_name == deviceSetting.productName &&
                    serial_number == deviceSetting.serialNumber)
            {
                ParamRWMsgDlg msgdlg = new ParamRWMsgDlg();
                msgdlg.titleText = Resource.IDS_TITLE_RESTORE_MESSAGE;
                msgdlg.messageText = Resource.IDS_MSG_RESTORE_CHEKE_PRODUCT2;
                if (System.Windows.Forms.DialogResult.OK != msgdlg.ShowDialog())
                {
                    return (int)EnumResult.CANCEL;
                }
            }
            else if (product_name == deviceSetting.productName)
            {
                // Same product but a different serial: a different device of the same product,
                // which also needs confirmation.
                ParamRWMsgDlg msgdlg = new ParamRWMsgDlg();
                msgdlg.titleText = Resource.IDS_TITLE_RESTORE_MESSAGE;
                msgdlg.messageText = Resource.IDS_MSG_RESTORE_CHEKE_PRODUCT3;
                if (System.Windows.Forms.DialogResult.OK != msgdlg.ShowDialog())
                {
                    return (int)EnumResult.CANCEL;
                }
            }
            else
            {
                // A different product is refused outright with only an OK button, and nothing is
                // written.
                System.Windows.Forms.MessageBox.Show(Resource.IDS_MSG_RESTORE_CHEKE_PRODUCT1,
                    Resource.IDS_TITLE_RESTORE_MESSAGE,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk);
                return (int)EnumResult.CANCEL;
            }

            //★シーケンサへ設定書込
            result = SequencerManager.WriteIolDeviceRestore(startIoNumber, unitID, devCh, cfgLoad.iolDevice);
            // The write result from the unit is returned unchanged on failure.
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Reads setting1 and then setting2 back from the unit and stores them in DataManager
        /// marked Read, replacing entries from an earlier restore. A failure on setting1 returns
        /// before setting2 is read.
        /// </summary>
        private int ReloadSetting(string startIoNumber, UInt16 unitID)
        {
            int result = (int)EnumResult.SUCCESS;
            // その他設定1
            LinkerSetting1Info setting1 = new LinkerSetting1Info();
            // The object is filled by the sequencer read; it is stored only after a successful
            // read.
            result = SequencerManager.ReadLinkerSeting1(startIoNumber, unitID, setting1);
            if (result != (int)EnumResult.SUCCESS)
            {
                UtilityLogOut.Instance.errorLogOut("[ReloadSetting] Setting1 error : startIoNumber={0}, unitID={1}", startIoNumber, unitID);
                return result;
            }
            // Read state, as opposed to Restore set by RestoreCfgSetting1; either state is saved
            // by SetCfgFileLinkerSetting1, which skips only None.
            setting1.state = LinkerSetting1Info.SettingState.Read;
            // Stored under the caller's start IO number and unit ID.
            DataManager.AddIolLinkerInfo(startIoNumber, unitID, setting1);
            // その他設定2
            LinkerSetting2Info setting2 = new LinkerSetting2Info();
            // Only reached when setting1 was read and stored.
            result = SequencerManager.ReadLinkerSeting2(startIoNumber, unitID, setting2);
            if (result != (int)EnumResult.SUCCESS)
            {
                UtilityLogOut.Instance.errorLogOut("[ReloadSetting] Setting2 error : startIoNumber={0}, unitID={1}", startIoNumber, unitID);
                return result;
            }
            // Marked Read like setting1, so both show values taken from the unit.
            setting2.state = LinkerSetting2Info.SettingState.Read;
            DataManager.AddIolLinkerInfo(startIoNumber, unitID, setting2);

            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// IOLINKユニットコンフィグ情報リストア（復旧情報）登録 (その他設定１)
        /// </summary>
        /// <param name="set1Node">復旧設定１情報</param>
        /// <returns>0:成功, 0以外:失敗</returns>
        private int RestoreCfgSetting1(LinkerSetting1Node set1Node)
        {
            // Fields whose text is blank keep the LinkerSetting1Info defaults. Each value is
            // parsed as 16-bit hex and cast to unsigned, so "FFFF" becomes -1 and then 65535 with
            // its bits unchanged. Any parse error returns CFG_DATA_ERR before DataManager is
            // updated, since the store is the last step in the try.
            LinkerSetting1Info setting1Info = new LinkerSetting1Info();

            try
            {
                // A channel with no entry in the file keeps the defaults for all five of its
                // fields.
                if (set1Node.chInfo[0] != null)
                {
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[0].communication_mode))
                    {
                        // Convert.ToInt16 with base 16 accepts at most four hex digits, so a
                        // longer value throws and ends the restore with CFG_DATA_ERR.
                        setting1Info.ch0CommMode = (UInt16)Convert.ToInt16(set1Node.chInfo[0].communication_mode, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[0].digital_time))
                    {
                        setting1Info.ch0DigTime = (UInt16)Convert.ToInt16(set1Node.chInfo[0].digital_time, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[0].io_delay))
                    {
                        setting1Info.ch0IoDelay = (UInt16)Convert.ToInt16(set1Node.chInfo[0].io_delay, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[0].device_mode))
                    {
                        setting1Info.ch0DevMode = (UInt16)Convert.ToInt16(set1Node.chInfo[0].device_mode, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[0].change_byte))
                    {
                        setting1Info.ch0ChangeByte = (UInt16)Convert.ToInt16(set1Node.chInfo[0].change_byte, 16);
                    }
                }
                // Channel 1 follows the same rules as channel 0, field for field.
                if (set1Node.chInfo[1] != null)
                {
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[1].communication_mode))
                    {
                        setting1Info.ch1CommMode = (UInt16)Convert.ToInt16(set1Node.chInfo[1].communication_mode, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[1].digital_time))
                    {
                        setting1Info.ch1DigTime = (UInt16)Convert.ToInt16(set1Node.chInfo[1].digital_time, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[1].io_delay))
                    {
                        setting1Info.ch1IoDelay = (UInt16)Convert.ToInt16(set1Node.chInfo[1].io_delay, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[1].device_mode))
                    {
                        setting1Info.ch1DevMode = (UInt16)Convert.ToInt16(set1Node.chInfo[1].device_mode, 16);
                    }
                    if (!String.IsNullOrWhiteSpace(set1Node.chInfo[1].change_byte))
                    {
                        setting1Info.ch1ChangeByte = (UInt16)Convert.ToInt16(set1Node.chInfo[1].change_byte, 16);
                    }
                }
                // The four unit-wide values below are independent of the channel entries.
                if (!String.IsNullOrWhiteSpace(set1Node.sensing_ch))
                {
                    setting1Info.sensLvCH = (UInt16)Convert.ToInt16(set1Node.sensing_ch, 16);
                }
                if (!String.IsNullOrWhiteSpace(set1Node.use_ch))
                {
                    // This is the value RestoreCfgIolLinker later reads from the unit to choose
                    // which channels to restore.
                    setting1Info.useCHSetting = (UInt16)Convert.ToInt16(set1Node.use_ch, 16);
                }
                if (!String.IsNullOrWhiteSpace(set1Node.device_change))
                {
                    setting1Info.deviceChange = (UInt16)Convert.ToInt16(set1Node.device_change, 16);
                }
                if (!String.IsNullOrWhiteSpace(set1Node.sensing_bit_comm))
                {
                    setting1Info.sensBitComm = (UInt16)Convert.ToInt16(set1Node.sensing_bit_comm, 16);
                }
                // Restore marks these values as taken from a file rather than from the unit, until
                // ReloadSetting replaces them with Read.
                setting1Info.state = LinkerSetting1Info.SettingState.Restore;

                // The node's own unit ID is used, not the caller's loop variable; a value that is
                // not hex throws and is caught below.
                int unitID = Convert.ToInt32(set1Node.unit_id,16);

                // Stored under the start IO number held in the node.
                DataManager.AddIolLinkerInfo(set1Node.StartIoNumber, unitID, setting1Info);
            }
            catch (Exception ex)
            {
                // Any exception in the block, including a missing channel entry, ends here with
                // CFG_DATA_ERR.
                UtilityLogOut.Instance.errorLogOut("[RestoreCfgSetting1] error, System.UnauthorizedAccessException:{0}", ex.Message);
                return (int)EnumResult.CFG_DATA_ERR;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// IOLINKユニットコンフィグ情報リストア（復旧情報）登録 (その他設定2)
        /// </summary>
        /// <param name="set2Node">復旧設定２情報</param>
        /// <returns>0:成功, 0以外:失敗</returns>
        private int RestoreCfgSetting2(LinkerSetting2Node set2Node)
        {
            // Parses both channels of the setting2 node into one LinkerSetting2Info and stores it
            // marked Restore. Both chInfo entries must exist: a null one throws inside the try and
            // the method returns CFG_DATA_ERR without storing anything. Sensing ranges set their
            // Setting flag from the start value alone and their ChackBox flag only when both ends
            // are present.
            LinkerSetting2Info setting2Info = new LinkerSetting2Info();

            try
            {
                // －ドコンフィグデバイスパラメータ取得(CH0)情報を復旧情報に格納
                setting2Info.ch0DevIoNum = 0;
                // Position entries map by list index to Pos1 to Pos5; blanks are skipped without
                // counting. For example "03", "", "07" sets Pos1 3 and Pos3 7 with ch0DevIoNum 2.
                for (int index = 0; index < set2Node.chInfo[0].position.Count; index++)
                {
                    // Blank entries leave the matching position at its default.
                    if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].position[index]))
                    {
                        // Entry index 0 goes to Pos1, up to index 4 for Pos5.
                        switch (index)
                        {
                            case 0:
                                setting2Info.ch0PdIoPos1 = (UInt16)Convert.ToInt16(set2Node.chInfo[0].position[index], 16);
                                break;
                            case 1:
                                setting2Info.ch0PdIoPos2 = (UInt16)Convert.ToInt16(set2Node.chInfo[0].position[index], 16);
                                break;
                            case 2:
                                setting2Info.ch0PdIoPos3 = (UInt16)Convert.ToInt16(set2Node.chInfo[0].position[index], 16);
                                break;
                            case 3:
                                setting2Info.ch0PdIoPos4 = (UInt16)Convert.ToInt16(set2Node.chInfo[0].position[index], 16);
                                break;
                            case 4:
                                setting2Info.ch0PdIoPos5 = (UInt16)Convert.ToInt16(set2Node.chInfo[0].position[index], 16);
                                break;
                            // Entries past the fifth are neither stored nor counted.
                            default:
                                continue;
                        }
                        // Counts the stored positions, not the highest position used.
                        setting2Info.ch0DevIoNum++;
                    }
                }
                // Setting is switched on by the start alone; SetCfgFileLinkerSetting2 writes start
                // and end only when this flag is set.
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing1_start))
                {
                    // An end given without a start sets EndPos below but leaves Setting false.
                    setting2Info.ch0Pd1Setting = true;
                    setting2Info.ch0Pd1StartPos = (UInt16)Convert.ToInt16(set2Node.chInfo[0].sensing1_start, 16);
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing1_end))
                {
                    setting2Info.ch0Pd1EndPos = (UInt16)Convert.ToInt16(set2Node.chInfo[0].sensing1_end, 16);
                }
                // The check box needs both ends; one end alone leaves it false.
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing1_start) && !String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing1_end))
                {
                    // Only a complete range turns the check box on.
                    setting2Info.ch0Pd1ChackBox = true;
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing2_start))
                {
                    setting2Info.ch0Pd2Setting = true;
                    setting2Info.ch0Pd2StartPos = (UInt16)Convert.ToInt16(set2Node.chInfo[0].sensing2_start, 16);
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing2_end))
                {
                    setting2Info.ch0Pd2EndPos = (UInt16)Convert.ToInt16(set2Node.chInfo[0].sensing2_end, 16);
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing2_start) && !String.IsNullOrWhiteSpace(set2Node.chInfo[0].sensing2_end))
                {
                    setting2Info.ch0Pd2ChackBox = true;
                }
                // Set only when present; SetCfgFileLinkerSetting2 writes this value for every
                // channel.
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[0].in_led))
                {
                    setting2Info.ch0InLed = (UInt16)Convert.ToInt16(set2Node.chInfo[0].in_led, 16);
                }

                // －ドコンフィグデバイスパラメータ取得(CH1)情報を復旧情報に格納
                setting2Info.ch1DevIoNum = 0;
                // Channel 1 is filled the same way from its own list into ch1PdIoPos1 to
                // ch1PdIoPos5.
                for (int index = 0; index < set2Node.chInfo[1].position.Count; index++)
                {
                    if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].position[index]))
                    {
                        // Entry index 0 goes to Pos1, up to index 4 for Pos5.
                        switch (index)
                        {
                            case 0:
                                setting2Info.ch1PdIoPos1 = (UInt16)Convert.ToInt16(set2Node.chInfo[1].position[index], 16);
                                break;
                            case 1:
                                setting2Info.ch1PdIoPos2 = (UInt16)Convert.ToInt16(set2Node.chInfo[1].position[index], 16);
                                break;
                            case 2:
                                setting2Info.ch1PdIoPos3 = (UInt16)Convert.ToInt16(set2Node.chInfo[1].position[index], 16);
                                break;
                            case 3:
                                setting2Info.ch1PdIoPos4 = (UInt16)Convert.ToInt16(set2Node.chInfo[1].position[index], 16);
                                break;
                            case 4:
                                setting2Info.ch1PdIoPos5 = (UInt16)Convert.ToInt16(set2Node.chInfo[1].position[index], 16);
                                break;
                        }
                        setting2Info.ch1DevIoNum++;
                    }
                }
                // Same start-sets-Setting rule as channel 0.
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing1_start))
                {
                    setting2Info.ch1Pd1Setting = true;
                    setting2Info.ch1Pd1StartPos = (UInt16)Convert.ToInt16(set2Node.chInfo[1].sensing1_start, 16);
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing1_end))
                {
                    setting2Info.ch1Pd1EndPos = (UInt16)Convert.ToInt16(set2Node.chInfo[1].sensing1_end, 16);
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing1_start) && !String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing1_end))
                {
                    setting2Info.ch1Pd1ChackBox = true;
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing2_start))
                {
                    setting2Info.ch1Pd2Setting = true;
                    setting2Info.ch1Pd2StartPos = (UInt16)Convert.ToInt16(set2Node.chInfo[1].sensing2_start, 16);
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing2_end))
                {
                    setting2Info.ch1Pd2EndPos = (UInt16)Convert.ToInt16(set2Node.chInfo[1].sensing2_end, 16);
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing2_start) && !String.IsNullOrWhiteSpace(set2Node.chInfo[1].sensing2_end))
                {
                    setting2Info.ch1Pd2ChackBox = true;
                }
                if (!String.IsNullOrWhiteSpace(set2Node.chInfo[1].in_led))
                {
                    setting2Info.ch1InLed = (UInt16)Convert.ToInt16(set2Node.chInfo[1].in_led, 16);
                }

                // Marked Restore until ReloadSetting replaces it with values read from the unit.
                setting2Info.state = LinkerSetting2Info.SettingState.Restore;

                // Parsed last, so a bad unit ID fails after all channel values were parsed but
                // before anything is stored.
                int unitID = Convert.ToInt32(set2Node.unit_id, 16);

                // Stored under the node's own start IO number and unit ID.
                DataManager.AddIolLinkerInfo(set2Node.StartIoNumber, unitID, setting2Info);
            }
            catch (Exception ex)
            {
                // CFG_DATA_ERR covers every parse error and a missing channel entry alike.
                UtilityLogOut.Instance.errorLogOut("[RestoreCfgSetting2] error, System.UnauthorizedAccessException:{0}", ex.Message);
                return (int)EnumResult.CFG_DATA_ERR;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// IOLINKユニットコンフィグ情報リストア（復旧情報）登録 (ODリクエストデータ情報)
        /// </summary>
        /// <param name="setNode">復旧デバイス設定情報</param>
        /// <returns>0:成功, 0以外:失敗</returns>
        private int RestoreCfgDeviceSetting(DeviceSettingNode setNode, out int deviceChJudge, out int deviceChConnectJudge)
        {
            // Incremented as entries are skipped: a null entry first moves devCh forward and then
            // adds it, so a missing CH0 adds 1 and a missing CH1 adds 2, giving 1, 2 or 3.
            deviceChJudge = 0;            // 変更する箇所特定用カウンター
            // Adds one plus the channel number for each channel with data but no usable device,
            // giving 1 for CH0, 2 for CH1 and 3 for both.
            deviceChConnectJudge = 0;          // 接続確認カウンター
            // Cleared for a missing device but not for a missing entry; only data that cannot
            // reach a device makes the result RET_UNDF.
            bool success = true;

            try
            {
                // One object is reused for every channel; its list is cleared after each channel
                // has been handed to DataManager.
                OnRequestDataInfo odInfo = new OnRequestDataInfo();

                DeviceSettingInfo devInfo;

                // Counts position in setNode.odInfo, so the first entry is channel 0 and the
                // second channel 1.
                short devCh = 0;
                // Channels are handled in array order; a null entry only advances the channel
                // count.
                foreach (OnRequestDataInfoNode setting in setNode.odInfo)
                {
                    // A null entry means the file has no on-request data for this channel.
                    if (setting == null)
                    {
                        // devCh is advanced first, so the added value equals the new count, as the
                        // judge comment above describes.
                        devCh++; deviceChJudge = deviceChJudge + devCh;
                        continue;
                    }

                    // The unit ID is parsed with base 16 again for each channel; a bad value
                    // throws and ends the method with CFG_DATA_ERR.
                    devInfo = DataManager.SelectDeviceSettingInfo(setNode.StartIoNumber, Convert.ToInt16(setNode.unit_id, 16), devCh);
                    //コネクタが接続されていない
                    if (devInfo == null)
                    {
                        // No cached device for the channel; the data is still stored below.
                        success = false;
                        deviceChConnectJudge = deviceChConnectJudge + (devCh + 1);
                    }
                    else if (devInfo.productName == "" || devInfo.productName == null)
                    {
                        // A device with no product name is counted the same as no device.
                        success = false;
                        deviceChConnectJudge = deviceChConnectJudge + (devCh + 1);
                    }

                    //ODIを復旧情報に格納
                    foreach (DeviceParameterNode odInfoIndex in setting.indexList)
                    {
                        // One column per index and sub-index pair, in file order.
                        ODColumnInfo odColumnInfo = new ODColumnInfo();
                        // Index and sub-index were saved as four and two hex digits by
                        // SetCfgFileDeviceSetting.
                        odColumnInfo.index = Convert.ToInt16(odInfoIndex.index, 16);
                        odColumnInfo.subIndex = Convert.ToInt16(odInfoIndex.subIndex, 16);
                        // Tokens are bytes written low byte first.
                        string[] dataByte = odInfoIndex.data.Split(' ');
                        // Takes two tokens per pass: the loop index moves once in the body and
                        // once in the header.
                        for (int index = 0; index < dataByte.Length; index++)
                        {
                            string tmp = dataByte[index];
                            // Advances to the high byte of the pair.
                            index++;
                            if (index < dataByte.Length)
                            {
                                // The high byte goes in front, so "34 12" gives "1234", which
                                // parses to 0x1234.
                                tmp = dataByte[index] + tmp;

                            }
                            // An odd last token stands alone; for example "34 12 56" gives 0x1234
                            // and 0x0056.
                            odColumnInfo.rwData.Add(Convert.ToUInt16(tmp, 16));
                        }
                        // The column joins the channel's list in file order.
                        odInfo.odList.Add(odColumnInfo);
                    }
                    // Parsed with base 16; a failure here occurs after the columns were built but
                    // before the channel is stored.
                    int unitID = Convert.ToInt32(setNode.unit_id, 16);

                    // Stored for this channel even when the device check above failed.
                    DataManager.AddIolLinkerInfoRestore(setNode.StartIoNumber, unitID, devCh, odInfo);
                    // Advanced after storing, so the next entry is the next channel.
                    devCh++;
                    // Cleared for the next channel, since the same object is reused.
                    odInfo.odList.Clear();
                }
            }
            catch (Exception ex)
            {
                // Channels stored before the exception stay in DataManager; the result is
                // CFG_DATA_ERR.
                UtilityLogOut.Instance.errorLogOut("[RestoreCfgSetting1] error, System.UnauthorizedAccessException:{0}", ex.Message);
                return (int)EnumResult.CFG_DATA_ERR;
            }

            // Reported only after every channel was processed and stored.
            if (!success)
            {
                // Tells RestoreCfgSetting to mark the device section as failed without stopping
                // the restore.
                return (int)RET_VALUE.RET_UNDF;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Writes one device file whose only section is read from the unit channel; a failed read
        /// returns its result before any file is created, and the listed save exceptions become
        /// FAILED.
        /// </summary>
        private int SaveCfgFileIolDevice(String saveFileName, string startIoNumber, UInt16 unitID, UInt16 devCh)
        {
            // Only the device section is created and flagged, so the file carries nothing else.
            CfgSaveFile cfgSave = new CfgSaveFile();
            cfgSave.iolDevice = new IolDeviceNode();
            cfgSave.iolDevice_state = true;

            // The sequencer fills the device node directly; its result is returned as is on
            // failure.
            int result = SequencerManager.ReadIolDeviceBackup(startIoNumber, unitID, devCh, cfgSave.iolDevice);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }

            try
            {
                // PathTooLongException and DirectoryNotFoundException are caught before
                // IOException, their base class, so each has its own branch.
                cfgSave.SaveFile(saveFileName);
            }
            catch (XmlException xmlEx)
            {
                // Every caught save exception is logged and turned into FAILED.
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", xmlEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (ArgumentException argumentEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", argumentEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (PathTooLongException pathTooLongEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", pathTooLongEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (DirectoryNotFoundException directoryNotFoundEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", directoryNotFoundEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (IOException ioEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", ioEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (NotSupportedException notSupportedEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", notSupportedEx.Message);
                return (int)EnumResult.FAILED;
            }

            // The device file was written.
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Writes a linker file holding the AS-link master section and one linker entry read from
        /// the unit. It has no settings sections, which is what RestoreCfgIolLinker checks for. A
        /// failed read returns its result before any file is created.
        /// </summary>
        private int SaveCfgFileIolLinker(String saveFileName, UInt16 cpuSeries, UInt16 multiCpuTargetModel, UInt16 connectMethod, string ipAddress, string startIoNumber, UInt16 unitID)
        {
            CfgSaveFile cfgSave = new CfgSaveFile();
            cfgSave.iolLinker = new List<IolLinkerNode>();
            // Only the linker section is flagged besides the AS-link master section set below.
            cfgSave.iolLinker_state = true;

            // The connection parameters are stored in every linker file so the file also records
            // how the unit was reached.
            SetCfgFileAslinkMaster(cfgSave, cpuSeries, multiCpuTargetModel,connectMethod, ipAddress);

            IolLinkerNode iolLinker = new IolLinkerNode();
            // The sequencer fills the linker node; failure returns its result before anything is
            // written.
            int result = SequencerManager.ReadIolLinkerBackup(startIoNumber, unitID, iolLinker);
            if (result != (int)EnumResult.SUCCESS)
            {
                return result;
            }
            // A single entry; RestoreCfgIolLinker still searches the list for a model and version
            // match.
            cfgSave.iolLinker.Add(iolLinker);

            try
            {
                // Same exception mapping as SaveCfgFileIolDevice.
                cfgSave.SaveFile(saveFileName);
            }
            catch (XmlException xmlEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", xmlEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (ArgumentException argumentEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", argumentEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (PathTooLongException pathTooLongEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", pathTooLongEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (DirectoryNotFoundException directoryNotFoundEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", directoryNotFoundEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (IOException ioEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", ioEx.Message);
                return (int)EnumResult.FAILED;
            }
            catch (NotSupportedException notSupportedEx)
            {
                UtilityLogOut.Instance.errorLogOut("[SaveCfgFileSetting] SaveFile error, XmlException:{0}", notSupportedEx.Message);
                return (int)EnumResult.FAILED;
            }


            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Turns the index values into the ini codes stored in the file; SearchCfgCpuSeries
        /// reverses this by matching the same formatted strings. Optional fields are set only when
        /// they carry a value.
        /// </summary>
        private void SetCfgFileAslinkMaster(CfgSaveFile cfgSave, UInt16 cpuSeries, UInt16 multiCpuTargetModel, UInt16 connectMethod, string ipAddress)
        {
            //ASリンク親局設定
            cfgSave.aslinkMaster = new AslinkMasterNode();
            // The flag marks the section present; SearchCfgCpuSeries rejects files without it.
            cfgSave.aslinkMaster_state = true;
            // The CPU type code is written as four upper-case hex digits; for example 0x12 becomes
            // "0012".
            cfgSave.aslinkMaster.CpuType = IniCpuSeries.Instance.GetCpuType(cpuSeries).ToString("X4");
            // A zero model means none, so the field is left unset and SearchCfgCpuSeries skips the
            // model search.
            if(multiCpuTargetModel != 0)
            {
                cfgSave.aslinkMaster.MultiCpuTargetModel = multiCpuTargetModel.ToString();
            }
            // The unit type depends on both the CPU series and the connection method.
            cfgSave.aslinkMaster.UnitType = IniCpuSeries.Instance.GetUnitType(cpuSeries, connectMethod).ToString("X4");
            cfgSave.aslinkMaster.PacketType = IniCpuSeries.Instance.GetPacketType(cpuSeries).ToString("X2");
            // The protocol type depends on the connection method alone.
            UInt16 protcolTypeByte = IniCpuSeries.Instance.GetProtocolType(connectMethod);
            if (protcolTypeByte != 0)
            {
                cfgSave.aslinkMaster.ProtocolType = protcolTypeByte.ToString("X2");
            }
            // Null and empty addresses both leave HostAddress unset.
            if (ipAddress != null && ipAddress != "")
            {
                cfgSave.aslinkMaster.HostAddress = ipAddress;
            }
        }

        /// <summary>
        /// Collects setting1, setting2 and device settings from DataManager for one unit; each step
        /// adds its section entry independently, so a missing one does not stop the others.
        /// </summary>
        private void SetCfgFileSetting(CfgSaveFile cfgSave, string startIoNumber, UInt16 unitID)
        {
            SetCfgFileLinkerSetting1(cfgSave, startIoNumber, unitID);
            SetCfgFileLinkerSetting2(cfgSave, startIoNumber, unitID);
            SetCfgFileDeviceSetting(cfgSave, startIoNumber, unitID);
        }

        /// <summary>
        /// Adds the cached setting1 of one unit to the save object when it exists and its state is
        /// not None. Values are written as hex text of at least two digits, and the dictionary is
        /// keyed by the four-digit unit ID.
        /// </summary>
        private void SetCfgFileLinkerSetting1(CfgSaveFile cfgSave, string startIoNumber, UInt16 unitID)
        {
            // Values come from the cache, so they reflect the last read or restore, not
            // necessarily the unit now.
            LinkerSetting1Info setting1 = DataManager.SelectLinkerSetting1Info(startIoNumber, unitID);
            if (setting1 != null)
            {
                // A setting in None state is left out of the file.
                if (setting1.state != LinkerSetting1Info.SettingState.None)
                {
                    LinkerSetting1Node setting1Node = new LinkerSetting1Node();
                    setting1Node.StartIoNumber = startIoNumber;
                    setting1Node.unit_id = unitID.ToString("X4");
                    // X2 is a minimum width, so a value above 0xFF keeps all its digits, for
                    // example 0x123 gives "123", which the restore side parses back.
                    setting1Node.sensing_ch = setting1.sensLvCH.ToString("X2");
                    setting1Node.use_ch = setting1.useCHSetting.ToString("X2");
                    setting1Node.device_change = setting1.deviceChange.ToString("X2");
                    setting1Node.sensing_bit_comm = setting1.sensBitComm.ToString("X2");
                    setting1Node.chInfo[0] = new ChInfoSetting1Node();
                    // Both channel entries are always created here, so a file saved this way has
                    // both channels for RestoreCfgSetting1.
                    setting1Node.chInfo[0].communication_mode = setting1.ch0CommMode.ToString("X2");
                    setting1Node.chInfo[0].digital_time = setting1.ch0DigTime.ToString("X2");
                    setting1Node.chInfo[0].io_delay = setting1.ch0IoDelay.ToString("X2");
                    setting1Node.chInfo[0].device_mode = setting1.ch0DevMode.ToString("X2");
                    setting1Node.chInfo[0].change_byte = setting1.ch0ChangeByte.ToString("X2");
                    setting1Node.chInfo[1] = new ChInfoSetting1Node();
                    setting1Node.chInfo[1].communication_mode = setting1.ch1CommMode.ToString("X2");
                    setting1Node.chInfo[1].digital_time = setting1.ch1DigTime.ToString("X2");
                    setting1Node.chInfo[1].io_delay = setting1.ch1IoDelay.ToString("X2");
                    setting1Node.chInfo[1].device_mode = setting1.ch1DevMode.ToString("X2");
                    setting1Node.chInfo[1].change_byte = setting1.ch1ChangeByte.ToString("X2");

                    // The key is the unit ID alone, so when two start IO numbers carry the same
                    // unit ID only the first one is kept.
                    if (cfgSave.setting1.ContainsKey(setting1Node.unit_id))
                    {
                        return;
                    }
                    cfgSave.setting1.Add(setting1Node.unit_id, setting1Node);
                }
            }
        }

        /// <summary>
        /// Adds the cached setting2 of one unit: only nonzero positions are written, in Pos1 to
        /// Pos5 order. Sensing ranges are written only when their Setting flag is set, and in_led
        /// is always written. For example Pos1 0 and Pos2 5 give the list "05", which restore puts
        /// into Pos1.
        /// </summary>
        private void SetCfgFileLinkerSetting2(CfgSaveFile cfgSave, string startIoNumber, UInt16 unitID)
        {
            // The same cache RestoreCfgSetting2 and ReloadSetting store into.
            LinkerSetting2Info setting2 = DataManager.SelectLinkerSetting2Info(startIoNumber, unitID);
            if (setting2 != null)
            {
                // None state means the setting is left out, as for setting1.
                if (setting2.state != LinkerSetting2Info.SettingState.None)
                {
                    LinkerSetting2Node setting2Node = new LinkerSetting2Node();
                    setting2Node.StartIoNumber = startIoNumber;
                    setting2Node.unit_id = unitID.ToString("X4");
                    setting2Node.chInfo[0] = new ChInfoSetting2Node();
                    // Zero positions are dropped, so the written list has no gaps.
                    if (setting2.ch0PdIoPos1 != 0)
                    {
                        setting2Node.chInfo[0].position.Add(setting2.ch0PdIoPos1.ToString("X2"));
                    }
                    if (setting2.ch0PdIoPos2 != 0)
                    {
                        setting2Node.chInfo[0].position.Add(setting2.ch0PdIoPos2.ToString("X2"));
                    }
                    if (setting2.ch0PdIoPos3 != 0)
                    {
                        setting2Node.chInfo[0].position.Add(setting2.ch0PdIoPos3.ToString("X2"));
                    }
                    if (setting2.ch0PdIoPos4 != 0)
                    {
                        setting2Node.chInfo[0].position.Add(setting2.ch0PdIoPos4.ToString("X2"));
                    }
                    if (setting2.ch0PdIoPos5 != 0)
                    {
                        setting2Node.chInfo[0].position.Add(setting2.ch0PdIoPos5.ToString("X2"));
                    }
                    // Start and end are written together, so a saved range always has both ends
                    // and restores with its check box on.
                    if (setting2.ch0Pd1Setting)
                    {
                        setting2Node.chInfo[0].sensing1_start = setting2.ch0Pd1StartPos.ToString("X2");
                        setting2Node.chInfo[0].sensing1_end = setting2.ch0Pd1EndPos.ToString("X2");
                    }
                    if (setting2.ch0Pd2Setting)
                    {
                        setting2Node.chInfo[0].sensing2_start = setting2.ch0Pd2StartPos.ToString("X2");
                        setting2Node.chInfo[0].sensing2_end = setting2.ch0Pd2EndPos.ToString("X2");
                    }
                    // Written whether or not it is zero.
                    setting2Node.chInfo[0].in_led = setting2.ch0InLed.ToString("X2");

                    setting2Node.chInfo[1] = new ChInfoSetting2Node();
                    // Channel 1 is written by the same rules as channel 0.
                    if (setting2.ch1PdIoPos1 != 0)
                    {
                        setting2Node.chInfo[1].position.Add(setting2.ch1PdIoPos1.ToString("X2"));
                    }
                    if (setting2.ch1PdIoPos2 != 0)
                    {
                        setting2Node.chInfo[1].position.Add(setting2.ch1PdIoPos2.ToString("X2"));
                    }
                    if (setting2.ch1PdIoPos3 != 0)
                    {
                        setting2Node.chInfo[1].position.Add(setting2.ch1PdIoPos3.ToString("X2"));
                    }
                    if (setting2.ch1PdIoPos4 != 0)
                    {
                        setting2Node.chInfo[1].position.Add(setting2.ch1PdIoPos4.ToString("X2"));
                    }
                    if (setting2.ch1PdIoPos5 != 0)
                    {
                        setting2Node.chInfo[1].position.Add(setting2.ch1PdIoPos5.ToString("X2"));
                    }
                    if (setting2.ch1Pd1Setting)
                    {
                        setting2Node.chInfo[1].sensing1_start = setting2.ch1Pd1StartPos.ToString("X2");
                        setting2Node.chInfo[1].sensing1_end = setting2.ch1Pd1EndPos.ToString("X2");
                    }
                    if (setting2.ch1Pd2Setting)
                    {
                        setting2Node.chInfo[1].sensing2_start = setting2.ch1Pd2StartPos.ToString("X2");
                        setting2Node.chInfo[1].sensing2_end = setting2.ch1Pd2EndPos.ToString("X2");
                    }
                    setting2Node.chInfo[1].in_led = setting2.ch1InLed.ToString("X2");

                    // The first entry for a unit ID wins, as for setting1.
                    if (cfgSave.setting2.ContainsKey(setting2Node.unit_id))
                    {
                        return;
                    }
                    cfgSave.setting2.Add(setting2Node.unit_id, setting2Node);
                }
            }
        }

        /// <summary>
        /// Adds the on-request data of every device of one linker, taken from the cache. Each
        /// device with a channel number other than -1 fills the odInfo entry of that channel. The
        /// section entry is added even when no device qualifies, keyed by the four-digit unit ID
        /// with the first one kept.
        /// </summary>
        private void SetCfgFileDeviceSetting(CfgSaveFile cfgSave, string startIoNumber, UInt16 unitID)
        {
            // Without cached linker info nothing is added for this unit.
            IolLinkerInfo linkInfo = DataManager.SelectIolLinkerInfo(startIoNumber, unitID);
            if (linkInfo != null)
            {
                // Created before the device loop, so the unit gets an entry even with no devices.
                DeviceSettingNode devNode = new DeviceSettingNode();
                devNode.StartIoNumber = startIoNumber;
                devNode.unit_id = unitID.ToString("X4");
                // Devices are visited in cache order; a later device with the same channel
                // replaces the earlier one's entry.
                foreach (DeviceSettingInfo odInfoSetting in linkInfo.deviceInfo)
                {
                    // -1 marks a device without a channel, which is not saved.
                    if (-1 != odInfoSetting.devCh)
                    {
                        // The channel number is the array position, which restore reads back as
                        // devCh 0 and 1.
                        devNode.odInfo[odInfoSetting.devCh] = new OnRequestDataInfoNode();
                        devNode.odInfo[odInfoSetting.devCh].indexList.Clear();
                        // One file entry per cached column, in cache order.
                        foreach (ODColumnInfo odColumnInfo in odInfoSetting.onRequestData.odList)
                        {
                            DeviceParameterNode odInfoIndex = new DeviceParameterNode();
                            // Index as four hex digits and sub-index as two, matching the parse in
                            // RestoreCfgDeviceSetting.
                            odInfoIndex.index = odColumnInfo.index.ToString("X4");
                            odInfoIndex.subIndex = odColumnInfo.subIndex.ToString("X2");
                            foreach (UInt16 wordData in odColumnInfo.rwData)
                            {
                                // Each 16-bit rwData word is written low byte first,
                                // space-separated: 0x1234 becomes "34 12" and 0x0034 becomes
                                // "34 00". Restore pairs the tokens back up two at a time.
                                odInfoIndex.data = odInfoIndex.data + (wordData & 0xFF).ToString("X2");
                                odInfoIndex.data = odInfoIndex.data + " ";
                                odInfoIndex.data = odInfoIndex.data + ((wordData & 0xFF00) >> 8).ToString("X2");
                                odInfoIndex.data = odInfoIndex.data + " ";
                            }
                            // Removes the trailing space left after the last byte.
                            odInfoIndex.data = odInfoIndex.data.Trim();
                            devNode.odInfo[odInfoSetting.devCh].indexList.Add(odInfoIndex);
                        }
                    }
                }
                // Same duplicate rule as the other sections: the first entry per unit ID is kept.
                if (cfgSave.deviceSetting.ContainsKey(devNode.unit_id))
                {
                    return;
                }
                cfgSave.deviceSetting.Add(devNode.unit_id, devNode);
            }
        }

        /// <summary>
        /// Fills ioInfo from the template IO section. Positions from 0 to 64 are added in file
        /// order, with zeros allowed but a repeated nonzero value rejected, and stop after four.
        /// Sensing ranges must have both ends positive, then sorted, or both 0. The level-2 range
        /// is read only for unit IDs below 0x600.
        /// </summary>
        private int GetCfgTemplateIoInfo(CfgLoadFile cfgLoad, TemplateIoInfo ioInfo, int unitID)
        {
            // Repeats the caller's check so the method fails cleanly if called on its own.
            if (!cfgLoad.templateIoInfo_state)
            {
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            try
            {
                int check;
                // For example "03", "00", "00", "07" gives four positions 3, 0, 0, 7, while "03",
                // "03" gives CFG_DATA_ERR.
                for (int index = 0; index < cfgLoad.templateIoInfo.position.Count; index++)
                {
                    // ファイルからIO情報を読込
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.position[index], 16);
                    // A value outside 0 to 64 makes the whole file invalid.
                    if (0 <= check && 64 >= check)
                    {
                        // 重複の場合は、ファイル異常
                        if (ioInfo.position.Contains(check) && check != 0)
                        {
                            // ファイル異常
                            return (int)EnumResult.CFG_DATA_ERR;
                        }

                        // Zero is added like any other value, unlike RestoreCfgTemplateIoInfo,
                        // which skips it.
                        ioInfo.position.Add(check);
                        // IOリストが満タンとなったらループ終了
                        if (4 > ioInfo.position.Count)
                        {
                            continue;
                        }
                        // The fourth position ends the loop; further entries are not read.
                        break;
                    }

                    // ファイル異常
                    return (int)EnumResult.CFG_DATA_ERR;
                }

                // 検出レベル１設定読込
                if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing1_start))
                {
                    // Values outside 0 to 64 are rejected; non-hex text throws and is caught
                    // below.
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing1_start, 16);
                    if (0 <= check && 64 >= check)
                    {
                        ioInfo.sensing1_start = check;
                    }
                    else
                    {
                        return (int)EnumResult.CFG_DATA_ERR;
                    }
                }
                if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing1_end))
                {
                    check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing1_end, 16);
                    if (0 <= check && 64 >= check)
                    {
                        ioInfo.sensing1_end = check;
                    }
                    else
                    {
                        return (int)EnumResult.CFG_DATA_ERR;
                    }
                }

                // 検出レベル１、正負チェック
                if (-1 != ioInfo.sensing1_start || -1 != ioInfo.sensing1_end)
                {
                    // The -1 checks treat -1 as not given; when neither end is in the file the
                    // fields keep whatever TemplateIoInfo starts with.
                    if (0 < ioInfo.sensing1_start && 0 < ioInfo.sensing1_end)
                    {
                        check = Math.Max(ioInfo.sensing1_start, ioInfo.sensing1_end);
                        ioInfo.sensing1_start = Math.Min(ioInfo.sensing1_start, ioInfo.sensing1_end);
                        ioInfo.sensing1_end = check;
                    }
                    else
                    {
                        // A single end, or zero paired with a positive value, is rejected; for
                        // example start 16 with end -1 fails.
                        if (ioInfo.sensing1_start != 0 || ioInfo.sensing1_end != 0)
                        {
                            return (int)EnumResult.CFG_DATA_ERR;
                        }
                    }
                }

                //Stanby2.0
                if (unitID < 0x600)
                {
                    // 検出レベル２読込
                    if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing2_start))
                    {
                        // Only reached for unit IDs below 0x600; for others the file's level-2
                        // range is ignored and the fields keep their initial values.
                        check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing2_start, 16);
                        if (0 <= check && 64 >= check)
                        {
                            ioInfo.sensing2_start = check;
                        }
                        else
                        {
                            return (int)EnumResult.CFG_DATA_ERR;
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(cfgLoad.templateIoInfo.sensing2_end))
                    {
                        check = Convert.ToInt32(cfgLoad.templateIoInfo.sensing2_end, 16);
                        if (0 <= check && 64 >= check)
                        {
                            ioInfo.sensing2_end = check;
                        }
                        else
                        {
                            return (int)EnumResult.CFG_DATA_ERR;
                        }
                    }

                    // 検出レベル２、正負チェック
                    if (-1 != ioInfo.sensing2_start || -1 != ioInfo.sensing2_end)
                    {
                        // Sorted like level 1, so 0x30 and 0x10 become 16 and 48.
                        if (0 < ioInfo.sensing2_start && 0 < ioInfo.sensing2_end)
                        {
                            check = Math.Max(ioInfo.sensing2_start, ioInfo.sensing2_end);
                            ioInfo.sensing2_start = Math.Min(ioInfo.sensing2_start, ioInfo.sensing2_end);
                            ioInfo.sensing2_end = check;
                        }
                        else
                        {
                            if (ioInfo.sensing2_start != 0 || ioInfo.sensing2_end != 0)
                            {
                                return (int)EnumResult.CFG_DATA_ERR;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Values set before the exception stay in ioInfo.
                UtilityLogOut.Instance.errorLogOut("[GetCfgTemplateIoInfo] Convert error, Exception={0}", ex.Message);
                return (int)EnumResult.CFG_DATA_ERR;
            }
            // All positions and ranges passed their checks.
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// Fills odInfo with one parameter per file entry, in file order, decoding each index,
        /// sub-index and byte list from hex. Any parse error returns CFG_DATA_ERR with the entries
        /// added so far left in place.
        /// </summary>
        private int GetCfgTemplateOdInfo(CfgLoadFile cfgLoad, TemplateOnRequestDataInfo odInfo)
        {
            // Repeats the caller's check so the method fails cleanly if called on its own.
            if (!cfgLoad.templateOdInfo_state)
            {
                return (int)EnumResult.CFG_EXCLUDED_ERR;
            }

            try
            {
                // One parameter per entry; there is no limit on the count and no duplicate check.
                foreach (DeviceParameterNode setting in cfgLoad.templateOdInfo.indexList)
                {
                    // ファイルからODデータを読込
                    TemplateDeviceParameter param = new TemplateDeviceParameter();
                    // Four-digit index and two-digit sub-index, parsed with base 16.
                    param.index = Convert.ToInt16(setting.index, 16);
                    param.subIndex = Convert.ToInt16(setting.subIndex, 16);
                    // Bytes in low-then-high order, as SetCfgFileDeviceSetting writes them.
                    string[] dataByte = setting.data.Split(' ');
                    // Two tokens per pass, as in RestoreCfgDeviceSetting: "34 12" gives 0x1234,
                    // and a lone last token gives its own value.
                    for (int index = 0; index < dataByte.Length; index++)
                    {
                        string tmp = dataByte[index];
                        index++;
                        if (index < dataByte.Length)
                        {
                            tmp = dataByte[index] + tmp;

                        }
                        // A token pair longer than four hex digits, or non-hex text, throws and
                        // ends the method with CFG_DATA_ERR.
                        param.data.Add(Convert.ToUInt16(tmp, 16));
                    }
                    // Added only after all its data words parsed, so a failing entry is not added.
                    odInfo.indexList.Add(param);

                }
            }
            catch (Exception ex)
            {
                // Entries added before the failure remain in odInfo.
                UtilityLogOut.Instance.errorLogOut("[GetCfgTemplateOdInfo] Convert error, Exception={0}", ex.Message);
                return (int)EnumResult.CFG_DATA_ERR;
            }
            // Every entry was decoded.
            return (int)EnumResult.SUCCESS;
        }
    }
}
