/*
 * Looks up event descriptions in the EventContent section of EventContent.ini beside the
 * executable, through one shared instance.
 */
using System;

namespace IOLCfgTool.FileControl
{
    public class IniEventContent
    {
        private static IniEventContent mInstance;
        private static string mFilePath;

        static IniEventContent()
        {
            mInstance = new IniEventContent();
            mFilePath = AppDomain.CurrentDomain.BaseDirectory + "EventContent.ini";
        }
        private IniEventContent()
        { }

        public static IniEventContent Instance
        {
            get
            {
                return mInstance;
            }
        }

        public string GetEventContent(UInt16 usEventCode)
        {
            string key;
            // The key is 0x plus four upper-case hex digits, so 255 gives 0x00FF. A missing key
            // returns an empty string.
            key = "0x" + usEventCode.ToString("X4");
            return IniFileControl.GetValueString("EventContent", key, mFilePath);
        }
    }
}
