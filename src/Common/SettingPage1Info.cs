/*
 * Names the numeric codes used by page-1 settings: the two Pin2 communication modes (3 and 4) and
 * channel use (0 both, 1 CH0, 2 CH1).
 */
namespace IOLCfgTool.Common
{
    /// <summary>
    /// 設定1ページの設定値
    /// </summary>
    public static class SettingPage1Info
    {
        /// <summary>通信モード(Pin2を使うモード)</summary>
        public enum CommMode
        {
            Pin2_2048Byte = 3,
            Pin2_256Byte = 4,
        }

        /// <summary>使用CH設定</summary>
        public enum UseCHSetting
        {
            USECH_CH0_CH1 = 0,
            USECH_CH0 = 1,
            USECH_CH1 = 2,
        }
    }
}
