/*
 * Numbers the program's result codes. ERR_RET groups errors by source into ranges, RET_VALUE holds
 * the 16-bit not-connected marker, and ParameterID numbers a few linker parameters.
 */
namespace IOLCfgTool
{
    /// <summary>
    /// 処理結果コード(エラー)
    /// </summary>
    public enum ERR_RET
    {
        /// <summary>パラメータ未定義(SequencerManager.EnumResult.PARAMETER_ERR)</summary>
        RET_READ_PARAM_UNDF_ERR = 10,
        /// <summary>タイムアウト(SequencerManager.EnumResult.TIMEOUT_ERR)</summary>
        RET_ASLINKM_MASTERDATA_READING_TIMEOUT = 11,
        /// <summary>
        /// Codes 12 to 15 continue the master-reading run that starts at 10, one code per failure
        /// kind.
        /// </summary>
        RET_ASLINKM_MASTER_UNIT_MISMATCH_ERR = 12,
        RET_ASLINKM_MASTER_DATA_INVALID_ERR = 13,
        RET_ASLINKM_MASTER_PARAM_ACCESS_ERR = 14,
        RET_ASLINKM_MASTER_DEVICE_ERR = 15,

        /// <summary>BackupRestoreManager.EnumResult</summary>
        RET_CFG_NOT_FOUND = 16,
        RET_CFG_EXCLUDED = 17,
        RET_CFG_FILE_INVALID = 18,

        /// <summary>EZSocketControl.InputSignalError</summary>
        RET_INPUT_SIGNAL_STATUS_1_CHECK_ERR = 301,
        RET_INPUT_SIGNAL_STATUS_2_CHECK_ERR = 302,
        RET_INPUT_SIGNAL_STATUS_3_CHECK_ERR = 303,
        RET_INPUT_SIGNAL_STATUS_4_CHECK_ERR = 304,

        /// <summary>設定ファイル復元(BackupRestoreManager.RestoreCfgSettingInfo)</summary>
        RET_LINKERSETTING1_ERR = 257,
        RET_LINKERSETTING2_ERR = 258,
        RET_DEVICESETTING_CH0_ERR = 259,
        RET_DEVICESETTING_CH1_ERR = 260,
        RET_DEVICESETTING_CH0_CH1_ERR = 261,
        RET_LINKERSETTING1_LINKERSETTING2_ERR = 262,
        RET_LINKERSETTING1_DEVICESETTING_CH0_ERR = 263,
        RET_LINKERSETTING1_DEVICESETTING_CH1_ERR = 264,
        RET_LINKERSETTING1_DEVICESETTING_CH0_CH1_ERR = 265,
        RET_LINKERSETTING2_DEVICESETTING_CH0_ERR = 266,
        RET_LINKERSETTING2_DEVICESETTING_CH1_ERR = 267,
        RET_LINKERSETTING2_DEVICESETTING_CH0_CH1_ERR = 268,
        RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH0_ERR = 269,
        RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH1_ERR = 270,
        RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH0_CH1_ERR = 271,
        /// <summary>接続パラメータなし(512 + 対象CH数)</summary>
        RET_CONNECT_PARAM_NOT_FOUND_ERR_CH0 = 513,
        RET_CONNECT_PARAM_NOT_FOUND_ERR_CH1 = 514,
        RET_CONNECT_PARAM_NOT_FOUND_ERR_CH0CH1 = 515,
    }

    /// <summary>
    /// 処理結果コード(その他)
    /// </summary>
    public enum RET_VALUE : ushort
    {
        /// <summary>デバイス未接続(読出し不可)</summary>
        RET_UNDF = 0xFFFF,
    }

    /// <summary>
    /// IOLリンカーのパラメータ番号
    /// </summary>
    public enum ParameterID
    {
        PARAM_BASIC_UNIT_ID = 0,
        /// <summary>
        /// 44 and 45 equal ConstDefine.LinkModelIndex2Ch (0x2C) and LinkVersionIndex2Dh (0x2D), and
        /// unit ID 0 equals LinkUnitIdIndex00h.
        /// </summary>
        PARAM_EXT_UNIT_MODEL = 44,
        PARAM_EXT_VERSION = 45,
    }
}
