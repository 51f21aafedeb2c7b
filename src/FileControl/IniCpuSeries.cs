/*
 * Looks up CPU and connection-unit definitions in CpuSeries.ini beside the executable, through one
 * shared instance created by the static constructor. Lookups address numbered sections such as
 * CPU<n>, ConnectUnit<n> and TargetModel<n>. String getters return the raw value, or an empty
 * string when it is missing. The numeric getters strip a 0x prefix, treat a blank value as 0 and
 * parse the rest as hexadecimal, except the port number, which is decimal.
 */
using System;

namespace IOLCfgTool.FileControl
{
    public class IniCpuSeries
    {
        private static IniCpuSeries mInstance;
        private static string mFilePath;

        static IniCpuSeries()
        {
            mInstance = new IniCpuSeries();
            mFilePath = AppDomain.CurrentDomain.BaseDirectory + "CpuSeries.ini";
        }
        private IniCpuSeries()
        {
        }

        public static IniCpuSeries Instance
        {
            get
            {
                return mInstance;
            }
        }

        public string GetCpuName(UInt16 usCpuNo)
        {
            // For example, usCpuNo 2 reads key CpuName in section CPU2.
            return IniFileControl.GetValueString("CPU" + usCpuNo.ToString(), "CpuName", mFilePath);
        }

        public string GetUnitTypeName(UInt16 usCpuNo)
        {
            return IniFileControl.GetValueString("ConnectUnit" + usCpuNo.ToString(), "UnitTypeName", mFilePath);
        }

        public string GetTargetModelName(UInt16 usCpuNo)
        {
            return IniFileControl.GetValueString("TargetModel" + usCpuNo.ToString(), "TargetModelName", mFilePath);
        }

        public string GetUnitName(UInt16 usCpuNo , UInt16 usKeyNo)
        {
            string section, key;
            section = "CPU" + usCpuNo.ToString();
            key = "UnitName";
            return IniFileControl.GetValueString(section, key, mFilePath);
        }


        public string GetModelName(UInt16 usCpuNo,   UInt16 usKeyNo)
        {
            string section, key;

            section = "CPU" + usCpuNo.ToString();
            key = "ModelName";
            return IniFileControl.GetValueString(section, key, mFilePath);
        }

        public string GetStartIoNumber(UInt16 usCpuNo, UInt16 usKeyNo)
        {
            string section, key;
            section = "CPU" + usCpuNo.ToString();
            key = "StartIoNumber";
            return IniFileControl.GetValueString(section, key, mFilePath);
        }

        public UInt16 GetCpuType(UInt16 usCpuNo)
        {
            string value;
            value = IniFileControl.GetValueString("CPU" + usCpuNo.ToString(), "CpuType", mFilePath);
            // For example, "0x1A" becomes "1A" and parses to 26. Anything other than hex digits
            // left after stripping makes UInt16.Parse throw FormatException, and a value above
            // FFFF throws OverflowException.
            value = value.Replace("0x", "");
            value = string.IsNullOrWhiteSpace(value) ? "0" : value;

            return UInt16.Parse(value,System.Globalization.NumberStyles.HexNumber);
        }

        public UInt16 GetUnitType(UInt16 usCpuNo, UInt16 usConnect)
        {
            UInt16 usConnectMethod;
            string value;
            
            usConnectMethod = 0;
            // Maps the CPU number and connection to a ConnectUnit section number. CPU 1 uses
            // usConnect as is, CPU 2 adds 2 (connect 1 gives 3) and CPU 3 adds 4 (connect 1 gives
            // 5). Any other CPU number leaves 0 and reads ConnectUnit0.
            switch (usCpuNo)
            {
                case 1:
                    usConnectMethod = usConnect;
                    break;
                case 2:
                    usConnectMethod = (UInt16)(usCpuNo + usConnect);
                    break;
                case 3:
                    usConnectMethod = (UInt16)(usCpuNo + usConnect + 1);
                    break;
            }

            value = IniFileControl.GetValueString("ConnectUnit" + usConnectMethod.ToString(), "UnitType", mFilePath);
            value = value.Replace("0x", "");
            value = string.IsNullOrWhiteSpace(value) ? "0" : value;

            return UInt16.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }

        public UInt16 GetPacketType(UInt16 usCpuNo)
        {
            string value;
            value = IniFileControl.GetValueString("CPU" + usCpuNo.ToString(), "PacketType", mFilePath);
            value = value.Replace("0x", "");
            value = string.IsNullOrWhiteSpace(value) ? "0" : value;

            return UInt16.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Unlike GetUnitType, this takes the ConnectUnit section number directly, with no mapping.
        /// </summary>
        public UInt16 GetProtocolType(UInt16 usConnectMethod)
        {
            string value;
            value = IniFileControl.GetValueString("ConnectUnit" + usConnectMethod.ToString(), "ProtocolType", mFilePath);
            value = value.Replace("0x", "");
            value = string.IsNullOrWhiteSpace(value) ? "0" : value;

            return UInt16.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }

        public string GetHostAddress(UInt16 usCpuNo)
        {
            return IniFileControl.GetValueString("CPU" + usCpuNo.ToString(), "HostAddress", mFilePath);
        }

        public UInt16 GetDestinationPortNumber(UInt16 usCpuNo)
        {
            string value;
            value = IniFileControl.GetValueString("ConnectUnit" + usCpuNo.ToString(), "DestinationPortNumber", mFilePath);
            // Parsed as decimal with no 0x stripping, and a blank value gives 0.
            value = string.IsNullOrWhiteSpace(value) ? "0" : value;

            return UInt16.Parse(value);
        }

        public UInt16 GetIONumber(UInt16 usCpuNo, UInt16 usMultiCpuTargetModel)
        {
            string value;

            // A non-zero target model selects a numbered key, so model 2 reads IONumber2, while
            // zero reads the plain IONumber key. Both branches then parse the value the same way.
            if (0 != usMultiCpuTargetModel)
            {
                value = IniFileControl.GetValueString("CPU" + usCpuNo.ToString(), "IONumber" + usMultiCpuTargetModel.ToString(), mFilePath);
                value = value.Replace("0x", "");
                value = string.IsNullOrWhiteSpace(value) ? "0" : value;
            }
            else
            {
                value = IniFileControl.GetValueString("CPU" + usCpuNo.ToString(), "IONumber", mFilePath);
                value = value.Replace("0x", "");
                value = string.IsNullOrWhiteSpace(value) ? "0" : value;
            }

            return UInt16.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }
    }
}
