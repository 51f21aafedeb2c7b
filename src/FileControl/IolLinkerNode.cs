/*
 * Holds one linker's backup as plain settable strings, with no logic and no check that the text is
 * valid hex.
 */
namespace IOLCfgTool.FileControl
{
    /// <summary>
    /// IOLリンカーのバックアップ情報。値は16進文字列で保持する。
    /// parameter には IOLリンカーのパラメータ 38ワード(パラメータ領域 +1～+38)を格納する。
    /// </summary>
    public class IolLinkerNode
    {
        public IolLinkerNode()
        {
            // The 38 slots start as null. With ConstDefine.LinkParameterIndex01h at 0x01 they span
            // 0x01 to 0x26, so LinkStatusIndex27h follows directly.
            this.parameter = new string[38];
        }
        public string StartIoNumber { get; set; }
        public string unit_id { get; set; }
        public string[] parameter { get; set; }
        public string status { get; set; }
        public string sensing_lv { get; set; }
        public string io_word { get; set; }
        public string io_bit { get; set; }
        public string model { get; set; }
        public string version { get; set; }
    }
}
