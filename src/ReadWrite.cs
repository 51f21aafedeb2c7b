/*
 * Plain data holders for linker units and their two device channels, plus a two-level table that
 * creates and looks up those units. IolLinkerInfoTable maps a start IO string and a unit ID to one
 * IolLinkerInfo. That unit owns two settings blocks, two DeviceSettingInfo channels and two sensor
 * state words. Each channel owns its process data, its event data and a list of on-request
 * entries. Most Set methods copy a source into the existing target and fill nested objects and
 * arrays in place, so references taken earlier keep seeing the new values.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace IOLCfgTool.DataManagement
{
    //デバイスチャンネル毎の設定情報
    public class DeviceSettingInfo
    {
        public enum SettingState
        {
            None = 0,   //無し
            Template,   //テンプレート取込
            Restore     //バックアップ復旧
        };

        //プロセスデータ情報
        private ProcessDataInfo mProcessData;
        //イベント情報
        private EventDataInfo mEventData;
        //オンリクエスト設定情報
        private OnRequestDataInfo mOnRequestData;

        /// <summary>
        /// Not assigned in the constructor, so a new instance starts at None (value 0) until
        /// SetDeviceSettingInfo or a caller sets it.
        /// </summary>
        public SettingState state { get; set; }
        public DeviceSettingInfo()
        {
            // The channel number starts at -1 rather than the default 0. The three nested objects
            // are created only here: their setters are private and SetDeviceSettingInfo copies
            // into them instead of replacing them.
            this.devCh = -1;
            //プロセスデータ情報初期化
            mProcessData = new ProcessDataInfo();
            //イベント情報初期化
            mEventData = new EventDataInfo();
            //オンリクエスト設定情報初期化
            mOnRequestData = new OnRequestDataInfo();
        }

        //デバイスチャンネルナンバー プロパティ
        public Int16 devCh { get; set; }
        //デバイスチャンネル製品名 プロパティ
        public String productName { get; set; }
        //デバイスチャンネルシリアルナンバー プロパティ
        public String serialNumber { get; set; }

        //プロセスデータ情報プロパティ
        public ProcessDataInfo processData
        {
            get { return mProcessData; }
            private set { mProcessData = value; }
        }
        //イベント情報プロパティ
        public EventDataInfo eventData
        {
            get { return mEventData; }
            private set { mEventData = value; }
        }
        //オンリクエスト情報プロパティ
        public OnRequestDataInfo onRequestData
        {
            get { return mOnRequestData; }
            private set { mOnRequestData = value; }
        }

        /// <summary>
        /// デバイスチャンネル設定情報設定
        /// </summary>
        /// <param name="setInfo"></param>
        public void SetDeviceSettingInfo(DeviceSettingInfo setInfo)
        {
            // A null source leaves this instance unchanged. Otherwise state, channel number and
            // both strings are assigned directly, and each nested object is filled through its own
            // Set method, so objects read earlier from processData, eventData or onRequestData
            // stay current.
            if (setInfo == null)
            {
                return;
            }
            this.state = setInfo.state;
            this.devCh = setInfo.devCh;
            this.productName = setInfo.productName;
            this.serialNumber = setInfo.serialNumber;
            this.mProcessData.SetProcessDataInfo(setInfo.processData);
            this.mEventData.SetEventDataInfo(setInfo.eventData);
            this.mOnRequestData.SetOnRequestDataInfo(setInfo.onRequestData);
        }
    }


    //プロセスデータ情報
    public class ProcessDataInfo
    {
        //入力データビット情報
        private Byte[] mPdInBit;
        //入力データワード情報
        private UInt16[] mPdInWord;

        /// <summary>
        /// The sizes are fixed at 8 input words and 10 bit bytes. SetProcessDataInfo writes into
        /// these arrays by position, so their lengths limit how many values a source can pass in.
        /// </summary>
        public ProcessDataInfo()
        {
            //プロセスデータ8ワードデータ生成
            mPdInWord = new UInt16[8];
            //バイトデータ10バイトデータ生成
            mPdInBit = new Byte[10];
        }
        //入力データワード情報プロパティ
        public UInt16[] pdInWord
        {
            get { return this.mPdInWord; }
            set { this.mPdInWord = value; }
        }

        //入力データビット情報プロパティ
        public Byte[] pdInBit
        {
            get { return this.mPdInBit; }
            set { this.mPdInBit = value; }
        }

        /// <summary>
        /// プロセスデータ情報設定
        /// </summary>
        /// <param name="setInfo">設定情報</param>
        public void SetProcessDataInfo(ProcessDataInfo setInfo)
        {
            if (setInfo == null)
            {
                return;
            }
            // Both loops copy by position into the existing arrays. For example, a source with 5
            // words overwrites pdInWord[0] to [4] and keeps [5] to [7] as they were. A source
            // longer than the target throws IndexOutOfRangeException after the earlier elements
            // are already written, and a null source array throws NullReferenceException.
            Int32 iNo = 0;
            foreach (UInt16 pd in setInfo.pdInWord)
            {
                this.pdInWord[iNo] = pd; iNo++;
            }
            iNo = 0;
            foreach (Byte pd in setInfo.pdInBit)
            {
                this.pdInBit[iNo] = pd; iNo++;
            }
        }
    }
    //イベント情報
    public class EventDataInfo
    {
        //イベントコード
        private UInt16[] mEventCode;
        //デバイスチャンネルナンバー
        private UInt16 mDevCh;

        /// <summary>
        /// Six event code words are filled by position in SetEventDataInfo. devCh here is an
        /// unsigned word starting at 0, unlike the signed DeviceSettingInfo.devCh, which starts at
        /// -1.
        /// </summary>
        public EventDataInfo()
        {
            //イベントコード6ワード分を生成
            mEventCode = new UInt16[6];
            mDevCh = 0;
        }

        //ステータスコード
        public UInt16 statusCode { get; set; }

        //イベントコードプロパティ
        public UInt16[] eventCode
        {
            get { return this.mEventCode; }
            set { this.mEventCode = value; }
        }

        //デバイスチャンネルナンバープロパティ
        public UInt16 devCh 
        {
            get { return this.mDevCh; }
            set { this.mDevCh = value; }
        }

        /// <summary>
        /// イベント情報設定
        /// </summary>
        /// <param name="setInfo">設定情報</param>
        public void SetEventDataInfo(EventDataInfo setInfo)
        {
            if (setInfo == null)
            {
                return;
            }
            // statusCode and devCh are assigned directly. eventCode is copied element by element
            // into the existing 6-word array, with the same length rule as SetProcessDataInfo: a
            // seventh source code throws after the first six are written, and fewer codes leave
            // the tail unchanged.
            this.statusCode = setInfo.statusCode;
            Int32 iNo=0;
            foreach (UInt16 pd in setInfo.eventCode)
            {
                this.eventCode[iNo] = pd; iNo++;
            }
            this.devCh = setInfo.devCh;
        }
    }
    //オンリクエスト呼出し情報
    public class OnRequestDataInfo
    {
        //オンリクエストODのリスト
        private List<ODColumnInfo> mOdList;

        /// <summary>
        /// The list is created once here. odList has a private setter, so callers change its
        /// contents but never the list itself.
        /// </summary>
        public OnRequestDataInfo()
        {
            //オンリクエストODのリストを生成
            mOdList = new List<ODColumnInfo>();
        }
        //オンリクエストOD情報のリスト
        public List<ODColumnInfo> odList
        {
            get { return this.mOdList; }
            private set { this.mOdList = value; }
        }
        /// <summary>
        /// オンリクエスト情報設定
        /// </summary>
        /// <param name="setInfo">設定情報</param>
        public void SetOnRequestDataInfo(OnRequestDataInfo setInfo)
        {
            if (setInfo == null)
            {
                return;
            }
            // Clearing first makes this a replacement rather than a merge: afterwards odList holds
            // as many entries as the source, in source order. Each entry is a new ODColumnInfo, so
            // later edits to source entries do not reach this list. A null source entry adds a
            // default entry (index -1, subIndex -1, no data). Passing this same instance as the
            // source empties the list.
            this.odList.Clear();
            foreach (ODColumnInfo od in setInfo.odList)
            {
                ODColumnInfo add=new ODColumnInfo();
                add.SetODColumnInfo(od);
                this.odList.Add(add);
            }
        }
    }

    //オンリクエスト呼出しOD
    public class ODColumnInfo
    {
        //読み書きデータ
        private List<UInt16> mRwData;

        /// <summary>
        /// index and subIndex start at -1 rather than 0. rwData is created here and afterwards only
        /// its contents change.
        /// </summary>
        public ODColumnInfo()
        {
            this.index = -1;
            this.subIndex = -1;
            this.mRwData = new List<UInt16>();
        }

        //インデックス
        public Int16 index { get; set; }
        //サブインデックス
        public Int16 subIndex { get; set; }

        //読み書きデータのリスト
        public List<UInt16> rwData
        {
            get { return this.mRwData; }
            private set { this.mRwData = value; }
        }
        //サイズ
        public UInt16 rwDataSize { get; set; }
        /// <summary>
        /// オンリクエストOD情報を受け取る
        /// </summary>
        /// <param name="setInfo">設定する情報</param>
        public void SetODColumnInfo(ODColumnInfo setInfo)
        {
            // rwDataSize is copied as stored, not recomputed from rwData.Count, so the two can
            // differ. For example, a source with three data words and rwDataSize 0 gives a copy
            // with the same three words and size 0.
            if (setInfo == null) { return; }
                //インデックス情報を受け取る
                this.index = setInfo.index;
            //サブインデックス情報を受け取る
            this.subIndex = setInfo.subIndex;
            // Clearing before AddRange replaces the previous words instead of appending to them.
            this.mRwData.Clear();
            this.mRwData.AddRange(setInfo.rwData);
            this.rwDataSize = setInfo.rwDataSize;
        }
    }

    //IO-Linkリンカー設定情報
    public class LinkerSetting1Info
    {
        public enum SettingState
        {
            None = 0,   //無し
            Read,       //読み込み
            Write,      //書き込み
            Restore     //データ元に戻す
        };

        /// <summary>
        /// A new instance starts at None. Within this class only SetLinkerSetting1Info assigns
        /// state.
        /// </summary>
        public SettingState state { get; set; }
        public UInt16 ch0CommMode { get; set; }
        public UInt16 ch0DigTime { get; set; }
        public UInt16 ch0IoDelay { get; set; }
        public UInt16 ch0DevMode { get; set; }
        public UInt16 ch1CommMode { get; set; }
        public UInt16 ch1DigTime { get; set; }
        public UInt16 ch1IoDelay { get; set; }
        public UInt16 ch1DevMode { get; set; }
        public UInt16 sensLvCH { get; set; }
        public UInt16 ch0ChangeByte { get; set; }
        public UInt16 ch1ChangeByte { get; set; }
        public UInt16 useCHSetting { get; set; }
        public UInt16 deviceChange { get; set; }
        public UInt16 sensBitComm { get; set; }

        /// <summary>
        /// Copies all fifteen properties, state included. There is no null check, so a null
        /// argument throws NullReferenceException at the first assignment, before any property has
        /// changed.
        /// </summary>
        public void SetLinkerSetting1Info(LinkerSetting1Info set1Info)
        {
            this.state = set1Info.state;
            this.ch0CommMode = set1Info.ch0CommMode;
            this.ch0DigTime = set1Info.ch0DigTime;
            this.ch0IoDelay = set1Info.ch0IoDelay;
            this.ch0DevMode = set1Info.ch0DevMode;
            this.ch1CommMode = set1Info.ch1CommMode;
            this.ch1DigTime = set1Info.ch1DigTime;
            this.ch1IoDelay = set1Info.ch1IoDelay;
            this.ch1DevMode = set1Info.ch1DevMode;
            this.sensLvCH = set1Info.sensLvCH;
            this.ch0ChangeByte = set1Info.ch0ChangeByte;
            this.ch1ChangeByte = set1Info.ch1ChangeByte;
            this.useCHSetting = set1Info.useCHSetting;
            this.deviceChange = set1Info.deviceChange;
            this.sensBitComm = set1Info.sensBitComm;
        }
    }

    /// <summary>
    /// Holds two channels, ch0 and ch1, each with the same fifteen members, plus state. All are
    /// plain auto properties with no range checks; nothing requires a start position to come before
    /// its end position.
    /// </summary>
    public class LinkerSetting2Info
    {
        public enum SettingState
        {
            None = 0,   //無し
            Read,       //読み込み
            Write,      //書き込み
            Restore     //データ元に戻す
        };

        public SettingState state { get; set; }
        public UInt16 ch0DevIoNum { get; set; }
        public UInt16 ch0PdIoPos1 { get; set; }
        public UInt16 ch0PdIoPos2 { get; set; }
        public UInt16 ch0PdIoPos3 { get; set; }
        public UInt16 ch0PdIoPos4 { get; set; }
        public UInt16 ch0PdIoPos5 { get; set; }
        public Boolean ch0Pd1Setting { get; set; }
        public UInt16 ch0Pd1StartPos { get; set; }
        public UInt16 ch0Pd1EndPos { get; set; }
        public Boolean ch0Pd2Setting { get; set; }
        public UInt16 ch0Pd2StartPos { get; set; }
        public UInt16 ch0Pd2EndPos { get; set; }
        public UInt16 ch0InLed { get; set; }
        public Boolean ch0Pd1ChackBox { get; set; }
        public Boolean ch0Pd2ChackBox { get; set; }
        public UInt16 ch1DevIoNum { get; set; }
        public UInt16 ch1PdIoPos1 { get; set; }
        public UInt16 ch1PdIoPos2 { get; set; }
        public UInt16 ch1PdIoPos3 { get; set; }
        public UInt16 ch1PdIoPos4 { get; set; }
        public UInt16 ch1PdIoPos5 { get; set; }
        public Boolean ch1Pd1Setting { get; set; }
        public UInt16 ch1Pd1StartPos { get; set; }
        public UInt16 ch1Pd1EndPos { get; set; }
        public Boolean ch1Pd2Setting { get; set; }
        public UInt16 ch1Pd2StartPos { get; set; }
        public UInt16 ch1Pd2EndPos { get; set; }
        public UInt16 ch1InLed { get; set; }
        public Boolean ch1Pd1ChackBox { get; set; }
        public Boolean ch1Pd2ChackBox{ get; set; }


        public void SetLinkerSetting2Info(LinkerSetting2Info set2Info)
        {
            // Unlike SetLinkerSetting1Info, a null source returns without changes. Otherwise all
            // 31 properties are copied: state first, then the ch0 group, then the ch1 group.
            if (set2Info == null)
            {
                return;
            }
            this.state = set2Info.state;
            this.ch0DevIoNum = set2Info.ch0DevIoNum;
            this.ch0PdIoPos1 = set2Info.ch0PdIoPos1;
            this.ch0PdIoPos2 = set2Info.ch0PdIoPos2;
            this.ch0PdIoPos3 = set2Info.ch0PdIoPos3;
            this.ch0PdIoPos4 = set2Info.ch0PdIoPos4;
            this.ch0PdIoPos5 = set2Info.ch0PdIoPos5;
            this.ch0Pd1Setting = set2Info.ch0Pd1Setting;
            this.ch0Pd1StartPos = set2Info.ch0Pd1StartPos;
            this.ch0Pd1EndPos = set2Info.ch0Pd1EndPos;
            this.ch0Pd2Setting = set2Info.ch0Pd2Setting;
            this.ch0Pd2StartPos = set2Info.ch0Pd2StartPos;
            this.ch0Pd2EndPos = set2Info.ch0Pd2EndPos;
            this.ch0InLed = set2Info.ch0InLed;
            this.ch0Pd1ChackBox = set2Info.ch0Pd1ChackBox;
            this.ch0Pd2ChackBox = set2Info.ch0Pd2ChackBox;
            this.ch1DevIoNum = set2Info.ch1DevIoNum;
            this.ch1PdIoPos1 = set2Info.ch1PdIoPos1;
            this.ch1PdIoPos2 = set2Info.ch1PdIoPos2;
            this.ch1PdIoPos3 = set2Info.ch1PdIoPos3;
            this.ch1PdIoPos4 = set2Info.ch1PdIoPos4;
            this.ch1PdIoPos5 = set2Info.ch1PdIoPos5;
            this.ch1Pd1Setting = set2Info.ch1Pd1Setting;
            this.ch1Pd1StartPos = set2Info.ch1Pd1StartPos;
            this.ch1Pd1EndPos = set2Info.ch1Pd1EndPos;
            this.ch1Pd2Setting = set2Info.ch1Pd2Setting;
            this.ch1Pd2StartPos = set2Info.ch1Pd2StartPos;
            this.ch1Pd2EndPos = set2Info.ch1Pd2EndPos;
            this.ch1InLed = set2Info.ch1InLed;
            this.ch1Pd1ChackBox = set2Info.ch1Pd1ChackBox;
            this.ch1Pd2ChackBox = set2Info.ch1Pd2ChackBox;
        }
    }



    //IO-Linkリンカー情報
    public class IolLinkerInfo
    {
        //IO-Linkリンカー設定情報1
        private LinkerSetting1Info mSetting1Info;
        //IO-Linkリンカー設定情報2
        private LinkerSetting2Info mSetting2Info;
        //デバイス情報
        private DeviceSettingInfo[] mDeviceInfo;
        //センサ状態
        private UInt16[] mSensState;

        //ユニットモデル
        public UInt16 unitModel { get; set; }
        //バージョン
        public UInt16 version { get; set; }

        /// <summary>
        /// Builds a unit with both settings blocks, two device channels and two zeroed sensor
        /// words, so every member is non-null as soon as the table creates the unit.
        /// </summary>
        public IolLinkerInfo()
        {
            int iNo = 0;
            //IO-Linkリンカー設定情報初期化
            mSetting1Info = new LinkerSetting1Info();
            //IO-Linkリンカー設定情報初期化
            mSetting2Info = new LinkerSetting2Info();
            //デバイス情報初期化
            mDeviceInfo =new DeviceSettingInfo[2];
            // The loop ignores dev, which is always null in the fresh array, and uses the
            // iteration only to advance iNo over both slots. Writing array elements inside a
            // foreach over that array is allowed because arrays, unlike List<T>, do not detect
            // modification.
            foreach (DeviceSettingInfo dev in mDeviceInfo)
            {
                mDeviceInfo[iNo] = new DeviceSettingInfo();
                iNo++;
            }
            //センサ状態初期化
            mSensState = new UInt16[2];

        }
        //IO-Linkリンカー設定情報1プロパティ
        public LinkerSetting1Info setting1Info
        {
            get { return mSetting1Info; }
            private set { mSetting1Info = value; }
        }

        //IO-Linkリンカー設定情報2プロパティ
        public LinkerSetting2Info setting2Info
        {
            get { return mSetting2Info; }
            private set { mSetting2Info = value; }
        }
        //デバイス情報プロパティ
        public DeviceSettingInfo[] deviceInfo
        {
            // The array cannot be replaced from outside, but because the array itself is returned,
            // callers can reassign its two elements.
            get { return mDeviceInfo; }
            private set { mDeviceInfo = value; }
        }
        //センサ状態プロパティ
        public UInt16[] sensState{
            // Unlike deviceInfo, sensState has a public setter, so callers may replace the whole
            // array, including with one of another length.
            get { return mSensState; }
            set { mSensState = value; }
        }

        /// <summary>
        /// IO-Linkリンカー情報設定
        /// </summary>
        /// <param name="setInfo"></param>
        public void SetIolLinkerInfo(IolLinkerInfo setInfo)
        {
            // Copies only unitModel and version; the settings blocks, device channels and sensor
            // state are left as they are. A null source throws NullReferenceException.
            this.unitModel = setInfo.unitModel;
            this.version = setInfo.version;
        }


    }

    //IO-Linkリンカー情報テーブル
    public class IolLinkerInfoTable
    {
        //IO-Linkリンカー情報
        private Dictionary<string, Dictionary<int, IolLinkerInfo>> mCpuUnder;
        /// <summary>
        /// The outer key is the start IO string and the inner key is the unit ID. The same unit ID
        /// under two different start IO strings therefore gives two separate entries.
        /// </summary>
        public IolLinkerInfoTable()
        {
            //CPUユニット下のIO-Linkリンカー情報初期化
            mCpuUnder = new Dictionary<string, Dictionary<int, IolLinkerInfo>>();
        }
        /// <summary>
        /// IO-Linkリンカー情報を追加
        /// </summary>
        /// <param name="strStartIoNum">スタートIO値</param>
        /// <param name="iUnitID">ユニットID</param>
        public IolLinkerInfo AddIolLinkerInfo(string strStartIoNum, int iUnitID)
        {
            // This is get-or-create. An empty start IO string returns null and stores nothing. A
            // null string makes ContainsKey throw ArgumentNullException.
            if ("" == strStartIoNum)
            {
                return null;
            }
            //引数のユニットが登録されているかチェック
            bool IncludeStartIoKey = mCpuUnder.ContainsKey(strStartIoNum);
            //登録されていたら、登録済みのIO-Linkリンカー情報を返す
            if (IncludeStartIoKey && mCpuUnder[strStartIoNum].ContainsKey(iUnitID))
            {
                return mCpuUnder[strStartIoNum][iUnitID];
            }
            //無かったら、新しいIO-Linkリンカー情報を作って返す
            IolLinkerInfo iolInfo = new IolLinkerInfo();
            // For example, the first call with key K and unit 3 creates K's inner dictionary
            // holding unit 3. Repeating that call returns the same instance from the check above.
            // A call with K and unit 4 adds to the existing inner dictionary.
            if (IncludeStartIoKey)
            {
                mCpuUnder[strStartIoNum].Add(iUnitID, iolInfo);

            }
            else
            {
                Dictionary<int, IolLinkerInfo> dicIolInfo =new Dictionary<int, IolLinkerInfo>();
                dicIolInfo.Add(iUnitID, iolInfo);
                mCpuUnder.Add(strStartIoNum, dicIolInfo);
            }
            return iolInfo;
        }

        /// <summary>
        /// IO-Linkリンカー情報をクリア
        /// </summary>
        public void ClearIolLinkerInfo()
        {
            // Removes every entry. IolLinkerInfo objects already returned stay usable by whoever
            // holds them, but SelectIolLinkerInfo no longer finds them and AddIolLinkerInfo
            // creates fresh ones.
            mCpuUnder.Clear();
        }

        /// <summary>
        /// 特定CPUユニットID、IO-Linkユニットのリンカー情報取得
        /// </summary>
        /// <param name="strStartIoNum">スタートIO値</param>
        /// <param name="lUnitID">ユニットID</param>
        /// <returns></returns>
        public IolLinkerInfo SelectIolLinkerInfo(string strStartIoNum, int lUnitID)
        {
            // This only looks up: a missing start IO string or unit returns null and creates
            // nothing, unlike AddIolLinkerInfo. An empty string is not rejected here, but because
            // AddIolLinkerInfo never stores one, the lookup returns null. A null string throws
            // ArgumentNullException.
            if (mCpuUnder.ContainsKey(strStartIoNum) && mCpuUnder[strStartIoNum].ContainsKey(lUnitID))
            {
                return mCpuUnder[strStartIoNum][lUnitID];
            }
            return null;
        }
    }
}
