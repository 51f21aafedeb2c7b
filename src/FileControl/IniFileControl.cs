/*
 * Wraps the Win32 private-profile functions from kernel32 as static helpers for reading and
 * writing INI values. IniAppSetting, IniCpuSeries and IniEventContent all go through these
 * helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IOLCfgTool.FileControl
{
    public class IniFileControl
    {
        /// <summary>
        /// No CharSet is given, so strings are marshalled as ANSI and the A variants of these
        /// functions are bound.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        private static extern uint GetPrivateProfileString(string lpAppName,
                                                            string lpKeyName,
                                                            string lpDefault,
                                                            StringBuilder lpReturnedString,
                                                            uint nSize,
                                                            string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern uint GetPrivateProfileInt(string lpAppName,
                                                            string lpKeyName,
                                                            Int32 nDefault,
                                                            string lpFileName);
        [DllImport("KERNEL32.DLL")]
        private static extern uint WritePrivateProfileString(string lpAppName,
                                                            string lpKeyName,
                                                            string lpString,
                                                            string lpFileName);

        public static string GetValueString(string lpSection, string lpKeyName, string lpFileName)
        {
            // The buffer and the size passed are both 1024 characters, so a longer value comes
            // back truncated. A missing key or section yields the empty default, and the call's
            // return value is not used.
            StringBuilder wBuf = new StringBuilder(1024);
            IniFileControl.GetPrivateProfileString(lpSection, lpKeyName, "", wBuf, 1024, lpFileName);
            return wBuf.ToString();
        }

        public static uint GetValueInt(string lpSection, string lpKeyName, string lpFileName)
        {
            // Returns 0 when the key is missing.
            return (IniFileControl.GetPrivateProfileInt(lpSection, lpKeyName, 0, lpFileName));
        }

        public static bool PutValueString(string lpSection, string lpKeyName, string lpValue, string lpFileName)
        {
            uint iRc = WritePrivateProfileString(lpSection, lpKeyName, lpValue, lpFileName);
            // The API returns non-zero on success, so true means the value was written.
            return (0 != iRc);
        }
    }
}
