/*
 * Reads and writes application settings in AppSetting.ini beside the executable through
 * IniFileControl, and exposes a single shared instance. The static constructor creates that
 * instance and fixes the file path, while the private constructor seeds the three communication
 * values with their defaults. Each Get* for those values reads the file, replaces any out-of-range
 * value with the default and caches the result in the read-only property. Each Put* caches the
 * given value without checking it and writes it back to the file.
 */
using System;

namespace IOLCfgTool.FileControl
{
    public class IniAppSetting
    {
        private static IniAppSetting mInstance;
        private static string mFilePath;

        /// <summary>
        /// Range limits and defaults. A value read outside [Min, Max] is replaced by the Ini
        /// default rather than clamped to the nearer limit.
        /// </summary>
        public const UInt16 TimeOutMin = 1;
        public const UInt16 TimeOutMax = 300;
        public const UInt16 TimeOutIni = 10;

        public const UInt16 RetryMin = 1;
        public const UInt16 RetryMax = 100;
        public const UInt16 RetryIni = 3;

        public const UInt16 CycleMin = 1;
        public const UInt16 CycleMax = 60;
        public const UInt16 CycleIni = 1;

        static IniAppSetting()
        {
            mInstance = new IniAppSetting();
            mFilePath = AppDomain.CurrentDomain.BaseDirectory + "AppSetting.ini";
        }

        private IniAppSetting()
        { 
            CommTimeout = TimeOutIni;
            CommRetry = RetryIni;
            CycleDataInterval = CycleIni;
        }

        public static IniAppSetting Instance
        {
            get
            {
                return mInstance;
            }
        }
     
        public UInt16 CommTimeout{ get; private set;}
        public UInt16 CommRetry{ get; private set; }
        public UInt16 CycleDataInterval { get; private set; }

        //  起動時に画面非表示にするか

        public bool GetStartupHide()
        {
            bool bOK;
            uint result;
            bOK = false;

            // A missing key reads as 0, so the form is hidden only when Hide holds a non-zero
            // integer.
            result = IniFileControl.GetValueInt("StartupForm", "Hide", mFilePath);
            if (0 != result)
            {
                bOK = true;
            }
            return bOK;
        }

        public bool PutStartupHide(bool bHide)
        {
            //  設定ファイルの書込
            int nHide;
            // Stored as 1 or 0 so that GetStartupHide can read it back with GetValueInt.
            nHide = bHide ? 1 : 0;
            return IniFileControl.PutValueString("StartupForm", "Hide", nHide.ToString(), mFilePath);
        }

        //  応答待ち時間
        public UInt16 GetCommTimeout()
        {
            // A missing key gives 0, which is below TimeOutMin and becomes 10. A value of 300 is
            // kept and 301 becomes 10. The cast keeps only the low 16 bits of the uint, so 65537
            // reads as 1 and passes the range check.
            CommTimeout = (UInt16)IniFileControl.GetValueInt("TimeoutForm", "Timeout", mFilePath);
            if (TimeOutMin > CommTimeout)
            {
                CommTimeout = TimeOutIni;
            }
            else if (TimeOutMax < CommTimeout)
            {
                CommTimeout = TimeOutIni;
            }
            return CommTimeout;
        }

        public bool PutCommTimeOut(UInt16 usTimeOut)
        {
            //  設定ファイルの書込
            CommTimeout = usTimeOut;
            // The property is updated before the write and stays updated even if the write returns
            // false. No range check is applied here or in the other Put* methods.
            return IniFileControl.PutValueString("TimeoutForm", "Timeout", usTimeOut.ToString(), mFilePath);
        }

        //  パケットのリトライ回数
        public UInt16 GetCommRetry()
        {
            // Same rule as GetCommTimeout with the retry limits: 0 or 101 become 3, while 100 is
            // kept.
            CommRetry = (UInt16)IniFileControl.GetValueInt("TimeoutForm", "Retry", mFilePath);
            if (RetryMin > CommRetry)
            {
                CommRetry = RetryIni;
            }
            else if (RetryMax < CommRetry)
            {
                CommRetry = RetryIni;
            }
            return CommRetry;
        }

        public bool PutCommRetry(UInt16 usRetry)
        {
            //  設定ファイルの書込
            CommRetry = usRetry;
            return IniFileControl.PutValueString("TimeoutForm", "Retry", usRetry.ToString(), mFilePath);
        }

        //  周期データ通信間隔
        public UInt16 GetCycleDataInterval()
        {
            // Same rule with the cycle limits: 0 or 61 become 1, while 60 is kept.
            CycleDataInterval = (UInt16)IniFileControl.GetValueInt("TimeoutForm", "Cycle", mFilePath);
            if (CycleMin > CycleDataInterval)
            {
                CycleDataInterval = CycleIni;
            }
            else if (CycleMax < CycleDataInterval)
            {
                CycleDataInterval = CycleIni;
            }
            return CycleDataInterval;
        }

        public bool PutCycleDataInterval(UInt16 usCycle)
        {
            //  設定ファイルの書込
            CycleDataInterval = usCycle;
            return IniFileControl.PutValueString("TimeoutForm", "Cycle", usCycle.ToString(), mFilePath);
        }

        //  UIの表示言語
        public UInt16 GetUiDisplayLanguage()
        {
            // No range check is applied, and a missing key yields 0.
            return ((UInt16)IniFileControl.GetValueInt("ALLForm", "Language", mFilePath));
        }

        public bool PutUiDisplayLanguage(UInt16 usLanguage)
        {
            return IniFileControl.PutValueString("ALLForm", "Language", usLanguage.ToString(), mFilePath);
        }

        public string GetLogOutLevel()
        {
            // Returns an empty string when the key is missing.
            return IniFileControl.GetValueString("LogOut", "Level", mFilePath);
        }
    }
}
