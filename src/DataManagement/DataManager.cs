/*
 * Acts as the program's single store of linker settings and as the builder of selection lists. The
 * static constructor creates the one instance and an IolLinkerInfoTable that every static method
 * shares. Each Make...Mst method returns a new two-column string DataTable (ID, VALUE), filled
 * either from IniCpuSeries lookups numbered from 1 or from fixed resource strings. The
 * AddIolLinkerInfo overloads fetch an entry from the shared table by start I/O number and unit ID
 * and apply the given settings to the part matching the argument's type. The Select methods fetch
 * the same entries and return one part, or null.
 */
using IOLCfgTool.FileControl;
using System.Collections.Generic;
using System.Data;

using Resource = IOLCfgTool.Resource;

namespace IOLCfgTool.DataManagement
{
    /// <summary>
    /// マスタデータクラス
    /// </summary>
    public class DataManager
    {
        #region privateフィールド
        /// <summary>
        /// 唯一のマスタデータインスタンス
        /// </summary>
        private static DataManager mInstance;

        /// <summary>
        /// IO-Linkerマスタ
        /// </summary>
        private static IolLinkerInfoTable mIoLinkrInfoTbl;

        #endregion

        #region staticコンストラクタ
        /// <summary>
        /// staticコンストラクタ
        /// </summary>
        static DataManager()
        {
            // Runs once, before the first use of Instance or any static member, so the shared
            // table exists before any Add or Select call. The instance has no fields of its own,
            // so Instance and the static methods all work on this one table.
            mInstance = new DataManager();
            mIoLinkrInfoTbl = new IolLinkerInfoTable();
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataManager()
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// マスタデータ取得
        /// </summary>
        public static DataManager Instance
        {
            // Returns the same object on every call, the one made by the static constructor.
            get { return mInstance; }
        }
        #endregion

        #region CPUシリーズリスト
        /// <summary>
        /// CPUシリーズマスタ作成
        /// </summary>
        /// <returns>CPUシリーズリスト</returns>
        public static DataTable MakeCpuSeriesMst()
        {
            // ID holds the CPU series name and VALUE its 1-based number, both stored as strings.
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            string cpuSeries;

            // Tries numbers 1 to 256 (i + 1) and stops at the first number whose name is empty, so
            // a gap ends the list. Example: if numbers 1 to 3 have names and 4 gives "", the table
            // has three rows with VALUE "1", "2" and "3".
            for (ushort i = 0; i < 0x100; i++)
            {
                // i + 1 stays within 1 to 256, so the cast to ushort never wraps.
                cpuSeries = IniCpuSeries.Instance.GetCpuName((ushort)(i + 1));
                if ("" == cpuSeries) { break; }

                // Each pass adds exactly one row before writing to it, so the new row's index
                // equals i and Rows[i] addresses it.
                table.Rows.Add(table.NewRow());
                table.Rows[i][0] = cpuSeries;               // CPUシリーズ
                // VALUE is the number passed to GetCpuName, not the zero-based row position.
                table.Rows[i][1] = (i + 1).ToString();      // CPUシリーズ値
            }
            // Holds only the two columns and no rows when number 1 already gives an empty name.
            return table;
        }
        #endregion

        #region 接続方式リスト
        /// <summary>
        /// 接続方式マスタ作成
        /// </summary>
        /// <returns>接続方式リスト</returns>
        public static DataTable MakeConnectMethodMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            string connMethod;

            // Only numbers 1 and 2 are asked for, so the table has at most two rows, and fewer if
            // an empty name comes first.
            for (ushort i = 0; i < 2; i++)
            {
                connMethod = IniCpuSeries.Instance.GetUnitTypeName((ushort)(i + 1));
                if ("" == connMethod) { break; }

                table.Rows.Add(table.NewRow());
                table.Rows[i][0] = connMethod;               // 接続方式
                // As in the CPU list, VALUE is the 1-based number given to GetUnitTypeName.
                table.Rows[i][1] = (i + 1).ToString();      // 接続方式値
            }
            // Holds zero, one or two rows, depending on where the first empty name appears.
            return table;
        }
        #endregion

        #region ターゲットモデルの製品名リスト
        /// <summary>
        /// ターゲットモデルの製品名マスタ作成
        /// </summary>
        /// <returns>ターゲットモデル(製品名)リスト</returns>
        public static DataTable MakeMultiCpuTargetModelMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            string targetModelName;

            // Same scan as the CPU series list: numbers 1 to 256, ending at the first empty target
            // model name.
            for (ushort i = 0; i < 0x100; i++)
            {
                targetModelName = IniCpuSeries.Instance.GetTargetModelName((ushort)(i + 1));
                if ("" == targetModelName) { break; }

                table.Rows.Add(table.NewRow());
                table.Rows[i][0] = targetModelName;         // ターゲットモデル名
                table.Rows[i][1] = (i + 1).ToString();      // ターゲットモデル値
            }
            // Empty when the very first lookup returns an empty name.
            return table;
        }
        #endregion

        #region 通信モードリスト
        /// <summary>
        /// 通信モードマスタ作成
        /// </summary>
        /// <returns>通信モードリスト</returns>
        public static DataTable MakeCommModeMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            // Keys are the displayed labels "n : text" and values the bare resource text. The
            // number prefix keeps every key distinct even if two resource texts were equal, since
            // Dictionary.Add throws ArgumentException on a duplicate key.
            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_COMM_MODE0, Resource.IDS_MST_COMM_MODE0);
            tableValue.Add("1 : " + Resource.IDS_MST_COMM_MODE1, Resource.IDS_MST_COMM_MODE1);
            tableValue.Add("2 : " + Resource.IDS_MST_COMM_MODE2, Resource.IDS_MST_COMM_MODE2);
            tableValue.Add("3 : " + Resource.IDS_MST_COMM_MODE3, Resource.IDS_MST_COMM_MODE3);
            tableValue.Add("4 : " + Resource.IDS_MST_COMM_MODE4, Resource.IDS_MST_COMM_MODE4);
            tableValue.Add("5 : " + Resource.IDS_MST_COMM_MODE5, Resource.IDS_MST_COMM_MODE5);

            // Counts rows because foreach over a Dictionary gives no position; each pass adds one
            // row, so index always names the row just added.
            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                // Example: the entry labelled 2 yields an ID of "2 : " followed by the mode text,
                // and a VALUE of the mode text alone, so a selected VALUE is the text, not the
                // number.
                table.Rows[index][0] = entry.Key;     // 通信モード名
                table.Rows[index][1] = entry.Value;   // 通信モードの値
                index++;
            }
            // A new table is built on each call, so changes a caller makes to it do not reach
            // later calls.
            return table;
        }
        #endregion

        #region 機器交換モードリスト
        /// <summary>
        /// 機器交換モードマスタ作成
        /// </summary>
        /// <returns>機器交換モードリスト</returns>
        public static DataTable MakeDevExchangeMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            // Three entries labelled 0 to 2, turned into rows the same way as the communication
            // mode list.
            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_DEV_EXCHANGE0, Resource.IDS_MST_DEV_EXCHANGE0);
            tableValue.Add("1 : " + Resource.IDS_MST_DEV_EXCHANGE1, Resource.IDS_MST_DEV_EXCHANGE1);
            tableValue.Add("2 : " + Resource.IDS_MST_DEV_EXCHANGE2, Resource.IDS_MST_DEV_EXCHANGE2);

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // 機器交換モード名
                table.Rows[index][1] = entry.Value;   // 機器交換モード値
                index++;
            }
            return table;
        }
        #endregion

        #region ディジタルINP時リスト
        /// <summary>
        /// ディジタルINP時マスタ作成
        /// </summary>
        /// <returns>ディジタルINP時リスト</returns>
        public static DataTable MakeDigtalTimeMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_DIGTAL_TIME0, Resource.IDS_MST_DIGTAL_TIME0);
            // The label number is the list position, not the resource's suffix: position 1 shows
            // the TIME3 text and position 6 the TIME8 text.
            tableValue.Add("1 : " + Resource.IDS_MST_DIGTAL_TIME3, Resource.IDS_MST_DIGTAL_TIME3);
            tableValue.Add("2 : " + Resource.IDS_MST_DIGTAL_TIME4, Resource.IDS_MST_DIGTAL_TIME4);
            tableValue.Add("3 : " + Resource.IDS_MST_DIGTAL_TIME5, Resource.IDS_MST_DIGTAL_TIME5);
            tableValue.Add("4 : " + Resource.IDS_MST_DIGTAL_TIME6, Resource.IDS_MST_DIGTAL_TIME6);
            tableValue.Add("5 : " + Resource.IDS_MST_DIGTAL_TIME7, Resource.IDS_MST_DIGTAL_TIME7);
            tableValue.Add("6 : " + Resource.IDS_MST_DIGTAL_TIME8, Resource.IDS_MST_DIGTAL_TIME8);

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // ディジタルINP時名
                table.Rows[index][1] = entry.Value;   // ディジタルINP時値
                index++;
            }
            // Seven rows, with IDs labelled 0 to 6.
            return table;
        }
        #endregion

        #region センサ感度リスト
        /// <summary>
        /// センサ感度リスト作成
        /// </summary>
        /// <returns>センサ感度リスト</returns>
        public static DataTable MakeSensingLvMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            // Two entries, one per channel, labelled 0 and 1.
            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_SENSINGLV_CH0, Resource.IDS_MST_SENSINGLV_CH0);
            tableValue.Add("1 : " + Resource.IDS_MST_SENSINGLV_CH1, Resource.IDS_MST_SENSINGLV_CH1);

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // センサ感度名
                table.Rows[index][1] = entry.Value;   // センサ感度値
                index++;
            }
            return table;
        }
        #endregion

        #region 時分秒チェンジバイトのリスト
        /// <summary>
        /// 時分秒チェンジバイトのリスト
        /// </summary>
        /// <returns>時分秒チェンジバイトリスト</returns>
        public static DataTable MakeChangeByteMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            // Two entries labelled 0 and 1; VALUE again holds the bare resource text.
            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_CHANGE_BYTE0, Resource.IDS_MST_CHANGE_BYTE0);
            tableValue.Add("1 : " + Resource.IDS_MST_CHANGE_BYTE1, Resource.IDS_MST_CHANGE_BYTE1);

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // 時分秒チェンジバイト名
                table.Rows[index][1] = entry.Value;   // 時分秒チェンジバイト値
                index++;
            }
            return table;
        }
        #endregion

        #region 使用CH設定リスト
        /// <summary>
        /// 使用CH設定リスト作成
        /// </summary>
        /// <returns>使用CH設定リスト</returns>
        public static DataTable MakeUseChSettingMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            // Entry 0 selects both channels, and entries 1 and 2 a single channel (SequencerManager
            // reads CH0 unless the value is 2 and CH1 unless it is 1).
            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_USE_CH_SETTING0, Resource.IDS_MST_USE_CH_SETTING0);       // CH0・CH1 2点
            tableValue.Add("1 : " + Resource.IDS_MST_USE_CH_SETTING1, Resource.IDS_MST_USE_CH_SETTING1);       // CH0のみ(1点)
            tableValue.Add("2 : " + Resource.IDS_MST_USE_CH_SETTING2, Resource.IDS_MST_USE_CH_SETTING2);       // CH1のみ(1点)

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // 使用CH設定名
                table.Rows[index][1] = entry.Value;   // 使用CH設定値
                index++;
            }
            return table;
        }
        #endregion

        #region 不用CH設定リスト
        /// <summary>
        /// 不用CH設定リスト作成
        /// </summary>
        /// <returns>不用CH設定リスト</returns>
        public static DataTable MakeDeviceChangeMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            // Four entries labelled 0 to 3.
            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING0, Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING0);
            tableValue.Add("1 : " + Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING1, Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING1);
            tableValue.Add("2 : " + Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING2, Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING2);
            tableValue.Add("3 : " + Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING3, Resource.IDS_MST_DEVICE_CHANGE_CH_SETTING3);

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // 不用CH設定名
                table.Rows[index][1] = entry.Value;   // 不用CH設定値
                index++;
            }
            // Four rows, built the same way as the other fixed lists.
            return table;
        }
        #endregion

        #region センシングビット通信完了リスト
        /// <summary>
        /// センシングビット通信完了リスト作成
        /// </summary>
        /// <returns>センシングビット通信完了リスト</returns>
        public static DataTable MakeSensBitCommMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_SENSING_BIT_COMM_SETTING0, Resource.IDS_MST_SENSING_BIT_COMM_SETTING0);       // 出力しない
            tableValue.Add("1 : " + Resource.IDS_MST_SENSING_BIT_COMM_SETTING1, Resource.IDS_MST_SENSING_BIT_COMM_SETTING1);       // 出力する

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // センシングビット通信完了名
                table.Rows[index][1] = entry.Value;   // センシングビット通信完了値
                index++;
            }
            return table;
        }
        #endregion

        #region 入力スロットLED点灯条件リスト
        /// <summary>
        /// 入力スロットLED点灯条件リスト作成
        /// </summary>
        /// <returns>入力スロットLED点灯条件リスト</returns>
        public static DataTable MakeInLedMst()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("VALUE", typeof(string));

            Dictionary<string, string> tableValue = new Dictionary<string, string>();
            tableValue.Add("0 : " + Resource.IDS_MST_IN_LED_SETTING0, Resource.IDS_MST_IN_LED_SETTING0);       // CH1モニタ値異常，CH2モニタ値異常でON
            tableValue.Add("1 : " + Resource.IDS_MST_IN_LED_SETTING1, Resource.IDS_MST_IN_LED_SETTING1);       // CH2モニタ値異常でON
            tableValue.Add("2 : " + Resource.IDS_MST_IN_LED_SETTING2, Resource.IDS_MST_IN_LED_SETTING2);       // CH1モニタ値異常でON
            tableValue.Add("3 : " + Resource.IDS_MST_IN_LED_SETTING3, Resource.IDS_MST_IN_LED_SETTING3);       // CH1モニタ値正常でON
            tableValue.Add("4 : " + Resource.IDS_MST_IN_LED_SETTING4, Resource.IDS_MST_IN_LED_SETTING4);       // CH2モニタ値正常でON
            tableValue.Add("5 : " + Resource.IDS_MST_IN_LED_SETTING5, Resource.IDS_MST_IN_LED_SETTING5);       // CH1，CH2のモニタ両方が正常でON

            int index = 0;
            foreach (var entry in tableValue)
            {
                table.Rows.Add(table.NewRow());
                table.Rows[index][0] = entry.Key;     // 入力スロットLED点灯条件名
                table.Rows[index][1] = entry.Value;   // 入力スロットLED点灯条件値
                index++;
            }
            // Six rows; VALUE is the resource text, not the label number.
            return table;
        }
        #endregion

        #region IO-Linkerマスタ
        /// <summary>
        /// IO-Linker情報初期化
        /// </summary>
        public static void ClearIolLinkerInfo() { mIoLinkrInfoTbl.ClearIolLinkerInfo(); }

        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="lUnitID">ユニットID</param>
        /// <returns>格納したIO-Linker情報</returns>
        public static DataManagement.IolLinkerInfo AddIolLinkerInfo(string startIoNumber, int lUnitID) { return mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, lUnitID); }

        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="lUnitID">ユニットID</param>
        /// <param name="setInfo">設定情報</param>
        /// <returns>現在登録しているIO-Linker情報</returns>
        public static DataManagement.IolLinkerInfo AddIolLinkerInfo(
            string startIoNumber, int lUnitID, DataManagement.IolLinkerInfo setInfo)
        {

            // Fetches the entry for this start I/O number and unit ID from the shared table. A
            // null result ends the call with null, so callers must test the return value.
            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, lUnitID);

            if (null == iolInfo) { return null; }
            // Applies setInfo to the fetched entry through SetIolLinkerInfo; the return value is
            // the entry obtained from the table, not setInfo.
            iolInfo.SetIolLinkerInfo(setInfo);

            return iolInfo;
        }
        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="lUnitID">ユニットID</param>
        /// <param name="setInfo">設定情報</param>
        /// <returns>現在登録しているIO-Linker情報</returns>
        public static DataManagement.LinkerSetting1Info AddIolLinkerInfo(
            string startIoNumber, int lUnitID, DataManagement.LinkerSetting1Info setInfo)
        {

            // Same lookup as above; on success only the setting1Info part receives setInfo.
            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, lUnitID);

            if (null == iolInfo) { return null; }
            iolInfo.setting1Info.SetLinkerSetting1Info(setInfo);

            // Returns only the sub-object, so a caller that needs the whole entry has to call
            // SelectIolLinkerInfo.
            return iolInfo.setting1Info;
        }
        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="lUnitID">ユニットID</param>
        /// <param name="setInfo">設定情報</param>
        /// <returns>現在登録しているIO-Linker情報</returns>
        public static DataManagement.LinkerSetting2Info AddIolLinkerInfo(
            string startIoNumber, int lUnitID, DataManagement.LinkerSetting2Info setInfo)
        {

            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, lUnitID);

            if (null == iolInfo) { return null; }
            // Only setting2Info receives setInfo, and the returned object is that part, not the
            // whole entry.
            iolInfo.setting2Info.SetLinkerSetting2Info(setInfo);

            return iolInfo.setting2Info;
        }
        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <param name="devCh">通信ポートCH(0/1)</param>
        /// <param name="setInfo">設定情報</param>
        /// <returns>現在登録しているデバイス設定情報内のOnRequestData情報</returns>
        public static DataManagement.OnRequestDataInfo AddIolLinkerInfo(
            string startIoNumber, int unitID,
            short devCh, DataManagement.DeviceSettingInfo setInfo)
        {

            // The table lookup comes before the channel check, so for a devCh other than 0 or 1
            // the table call has already run when null is returned.
            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, unitID);

            if (null == iolInfo) { return null; }
            if (devCh < 0 || devCh > 1) { return null; }
            // Stores the channel number in the device entry before the settings are applied, so
            // the entry records which of the two channels it is.
            iolInfo.deviceInfo[devCh].devCh = devCh;                        // デバイス情報にch番号を入れる

            iolInfo.deviceInfo[devCh].SetDeviceSettingInfo(setInfo);        // デバイス情報に設定

            // The whole device settings go in, yet only that channel's onRequestData part is
            // returned, as in every per-channel overload here.
            return iolInfo.deviceInfo[devCh].onRequestData;
        }
        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <param name="devCh">通信ポートCH(0/1)</param>
        /// <param name="setInfo">設定情報</param>
        /// <returns>現在登録しているデバイス設定情報内のOnRequestData情報</returns>
        public static DataManagement.OnRequestDataInfo AddIolLinkerInfo(
            string startIoNumber, int unitID,
            short devCh, DataManagement.ProcessDataInfo setInfo)
        {

            // Same lookup and channel check as the device settings overload; here only the
            // channel's processData part receives setInfo.
            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, unitID);

            if (null == iolInfo) { return null; }
            if (devCh < 0 || devCh > 1) { return null; }
            iolInfo.deviceInfo[devCh].devCh = devCh;                        // デバイス情報にch番号を入れる

            iolInfo.deviceInfo[devCh].processData.SetProcessDataInfo(setInfo);        // デバイス情報に設定

            // Returns onRequestData, not the processData that was just set.
            return iolInfo.deviceInfo[devCh].onRequestData;
        }
        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <param name="devCh">通信ポートCH(0/1)</param>
        /// <param name="setInfo">設定情報</param>
        /// <returns>現在登録しているデバイス設定情報内のOnRequestData情報</returns>
        public static DataManagement.OnRequestDataInfo AddIolLinkerInfo(
            string startIoNumber, int unitID,
            short devCh, DataManagement.EventDataInfo setInfo)
        {

            // Only the channel's eventData part receives setInfo; the result is still
            // onRequestData.
            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, unitID);

            if (null == iolInfo) { return null; }
            if (devCh < 0 || devCh > 1) { return null; }
            iolInfo.deviceInfo[devCh].devCh = devCh;                        // デバイス情報にch番号を入れる

            iolInfo.deviceInfo[devCh].eventData.SetEventDataInfo(setInfo);        // デバイス情報に設定

            return iolInfo.deviceInfo[devCh].onRequestData;
        }
        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <param name="devCh">通信ポートCH(0/1)</param>
        /// <param name="setInfo">OnReaquestDataInfo情報</param>
        /// <returns>現在登録しているデバイス設定情報内のOnRequestData情報</returns>
        public static DataManagement.OnRequestDataInfo AddIolLinkerInfo(
            string startIoNumber, int unitID,
            short devCh, DataManagement.OnRequestDataInfo setInfo)
        {

            // Same as the overloads above, but setInfo goes into onRequestData itself, so the
            // returned object is the part just updated.
            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, unitID);

            if (null == iolInfo) { return null; }
            if (devCh < 0 || devCh > 1) { return null; }
            iolInfo.deviceInfo[devCh].devCh = devCh;                        // デバイス情報にch番号を入れる

            iolInfo.deviceInfo[devCh].onRequestData.SetOnRequestDataInfo(setInfo);        // デバイス情報に設定

            return iolInfo.deviceInfo[devCh].onRequestData;
        }
        /// <summary>
        /// IO-Linker情報追加
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <param name="devCh">通信ポートCH(0/1)</param>
        /// <param name="setInfo">OnReaquestDataInfo情報</param>
        /// <returns>現在登録しているデバイス設定情報内のOnRequestData情報</returns>
        public static DataManagement.OnRequestDataInfo AddIolLinkerInfoRestore(
            string startIoNumber, int unitID,
            short devCh, DataManagement.OnRequestDataInfo setInfo)
        {

            // Differs from the plain OnRequestDataInfo overload by marking the channel's state as
            // Restore before applying setInfo; the plain overload leaves state as it was.
            DataManagement.IolLinkerInfo iolInfo = mIoLinkrInfoTbl.AddIolLinkerInfo(startIoNumber, unitID);

            if (null == iolInfo) { return null; }
            if (devCh < 0 || devCh > 1) { return null; }
            iolInfo.deviceInfo[devCh].devCh = devCh;                        // デバイス情報にch番号を入れる
            // Restore is one of DeviceSettingInfo.SettingState's values; this is the only method
            // in this class that writes state.
            iolInfo.deviceInfo[devCh].state = DeviceSettingInfo.SettingState.Restore;

            iolInfo.deviceInfo[devCh].onRequestData.SetOnRequestDataInfo(setInfo);        // デバイス情報に設定

            return iolInfo.deviceInfo[devCh].onRequestData;
        }
        /// <summary>
        /// IO-Linker情報取得
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <returns>指定の情報</returns>
        public static DataManagement.IolLinkerInfo SelectIolLinkerInfo(
            string startIoNumber, int unitID) { return mIoLinkrInfoTbl.SelectIolLinkerInfo(startIoNumber, unitID); }
        /// <summary>
        /// IO-Linker情報取得
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <returns>指定の情報</returns>
        public static DataManagement.LinkerSetting1Info SelectLinkerSetting1Info(
            string startIoNumber, int unitID)
        {
            // Null is returned when the table lookup returns null; otherwise the entry's
            // setting1Info is returned.
            DataManagement.IolLinkerInfo info = mIoLinkrInfoTbl.SelectIolLinkerInfo(startIoNumber, unitID);
            if (null == info) { return null; }

            return info.setting1Info;
        }
        /// <summary>
        /// IO-Linker情報取得
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <returns>指定の情報</returns>
        public static DataManagement.LinkerSetting2Info SelectLinkerSetting2Info(
            string startIoNumber, int unitID)
        {
            // Same as the setting1 lookup, but returns setting2Info.
            DataManagement.IolLinkerInfo info = mIoLinkrInfoTbl.SelectIolLinkerInfo(startIoNumber, unitID);
            if (null == info) { return null; }

            return info.setting2Info;
        }
        /// <summary>
        /// IO-Linker情報取得
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <param name="devCh">通信ポートCH(0/1)</param>
        /// <returns>指定の情報</returns>
        public static DataManagement.DeviceSettingInfo SelectDeviceSettingInfo(
            string startIoNumber, int unitID, short devCh)
        {
            // A missing entry and a channel other than 0 or 1 both give null, so null alone does
            // not tell the caller which check failed.
            DataManagement.IolLinkerInfo info = mIoLinkrInfoTbl.SelectIolLinkerInfo(startIoNumber, unitID);
            if (null == info) { return null; }
            if (devCh < 0 || devCh > 1) { return null; }

            // deviceInfo is indexed by channel: index 0 is CH0 and index 1 is CH1.
            return info.deviceInfo[devCh];
        }
        /// <summary>
        /// IO-Linker情報取得
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <param name="unitID">ユニットID</param>
        /// <param name="devCh">通信ポートCH(0/1)</param>
        /// <returns>指定の情報</returns>
        public static DataManagement.EventDataInfo SelectEventDataInfo(
            string startIoNumber, int unitID, short devCh)
        {
            // Same checks as SelectDeviceSettingInfo; on success only that channel's eventData is
            // returned.
            DataManagement.IolLinkerInfo info = mIoLinkrInfoTbl.SelectIolLinkerInfo(startIoNumber, unitID);
            if (null == info) { return null; }
            if (devCh < 0 || devCh > 1) { return null; }

            return info.deviceInfo[devCh].eventData;
        }
        #endregion



    }
}
