/*
 * Wraps a native PLC communication library in static methods: Open marshals a connection structure
 * and opens a link, the device methods read or write named devices (X inputs, Y outputs and U\G
 * buffer memory words) over it, Close ends it, and the GetStartIoNumber methods list start I/O
 * numbers of units whose unit code word matches a fixed value. Two shared statics steer
 * everything: mOpenState, changed only by a successful Open or Close, gates the device methods,
 * and CpuSeries, the CPU type set in Open, selects AWSTLibraryW when it is 0x1000 or more and
 * AWSTLibrary otherwise. Each native call is retried up to the configured retry count, mostly with
 * a sleep between attempts, inside unmanaged buffers allocated before and freed after the loop.
 * Buffer memory and Y command writes first run AbnormalDetection, which turns the first set status
 * input into an InputSignalError code. Open must run before any device call, because a closed
 * state makes those calls return 0 without touching the library.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using IOLCfgTool.FileControl;

namespace IOLCfgTool.Communication
{
    public class EZSocketControl
    {
        /// <summary>
        /// Codes AbnormalDetection returns when ReadX1 through ReadX4 report a nonzero value; the
        /// buffer memory and command methods hand them back instead of a library result, so their
        /// callers can receive 301 to 304 as well as the library's own error codes.
        /// </summary>
        public enum InputSignalError
        {
            INPUTSIGNAL_X1_ERROR = 301,
            INPUTSIGNAL_X2_ERROR = 302,
            INPUTSIGNAL_X3_ERROR = 303,
            INPUTSIGNAL_X4_ERROR = 304,
        };

        /// <summary>
        /// Connection parameters passed to AWSTLibrary.AWSTOpen. Sequential layout with Pack = 1
        /// keeps the marshaled bytes in field order with no padding, and Open puts Marshal.SizeOf
        /// of this type into lStructSize. The host address is marshaled as an ANSI string pointer,
        /// which is the only field that differs from STWECMOPEN.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct STECMOPEN
        {
            public Int32 lStructSize;               // SCMOPEN/WSCMOPENシステム情報のサイズ
            public Int32 lNetworkNumber;            // ネットワーク番号 
            public Int32 lStationNumber;            // 局番 
            public Int32 lUnitNumber;               // ユニット番号 
            public Int32 lConnectUnitNumber;        // 多重CPUユニット指定 
            public Int32 lIONumber;                 // コントロールCPUのI／O番号 
            public Int32 lCpuType;                  // CPU形名（システムタイプ） 
            public Int32 lUnitType;                 // ユニットタイプ（ネットタイプ） 
            public Int32 lPacketType;               // パケットタイプ 
            public Int32 lProtocolType;             // プロトコルタイプ 
            public Int32 lPortNumber;               // ポート番号 
            public Int32 lBaudRate;                 // ボーレート 
            public Int32 lDataBits;                 // データビット長 
            public Int32 lParity;                   // パリティビット有無 
            public Int32 lStopBits;                 // ストップビット長 
            public Int32 lControl;                  // コントロールライン有無 
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpszHostAddress;          // HOST IPアドレス 
            public Int32 lCpuTimeOut;               // CPUタイマ値 
            public Int32 lTimeOut;                  // タイムアウト値 
            public Int32 lBufferSize;               // バッファ長（内部コマンド用）＠１パケット目の送信バイト数 
            public Int32 lSumCheck;                 // サム値無効フラグ0:有効 1:無効 
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpwDeviceSet;             // デバイス機能設定 ([LPWSTR型]TEXT(255) ; )
            public Int32 lSourceNetworkNumber;      // 送信元ネットワーク番号 
            public Int32 lSourceStationNumber;      // 送信元局番 
            public Int32 lDestinationPortNumber;    // 送信先ポート番号 
            public Int32 lDestinationIONumber;      // 送信先I/O番号 
            public Int32 lConnectChannelNumber;     // 通信回線番号 
            public Int32 lMultiDropChannelNumber;   // マルチドロップ通信の回線でリモートパスワードの認証のみ行う場合の回線番号 
            public Int32 lThroughNetworkType;       // スルー通信の通信タイプ 
            public Int32 lIntelligentPreferenceBit; // 無効(0はNULLを表わし、無効となります)

            public Int32 lDidPropertyBit;           // 回線のコントロール方法 0x0000：アイドル
                                                    //0x0001：使用要求0x0002：占有要求
            public Int32 lDsidPropertyBit;           // 応答要求フラグ 0x0000：応答要求
                                                     // 0x0001：リトライで応答要求0x0002：自動応答フレーム
        }

        /// <summary>
        /// Same field order as STECMOPEN, but the host address is marshaled as a UTF-16 pointer;
        /// Open fills it only when usCpuSeries is 1 and passes it to AWSTLibraryW.AWSTOpenW.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct STWECMOPEN
        {
            public Int32 lStructSize;               // SCMOPEN/WSCMOPENシステム情報のサイズ
            public Int32 lNetworkNumber;            // ネットワーク番号 
            public Int32 lStationNumber;            // 局番 
            public Int32 lUnitNumber;               // ユニット番号 
            public Int32 lConnectUnitNumber;        // 多重CPUユニット指定 
            public Int32 lIONumber;                 // コントロールCPUのI／O番号 
            public Int32 lCpuType;                  // CPU形名（システムタイプ） 
            public Int32 lUnitType;                 // ユニットタイプ（ネットタイプ） 
            public Int32 lPacketType;               // パケットタイプ 
            public Int32 lProtocolType;             // プロトコルタイプ 
            public Int32 lPortNumber;               // ポート番号 
            public Int32 lBaudRate;                 // ボーレート 
            public Int32 lDataBits;                 // データビット長 
            public Int32 lParity;                   // パリティビット有無 
            public Int32 lStopBits;                 // ストップビット長 
            public Int32 lControl;                  // コントロールライン有無 
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszHostAddress;          // HOST IPアドレス 
            public Int32 lCpuTimeOut;               // CPUタイマ値 
            public Int32 lTimeOut;                  // タイムアウト値 
            public Int32 lBufferSize;               // バッファ長（内部コマンド用）＠１パケット目の送信バイト数 
            public Int32 lSumCheck;                 // サム値無効フラグ0:有効 1:無効 
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpwDeviceSet;             // デバイス機能設定 ([LPWSTR型]TEXT(255) ; )
            public Int32 lSourceNetworkNumber;      // 送信元ネットワーク番号 
            public Int32 lSourceStationNumber;      // 送信元局番 
            public Int32 lDestinationPortNumber;    // 送信先ポート番号 
            public Int32 lDestinationIONumber;      // 送信先I/O番号 
            public Int32 lConnectChannelNumber;     // 通信回線番号 
            public Int32 lMultiDropChannelNumber;   // マルチドロップ通信の回線でリモートパスワードの認証のみ行う場合の回線番号 
            public Int32 lThroughNetworkType;       // スルー通信の通信タイプ 
            public Int32 lIntelligentPreferenceBit; // 無効(0はNULLを表わし、無効となります)

            public Int32 lDidPropertyBit;           // 回線のコントロール方法 0x0000：アイドル
                                                    //0x0001：使用要求0x0002：占有要求
            public Int32 lDsidPropertyBit;           // 応答要求フラグ 0x0000：応答要求
                                                     // 0x0001：リトライで応答要求0x0002：自動応答フレーム
        }

        /// <summary>
        /// Request block for AWSTLibrary.AWSTGetSystemConstruction: three Int32 selectors followed
        /// by six two-element UInt16 arrays marshaled inline (ByValArray), so with Pack = 1
        /// Marshal.SizeOf gives 3 * 4 + 6 * 2 * 2 = 36 bytes. The Q methods create each array with
        /// exactly two zeroed elements before marshaling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct STSYSTEMCONSTRUCTION
        {
            public Int32 lDesignatedData;
            public Int32 lStartUnitNumber;
            public Int32 lReadSize;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwBaseCreation;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwBaseActual;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwUnitCreation;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwUnitActual;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwIONumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwUnitProperCode;
        };

        /// <summary>
        /// Request block for AWSTLibraryW.AWSTGetSystemInformationData: four UInt16 selectors and
        /// an inline four-word option array, 16 bytes with Pack = 1. The R methods change only
        /// wSystemInformationNo between requests and always ask for wReadSize 0xffff.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct STSYSTEMINFORMATION
        {
            public UInt16 wSystemInformationNo;
            public UInt16 wReadOffset;
            public UInt16 wReadSize;
            public UInt16 wOptionInformation;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt16[] wOptionData;
        };

        /// <summary>
        /// Request block for AWSTLibrary.AWSTGetSystemStatus: three Int32 selectors and two inline
        /// two-word arrays, 20 bytes with Pack = 1; only GetStartIoNumberMultiQ builds it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct STSYSTEMSTATUS
        {
            public Int32 lDesignatedData;
            public Int32 lStartUnitNumber;
            public Int32 lReadSize;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwBaseStatus;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] lpwUnitStatus;
        };



        /// <summary>
        /// Holds the CPU type number that Open looked up from IniCpuSeries, not the usCpuSeries
        /// argument. Every later method compares it with 0x1000 to choose between AWSTLibraryW and
        /// AWSTLibrary and, in the X and Y methods, between two device name formats. It is 0 until
        /// Open runs, which selects the AWSTLibrary path, and Open sets it before the open call, so
        /// it changes even when the connection fails.
        /// </summary>
        public static ushort CpuSeries = 0;
        /// <summary>
        /// True after a successful Open and false again after a successful Close. While it is false
        /// the device methods return 0 without any library call, so a failed or missing Open makes
        /// every status read come back as 0.
        /// </summary>
        private static bool mOpenState = false;
        /// <summary>
        /// Builds the connection structure for the requested series, marshals it into unmanaged
        /// memory and calls the open function until it returns 0 or the retry count is used up,
        /// with no sleep between attempts. The branches differ only in structure and entry point
        /// (usCpuSeries 1 uses the wide structure and AWSTOpenW, every other value uses AWSTOpen),
        /// in lTimeOut (30000 for series 1, 1000 otherwise) and in lIONumber, fixed at 1023 for
        /// series 1 and 2 but looked up with usMultiCpuTargetModel in the last branch. Returns the
        /// last library result.
        /// </summary>
        public static int Open(ushort usCpuSeries, ushort usMultiCpuTargetModel, ushort usConnectMethod, string stIpAddress)
        {
            int ret = 0;
            if (1 == usCpuSeries)
            {
                STWECMOPEN wstOpenParam = new STWECMOPEN();
                // lStructSize must equal the marshaled size, because it also sizes the
                // AllocHGlobal block below and is passed to the open call as the structure length.
                wstOpenParam.lStructSize = Marshal.SizeOf(typeof(STWECMOPEN));              // SCMOPEN/WSCMOPENシステム情報のサイズ
                wstOpenParam.lNetworkNumber = 0;               // ネットワーク番号 
                wstOpenParam.lStationNumber = 255;             // 局番 
                wstOpenParam.lUnitNumber = 0;                  // ユニット番号 
                wstOpenParam.lConnectUnitNumber = 0;           // 多重CPUユニット指定 
                wstOpenParam.lIONumber = 1023;                 
                // CPU type, unit type, packet type, protocol type and destination port come from
                // IniCpuSeries keyed by series and connection method; every other numeric field in
                // this branch is a constant.
                wstOpenParam.lCpuType = IniCpuSeries.Instance.GetCpuType(usCpuSeries);        // CPU形名（システムタイプ） 
                wstOpenParam.lUnitType = IniCpuSeries.Instance.GetUnitType(usCpuSeries, usConnectMethod);        // ユニットタイプ（ネットタイプ） 
                wstOpenParam.lPacketType = IniCpuSeries.Instance.GetPacketType(usCpuSeries);    // パケットタイプ 
                wstOpenParam.lProtocolType = IniCpuSeries.Instance.GetProtocolType(usConnectMethod);  // プロトコルタイプ 
                wstOpenParam.lPortNumber = 0;                  // ポート番号 
                wstOpenParam.lBaudRate = 0;                    // ボーレート 
                wstOpenParam.lDataBits = 0;                    // データビット長 
                wstOpenParam.lParity = 0;                      // パリティビット有無 
                wstOpenParam.lStopBits = 0;                    // ストップビット長 
                wstOpenParam.lControl = 0;                     // コントロールライン有無 
                wstOpenParam.lpszHostAddress = stIpAddress;    // HOST IPアドレス 
                wstOpenParam.lCpuTimeOut = 0;                 // CPUタイマ値 
                // Series 1 allows 30000 in lTimeOut, thirty times the 1000 the other two branches
                // use.
                wstOpenParam.lTimeOut = 30000;                  // タイムアウト値 
                wstOpenParam.lBufferSize = 0;                  // バッファ長（内部コマンド用）＠１パケット目の送信バイト数 
                wstOpenParam.lSumCheck = 0;                    // サム値無効フラグ0:有効 1:無効 
                wstOpenParam.lpwDeviceSet = "";                // デバイス機能設定  ([LPWSTR型]TEXT(255) ; )
                wstOpenParam.lSourceNetworkNumber = 0;         // 送信元ネットワーク番号 
                wstOpenParam.lSourceStationNumber = 0;         // 送信元局番 
                wstOpenParam.lDestinationPortNumber = IniCpuSeries.Instance.GetDestinationPortNumber(usConnectMethod);  // 送信先ポート番号 
                wstOpenParam.lDestinationIONumber = 0;         // 送信先I/O番号 
                wstOpenParam.lConnectChannelNumber = 0;        // 通信回線番号 
                wstOpenParam.lMultiDropChannelNumber = 0;      // マルチドロップ通信の回線でリモートパスワードの認証のみ行う場合の回線番号 
                wstOpenParam.lThroughNetworkType = 0;          // スルー通信の通信タイプ 
                wstOpenParam.lIntelligentPreferenceBit = 0;    // 無効(0はNULLを表わし、無効となります)

                wstOpenParam.lDidPropertyBit = 1;              // 回線のコントロール方法 0x0000：アイドル
                //0x0001：使用要求0x0002：占有要求
                wstOpenParam.lDsidPropertyBit = 1;             // 応答要求フラグ 0x0000：応答要求
                                                               // 0x0001：リトライで応答要求0x0002：自動応答フレーム

                //CPUの種類を保持する
                CpuSeries = (ushort)wstOpenParam.lCpuType;

                // One unmanaged block holds the marshaled structure for all attempts; the library
                // reads it through this pointer, not from the managed copy.
                IntPtr wstCMOPEN = Marshal.AllocHGlobal(wstOpenParam.lStructSize);
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // marshaled strings to release.
                Marshal.StructureToPtr(wstOpenParam, wstCMOPEN, false);

                ret = 0;
                // The limit is read from IniAppSetting at each loop test. If it is 0 or less no
                // open is attempted, ret stays 0 and mOpenState stays false, so the caller gets 0
                // without an open link.
                for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
                {
                    ret = AWSTLibraryW.AWSTOpenW(wstCMOPEN, (UInt32)wstOpenParam.lStructSize);
                    if (ret == 0)
                    {
                        //正常通信
                        mOpenState = true;
                        break;
                    }
                }

                // DestroyStructure releases the string memory the marshaler allocated for
                // lpszHostAddress and lpwDeviceSet; it has to run before FreeHGlobal, which frees
                // only the block itself.
                Marshal.DestroyStructure(wstCMOPEN, typeof(STWECMOPEN));
                Marshal.FreeHGlobal(wstCMOPEN);
                return ret;
            }
            else if (2 == usCpuSeries)
            {

                // Series 2 uses the narrow structure and AWSTOpen with the same fixed I/O number
                // 1023 as series 1, but the shorter 1000 timeout.
                STECMOPEN steOpenParam = new STECMOPEN();
                steOpenParam.lStructSize = Marshal.SizeOf(typeof(STECMOPEN));              // SCMOPEN/WSCMOPENシステム情報のサイズ
                steOpenParam.lNetworkNumber = 0;               // ネットワーク番号 
                steOpenParam.lStationNumber = 255;             // 局番 
                steOpenParam.lUnitNumber = 0;                  // ユニット番号 
                steOpenParam.lConnectUnitNumber = 0;           // 多重CPUユニット指定 
                steOpenParam.lIONumber = 1023;                 // コントロールCPUのI／O番号   
                steOpenParam.lCpuType = IniCpuSeries.Instance.GetCpuType(usCpuSeries);        // CPU形名（システムタイプ） 
                steOpenParam.lUnitType = IniCpuSeries.Instance.GetUnitType(usCpuSeries, usConnectMethod);        // ユニットタイプ（ネットタイプ） 
                steOpenParam.lPacketType = IniCpuSeries.Instance.GetPacketType(usCpuSeries);    // パケットタイプ 
                steOpenParam.lProtocolType = IniCpuSeries.Instance.GetProtocolType(usConnectMethod);  // プロトコルタイプ 
                steOpenParam.lPortNumber = 0;                  // ポート番号 
                steOpenParam.lBaudRate = 0;                    // ボーレート 
                steOpenParam.lDataBits = 0;                    // データビット長 
                steOpenParam.lParity = 0;                      // パリティビット有無 
                steOpenParam.lStopBits = 0;                    // ストップビット長 
                steOpenParam.lControl = 0;                     // コントロールライン有無 
                steOpenParam.lpszHostAddress = stIpAddress;    // HOST IPアドレス 
                steOpenParam.lCpuTimeOut = 0;                 // CPUタイマ値 
                steOpenParam.lTimeOut = 1000;                    // タイムアウト値 
                steOpenParam.lBufferSize = 0;                  // バッファ長（内部コマンド用）＠１パケット目の送信バイト数 
                steOpenParam.lSumCheck = 0;                    // サム値無効フラグ0:有効 1:無効 
                steOpenParam.lpwDeviceSet = "";                // デバイス機能設定  ([LPWSTR型]TEXT(255) ; )
                steOpenParam.lSourceNetworkNumber = 0;         // 送信元ネットワーク番号 
                steOpenParam.lSourceStationNumber = 0;         // 送信元局番 
                steOpenParam.lDestinationPortNumber = IniCpuSeries.Instance.GetDestinationPortNumber(usConnectMethod);  // 送信先ポート番号 
                steOpenParam.lDestinationIONumber = 0;         // 送信先I/O番号 
                steOpenParam.lConnectChannelNumber = 0;        // 通信回線番号 
                steOpenParam.lMultiDropChannelNumber = 0;      // マルチドロップ通信の回線でリモートパスワードの認証のみ行う場合の回線番号 
                steOpenParam.lThroughNetworkType = 0;          // スルー通信の通信タイプ 
                steOpenParam.lIntelligentPreferenceBit = 0;    // 無効(0はNULLを表わし、無効となります)

                steOpenParam.lDidPropertyBit = 1;              // 回線のコントロール方法 0x0000：アイドル
                                                               //0x0001：使用要求0x0002：占有要求
                steOpenParam.lDsidPropertyBit = 1;             // 応答要求フラグ 0x0000：応答要求
                                                               // 0x0001：リトライで応答要求0x0002：自動応答フレーム


                //CPUの種類を保持する
                CpuSeries = (ushort)steOpenParam.lCpuType;

                IntPtr steCMOPEN = Marshal.AllocHGlobal(steOpenParam.lStructSize);
                Marshal.StructureToPtr(steOpenParam, steCMOPEN, false);

                ret = 0;
                for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
                {
                    ret = AWSTLibrary.AWSTOpen(steCMOPEN, (UInt32)steOpenParam.lStructSize);
                    if (ret == 0)
                    {
                        //正常通信
                        mOpenState = true;
                        break;
                    }
                }

                Marshal.DestroyStructure(steCMOPEN, typeof(STECMOPEN));
                Marshal.FreeHGlobal(steCMOPEN);
                return ret;
            }
            else
            {
                // Every other series value lands here, the only branch that uses
                // usMultiCpuTargetModel: the control CPU I/O number comes from
                // IniCpuSeries.GetIONumber instead of the fixed 1023.
                STECMOPEN steOpenParam = new STECMOPEN();
                steOpenParam.lStructSize = Marshal.SizeOf(typeof(STECMOPEN));              // SCMOPEN/WSCMOPENシステム情報のサイズ
                steOpenParam.lNetworkNumber = 0;               // ネットワーク番号 
                steOpenParam.lStationNumber = 255;             // 局番 
                steOpenParam.lUnitNumber = 0;                  // ユニット番号 
                steOpenParam.lConnectUnitNumber = 0;           // 多重CPUユニット指定 
                steOpenParam.lIONumber = IniCpuSeries.Instance.GetIONumber(usCpuSeries, usMultiCpuTargetModel);                 // コントロールCPUのI／O番号   
                steOpenParam.lCpuType = IniCpuSeries.Instance.GetCpuType(usCpuSeries);        // CPU形名（システムタイプ） 
                steOpenParam.lUnitType = IniCpuSeries.Instance.GetUnitType(usCpuSeries, usConnectMethod);        // ユニットタイプ（ネットタイプ） 
                steOpenParam.lPacketType = IniCpuSeries.Instance.GetPacketType(usCpuSeries);    // パケットタイプ 
                steOpenParam.lProtocolType = IniCpuSeries.Instance.GetProtocolType(usConnectMethod);  // プロトコルタイプ 
                steOpenParam.lPortNumber = 0;                  // ポート番号 
                steOpenParam.lBaudRate = 0;                    // ボーレート 
                steOpenParam.lDataBits = 0;                    // データビット長 
                steOpenParam.lParity = 0;                      // パリティビット有無 
                steOpenParam.lStopBits = 0;                    // ストップビット長 
                steOpenParam.lControl = 0;                     // コントロールライン有無 
                steOpenParam.lpszHostAddress = stIpAddress;    // HOST IPアドレス 
                steOpenParam.lCpuTimeOut = 0;                 // CPUタイマ値 
                steOpenParam.lTimeOut = 1000;                  // タイムアウト値 
                steOpenParam.lBufferSize = 0;                  // バッファ長（内部コマンド用）＠１パケット目の送信バイト数 
                steOpenParam.lSumCheck = 0;                    // サム値無効フラグ0:有効 1:無効 
                steOpenParam.lpwDeviceSet = "";                // デバイス機能設定  ([LPWSTR型]TEXT(255) ; )
                steOpenParam.lSourceNetworkNumber = 0;         // 送信元ネットワーク番号 
                steOpenParam.lSourceStationNumber = 0;         // 送信元局番 
                steOpenParam.lDestinationPortNumber = IniCpuSeries.Instance.GetDestinationPortNumber(usConnectMethod);  // 送信先ポート番号 
                steOpenParam.lDestinationIONumber = 0;         // 送信先I/O番号 
                steOpenParam.lConnectChannelNumber = 0;        // 通信回線番号 
                steOpenParam.lMultiDropChannelNumber = 0;      // マルチドロップ通信の回線でリモートパスワードの認証のみ行う場合の回線番号 
                steOpenParam.lThroughNetworkType = 0;          // スルー通信の通信タイプ 
                steOpenParam.lIntelligentPreferenceBit = 0;    // 無効(0はNULLを表わし、無効となります)

                steOpenParam.lDidPropertyBit = 1;              // 回線のコントロール方法 0x0000：アイドル
                //0x0001：使用要求0x0002：占有要求
                steOpenParam.lDsidPropertyBit = 1;             // 応答要求フラグ 0x0000：応答要求
                                                               // 0x0001：リトライで応答要求0x0002：自動応答フレーム

                //CPUの種類を保持する
                CpuSeries = (ushort)steOpenParam.lCpuType;

                IntPtr steCMOPEN = Marshal.AllocHGlobal(steOpenParam.lStructSize);
                Marshal.StructureToPtr(steOpenParam, steCMOPEN, false);

                ret = 0;
                for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
                {
                    ret = AWSTLibrary.AWSTOpen(steCMOPEN, (UInt32)steOpenParam.lStructSize);
                    if (ret == 0)
                    {
                        //正常通信
                        mOpenState = true;
                        break;
                    }
                }

                Marshal.DestroyStructure(steCMOPEN, typeof(STECMOPEN));
                Marshal.FreeHGlobal(steCMOPEN);
                return ret;
            }
        }

        /// <summary>
        /// Calls the close function of the library that CpuSeries selects until it returns 0,
        /// clearing mOpenState on success. It does not check mOpenState first, so it calls the
        /// library even when nothing was opened. Unlike Open it sleeps the full Sleep interval
        /// after every failed attempt, the last included: with 3 retries and a 2 second timeout a
        /// dead link costs 6 seconds before the error is returned.
        /// </summary>
        public static int Close()
        {
            int ret = 0;

            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    ret = AWSTLibraryW.AWSTCloseW();
                    //正常通信
                    if (ret == 0)
                    {
                        mOpenState = false;
                        break;
                    }
                }
                else
                {
                    ret = AWSTLibrary.AWSTClose();
                    //正常通信
                    if (ret == 0)
                    {
                        mOpenState = false;
                        break;
                    }
                }
                Sleep();
            }
            return ret;
        }


        /// <summary>
        /// Reads the X device whose address ends in B within the block given by the start I/O over
        /// 16 and returns bit 0 of the value. Start I/O "0040" gives 0x40 / 16 = 4 and the device
        /// "X4B" followed by two NULs. Only the AWSTLibraryW path reads; a read that fails on every
        /// attempt also yields 0, so failure and an off input look the same.
        /// </summary>
        public static UInt16 ReadXB(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型のxB番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16), 16);
            // Convert.ToString(value, 16) writes lowercase digits with no padding, so start I/O
            // "00A0" gives 10 and "XaB"; an empty start I/O has already become "0", giving "X0B".
            // UInt16.Parse with HexNumber throws on non-hex text and on values above FFFF.
            string strDeviceName = "X" + X + "B" + (char)0x00 + (char)0x00;
            //str化-->配列化

            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            // For the W library the UTF-16 characters of the name are copied over the ANSI string
            // StringToHGlobalAnsi wrote, so AWSTReadW receives the wide form; the length argument
            // is the character count with both NULs, 5 for "X4B".
            Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            // The read slot starts at zero before the first attempt.
            Marshal.Copy(lData, 0, ptrRead, lData.Length);

            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    Int32 iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                    // A failed W read waits SleepWait, a tenth of the Sleep interval, before the
                    // next try; ReadXE waits the full interval at this point.
                    SleepWait();
                }
                else
                {
                    // No read is made when CpuSeries is below 0x1000; this path always returns 0.
                    iRead = 0;
                    break;
                }
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            // Both unmanaged blocks are freed on every path, since nothing returns between their
            // allocation and here.
            Marshal.FreeCoTaskMem(ptrRead);

            // Only bit 0 survives, so a returned value of 2 reads as 0 and 3 reads as 1.
            usRet = (UInt16)((iRead) & 0x0001);
            return usRet;
        }
        /// <summary>
        /// Same as ReadXB for the X device ending in E ("X4E" for start I/O "0040"), also returning
        /// 0 without any read when CpuSeries is below 0x1000. The only difference is the full Sleep
        /// between failed W reads.
        /// </summary>
        public static UInt16 ReadXE(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型のxE番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16), 16);
            string strDeviceName = "X" + X + "E" + (char)0x00 + (char)0x00;
            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            Marshal.Copy(lData, 0, ptrRead, lData.Length);

            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    Int32 iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                    Sleep();
                }
                else
                {
                    iRead = 0;
                    break;
                }
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);
            usRet = (UInt16)((iRead) & 0x0001);
            return usRet;
        }

        /// <summary>
        /// Reads the input ending in 1 of the block one above the start I/O: start I/O over 16,
        /// plus 1. For CpuSeries at or above 0x1000 the device is "X" + hex + "1" and bit 0 is
        /// returned; below that the method reads "X00" + hex + "0" through AWSTLibrary and returns
        /// bit 1. Start I/O "0040" gives block 5, so "X51" or "X0050". A read that fails on every
        /// attempt returns 0.
        /// </summary>
        public static UInt16 ReadX11(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型の番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16 + 1), 16);
            string strDeviceName = "X" + X + "1" + (char)0x00 + (char)0x00;
            // The lower series uses this four-digit form ending in 0 with a single trailing NUL,
            // and the wanted input is picked out of the returned value by the shift after the
            // read.
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "X00" + X + "0" + (char)0x00;
            }

            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            Marshal.Copy(lData, 0, ptrRead, lData.Length);
            // Only the W path overwrites the ANSI name with UTF-16 characters; AWSTLibrary
            // receives the bytes exactly as StringToHGlobalAnsi wrote them.
            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            }

            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    Int32 iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                else
                {
                    Int32 iRet = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                // Both paths wait SleepWait after a failed read: a GetCommTimeout of 2 gives 2 *
                // 1000 / 10 = 200 ms.
                SleepWait();
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);

            // The lower series returns bit 1 of the value read and the upper series bit 0; a
            // failed read leaves iRead at 0 and so returns 0 on either path.
            if (0x1000 > CpuSeries)
            {
                iRead = (iRead >> 1);
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
            else
            {
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
        }
        /// <summary>
        /// Same pattern as ReadX11 for the input ending in 2: "X" + hex + "2" on the upper path,
        /// and on the lower path the same "X00" + hex + "0" device with bit 2 taken. Start I/O
        /// "0040" gives "X52" or "X0050".
        /// </summary>
        public static UInt16 ReadX12(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型の番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16 + 1), 16);
            string strDeviceName = "X" + X + "2" + (char)0x00 + (char)0x00;
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "X00" + X + "0" + (char)0x00;
            }
            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            Marshal.Copy(lData, 0, ptrRead, lData.Length);
            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            }

            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    Int32 iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                else
                {
                    Int32 iRet = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                // Same short SleepWait pause as ReadX11 between failed attempts on either library.
                SleepWait();
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);

            if (0x1000 > CpuSeries)
            {
                // Shifting by 2 selects bit 2: a read value of 0b0100 returns 1, while 0b0011
                // returns 0.
                iRead = (iRead >> 2);
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
            else
            {
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
        }
        /// <summary>
        /// Reads one word of buffer memory number lMemNumber in the unit at the given start I/O,
        /// returning the library result with the value in lData. With no open link it returns 0 and
        /// lData 0; if AbnormalDetection finds a status input set it returns that code and reads
        /// nothing. Failed reads are retried with a full Sleep between them, and lData stays 0 if
        /// every attempt fails.
        /// </summary>
        public static int ReadBufferMemory(string strStartIoNum, int lMemNumber, out int lData)
        {
            int iRespons = 0;
            UInt32 ulCount = 1;

            lData = 0;

            if (!mOpenState)
            {
                return 0;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からInt32を経由してStringに変換
            int ioNum = System.Convert.ToInt32(strStartIoNum.ToString(), 16);
            // The unit part is the start I/O over 16 in uppercase hex, the buffer number is
            // decimal: start I/O "00A0" and lMemNumber 100 give UA\G100 plus two NULs.
            // Convert.ToInt32 with base 16 accepts up to eight hex digits.
            int devNum = ioNum / 16;
            string strDeviceName = "U" + devNum.ToString("X") + "\\G" + lMemNumber.ToString() + (char)0x00 + (char)0x00;
            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lReadData = { 0 };

            // The status check runs before any unmanaged memory is taken, so its early return
            // needs no cleanup; each of its reads brings its own retries and sleeps.
            iRespons = AbnormalDetection(strStartIoNum);
            if (iRespons != 0)
            {
                //異常検出
                return iRespons;
            }

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lReadData.Length));

            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            }
            Marshal.Copy(lReadData, 0, ptrRead, lReadData.Length);

            iRespons = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRespons = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, ulCount);
                    if (iRespons == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lReadData, 0, lReadData.Length);
                        // Convert.ToInt32 throws OverflowException if the 64-bit slot holds a
                        // value outside Int32 range.
                        lData = System.Convert.ToInt32(lReadData[0]);
                        break;
                    }
                }
                else
                {
                    iRespons = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, ulCount);
                    if (iRespons == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lReadData, 0, lReadData.Length);
                        lData = System.Convert.ToInt32(lReadData[0]);
                        break;
                    }
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);

            return iRespons;
        }

        /// <summary>
        /// バッファメモリ一括バッファリード
        /// </summary>
        public static int ReadBufferMemory(string strStartIoNum, int lMemNumber, int lLength, out int[] lData)
        {
            // Reads lLength consecutive words starting at lMemNumber. lData stays null unless a
            // read succeeds, so a 0 return with null lData means no link was open, and 301 to 304
            // come from AbnormalDetection. The upper path reads into 8-byte slots and narrows each
            // one with Convert.ToInt32; the lower path reads straight into 4-byte slots, so both
            // buffers exist and only one is used per call.
            int iRespons = 0;

            //初期化
            lData = null;

            if (!mOpenState)
            {
                return 0;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からInt32を経由してStringに変換
            int ioNum = System.Convert.ToInt32(strStartIoNum.ToString(), 16);
            int devNum = ioNum / 16;
            string strDeviceName = "U" + devNum.ToString("X") + "\\G" + lMemNumber.ToString() + (char)0x00 + (char)0x00;
            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            // A negative lLength throws OverflowException here, before the status check and before
            // any unmanaged allocation.
            Int64[] lWideData = new Int64[lLength];
            Int32[] iNarrowData = new Int32[lLength];

            iRespons = AbnormalDetection(strStartIoNum);
            if (iRespons != 0)
            {
                //異常検出
                return iRespons;
            }

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lWideData.Length));
            // The 4-byte block serves AWSTLibrary and the 8-byte block serves AWSTLibraryW.
            IntPtr ptrNarrowRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int32)) * iNarrowData.Length));

            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
                Marshal.Copy(lWideData, 0, ptrRead, lWideData.Length);
            }
            else
            {
                // The lower path zero-fills the wide block with lLength values; its narrow block
                // is filled only by the library read.
                Marshal.Copy(lWideData, 0, ptrRead, iNarrowData.Length);
            }

            iRespons = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRespons = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, (UInt32)lLength);
                    if (iRespons == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lWideData, 0, lWideData.Length);
                        // The result array is created only after a successful read, each element
                        // converted from its 64-bit slot.
                        lData = new Int32[lLength];
                        for (int i = 0; i < lLength; ++i)
                        {
                            lData[i] = System.Convert.ToInt32((lWideData[i]));
                        }
                        break;
                    }
                }
                else
                {
                    iRespons = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrNarrowRead, (UInt32)lLength);
                    if (iRespons == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrNarrowRead, iNarrowData, 0, iNarrowData.Length);
                        lData = new Int32[lLength];
                        for (int i = 0; i < lLength; ++i)
                        {
                            lData[i] = iNarrowData[i];
                        }
                        break;
                    }
                }
                Sleep();
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);
            Marshal.FreeCoTaskMem(ptrNarrowRead);

            return iRespons;
        }
        /// <summary>
        /// バッファメモリ単独ライト
        /// </summary>
        public static int WriteBufferMemory(string strStartIoNum, int lMemNumber, int lData)
        {
            // Writes one value to buffer memory number lMemNumber. With no open link it returns 0
            // without writing, and a set status input returns its InputSignalError code without
            // writing. The value goes in one 64-bit slot for both libraries, both calls pass a
            // count of 1, and each failed attempt is followed by the full Sleep interval.
            if (!mOpenState)
            {
                return 0;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からInt32を経由してStringに変換
            int ioNum = System.Convert.ToInt32(strStartIoNum.ToString(), 16);
            int devNum = ioNum / 16;
            string strDeviceName = "U" + devNum.ToString("X") + "\\G" + lMemNumber.ToString() + (char)0x00 + (char)0x00;
            //str化-->配列化
            char[] szWriteDeviceA = strDeviceName.ToCharArray();

            // lData is widened into the single Int64 slot that both write calls read.
            Int64[] iSendData = { lData };

            int iRet = AbnormalDetection(strStartIoNum);
            if (iRet != 0)
            {
                //異常検出
                return iRet;
            }

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrWrite = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * iSendData.Length));

            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szWriteDeviceA, 0, ptrDeviceName, szWriteDeviceA.Length);
            }
            Marshal.Copy(iSendData, 0, ptrWrite, iSendData.Length);

            iRet = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTWriteW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, 1);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                else
                {
                    iRet = AWSTLibrary.AWSTWrite(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, 1);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrWrite);

            return iRet;
        }
        /// <summary>
        /// Writes every element of lData to consecutive buffer memory words starting at lMemNumber.
        /// A null array returns AWST_PARAMETER_ERR even before the open check. Each Int32 is
        /// widened into an Int64 slot, and the resulting 8-byte-per-element block goes to whichever
        /// library CpuSeries selects, with the array length as the count.
        /// </summary>
        public static int WriteBufferMemory(string strStartIoNum, int lMemNumber, int[] lData)
        {
            if (null == lData)
            {
                return (int)AWSTLibrary.AWSTError.AWST_PARAMETER_ERR;
            }

            if (!mOpenState)
            {
                lData = null;
                return 0;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からInt32を経由してStringに変換
            int ioNum = System.Convert.ToInt32(strStartIoNum.ToString(), 16);
            int devNum = ioNum / 16;
            string strDeviceName = "U" + devNum.ToString("X") + "\\G" + lMemNumber.ToString() + (char)0x00 + (char)0x00;
            //str化-->配列化
            char[] szWriteDeviceA = strDeviceName.ToCharArray();

            //Int32->Int64
            Int64[] iSendData = new Int64[lData.Length];
            // Elements are copied by value, so signs survive the widening: -1 becomes
            // 0xFFFFFFFFFFFFFFFF in its slot.
            for (int i = 0; i < lData.Length; ++i)
            {
                iSendData[i] = lData[i];
            }

            int iRet = AbnormalDetection(strStartIoNum);
            if (iRet != 0)
            {
                //異常検出
                return iRet;
            }

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrWrite = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szWriteDeviceA, 0, ptrDeviceName, szWriteDeviceA.Length);
            }
            Marshal.Copy(iSendData, 0, ptrWrite, iSendData.Length);

            iRet = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTWriteW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, (UInt32)lData.Length);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                else
                {
                    iRet = AWSTLibrary.AWSTWrite(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, (UInt32)lData.Length);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrWrite);

            return iRet;
        }

        /// <summary>
        /// Runs AbnormalDetection first and, if it passes, writes lData to a Y output in the block
        /// one above the start I/O over 16. The status check runs before the empty-string default
        /// is applied, but its own reads apply the same default. A closed link returns 0, and
        /// failed writes are followed by the full Sleep interval.
        /// </summary>
        public static int CommandParamAllRead(string strStartIoNum, int lData)
        {
            int iRet = 0;

            if (!mOpenState)
            {
                return 0;
            }

            iRet = AbnormalDetection(strStartIoNum);
            if (iRet != 0)
            {
                //異常検出
                return iRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);

            //16進文字列からUInt16を経由してStringに変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16 + 1), 16);
            // Start I/O "0040" gives "Y51" on the upper path or "Y0050" with one NUL on the lower
            // path.
            string strDeviceName = "Y" + X + "1" + (char)0x00 + (char)0x00;
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "Y00" + X + "0" + (char)0x00;
            }
            //str化-->配列化
            char[] szWriteDeviceA = strDeviceName.ToCharArray();

            Int64[] lSendData = new Int64[2];
            if (0x1000 <= CpuSeries)
            {
                lSendData = new Int64[] { lData };
            }
            else
            {
                // The lower path sends two 64-bit values, 0 first and lData second, while the
                // upper path sends lData alone.
                lSendData = new Int64[] { 0x0000, lData };
            }

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrWrite = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lSendData.Length));

            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szWriteDeviceA, 0, ptrDeviceName, szWriteDeviceA.Length);
            }
            Marshal.Copy(lSendData, 0, ptrWrite, lSendData.Length);

            iRet = 0;

            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTWriteW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, 1);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                else
                {
                    // The lower path writes with a count of 2 to cover both values; the upper path
                    // writes a count of 1.
                    iRet = AWSTLibrary.AWSTWrite(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, 2);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrWrite);

            return iRet;
        }
        /// <summary>
        /// Writes lData to the Y device ending in 0 of the block one above the start I/O over 16:
        /// "Y50" on the upper path for start I/O "0040", or the same "Y0050" device as
        /// CommandParamAllRead on the lower path, with one value in both cases. The name is built
        /// before AbnormalDetection runs, and a set status input returns its code with nothing
        /// written.
        /// </summary>
        public static int CommandParamAccess(string strStartIoNum, int lData)
        {
            int iRet = 0;

            if (!mOpenState)
            {
                return 0;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringに変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16 + 1), 16);
            string strDeviceName = "Y" + X + "0" + (char)0x00 + (char)0x00;
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "Y00" + X + "0" + (char)0x00;
            }
            //str化-->配列化
            char[] szWriteDeviceA = strDeviceName.ToCharArray();

            Int64[] iSendData = { lData };

            iRet = AbnormalDetection(strStartIoNum);
            if (iRet != 0)
            {
                //異常検出
                return iRet;
            }

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrWrite = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * iSendData.Length));

            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szWriteDeviceA, 0, ptrDeviceName, szWriteDeviceA.Length);
            }
            Marshal.Copy(iSendData, 0, ptrWrite, iSendData.Length);

            iRet = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTWriteW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, 1);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                else
                {
                    iRet = AWSTLibrary.AWSTWrite(ptrDeviceName, (UInt32)strDeviceName.Length, ptrWrite, 1);
                    if (iRet == 0)
                    {
                        //正常通信
                        break;
                    }
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrWrite);

            return iRet;
        }

        /// <summary>
        /// Blocks the calling thread for GetCommTimeout seconds: a setting of 3 gives 3000 ms. A
        /// loop that keeps failing therefore blocks its caller for up to the retry count times this
        /// interval.
        /// </summary>
        private static void Sleep()
        {
            System.Threading.Thread.Sleep(IniAppSetting.Instance.GetCommTimeout() * 1000);
        }
        /// <summary>
        /// Waits a tenth of the Sleep interval using integer division: a timeout of 3 gives 3 *
        /// 1000 / 10 = 300 ms, and a timeout of 0 gives no wait.
        /// </summary>
        private static void SleepWait()
        {
            System.Threading.Thread.Sleep(IniAppSetting.Instance.GetCommTimeout() * 1000 / 10);
        }


        /// <summary>
        /// Checks the unit's status inputs in the fixed order X1, X2, X3, X4 and returns the
        /// InputSignalError code of the first one that reads nonzero, or 0 when all are clear.
        /// ReadX2 is consulted only when CpuSeries is 0x1000 or more. Since ReadX1 to ReadX4 return
        /// a failing library result instead of the bit, a communication error on one of them is
        /// reported as that input's code, e.g. a failed ReadX3 gives 303. With no open link every
        /// read returns 0, and so does this method.
        /// </summary>
        public static int AbnormalDetection(string strStartIoNum)
        {
            int iRet = 0;

            if(ReadX1(strStartIoNum) != 0)
            {
                iRet = (int)InputSignalError.INPUTSIGNAL_X1_ERROR;
                return iRet;
            }
            if (0x1000 <= CpuSeries)
            {
                if (ReadX2(strStartIoNum) != 0)
                {
                    iRet = (int)InputSignalError.INPUTSIGNAL_X2_ERROR;
                    return iRet;
                }
            }
            if (ReadX3(strStartIoNum) != 0)
            {
                iRet = (int)InputSignalError.INPUTSIGNAL_X3_ERROR;
                return iRet;
            }
            if (ReadX4(strStartIoNum) != 0)
            {
                iRet = (int)InputSignalError.INPUTSIGNAL_X4_ERROR;
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Reads the input ending in 1 of the block at the start I/O over 16, with no +1, unlike
        /// ReadX11. The upper path reads "X" + hex + "1" and returns bit 0; the lower path reads
        /// "X00" + hex + "0" and returns bit 1, so start I/O "0040" gives "X41" or "X0040". Full
        /// Sleep intervals separate attempts, and a read that fails every time returns the library
        /// code instead of 0.
        /// </summary>
        public static UInt16 ReadX1(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型の番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16), 16);
            string strDeviceName = "X" + X + "1" + (char)0x00 + (char)0x00;
            // On the lower series ReadX1 to ReadX4 all read this same device and differ only in
            // the bit they shift down.
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "X00" + X + "0" + (char)0x00;
            }
            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            Marshal.Copy(lData, 0, ptrRead, lData.Length);
            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            }

            Int32 iRet = 0;
            // iRet keeps the last attempt's result so the method can return it after the buffers
            // are freed.
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                else
                {
                    iRet = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                Sleep();
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);
            // The last library result takes precedence over the bit, so a nonzero return means
            // either a set input or an error; the UInt16 cast wraps negative codes, so -1 becomes
            // 65535.
            if (iRet != 0)
            {
                return (UInt16)iRet;
            }
            if (0x1000 > CpuSeries)
            {
                iRead = (iRead >> 1);
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
            else
            {
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
        }
        /// <summary>
        /// As ReadX1 for the input ending in 2: "X42" on the upper path, bit 2 of "X0040" on the
        /// lower path for start I/O "0040". AbnormalDetection calls it only on the upper path.
        /// </summary>
        public static UInt16 ReadX2(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型の番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16), 16);
            string strDeviceName = "X" + X + "2" + (char)0x00 + (char)0x00;
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "X00" + X + "0" + (char)0x00;
            }
            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            Marshal.Copy(lData, 0, ptrRead, lData.Length);
            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            }

            Int32 iRet = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                else
                {
                    iRet = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                Sleep();
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);

            if (iRet != 0)
            {
                return (UInt16)iRet;
            }
            if (0x1000 > CpuSeries)
            {
                iRead = (iRead >> 2);
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
            else
            {
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
        }
        /// <summary>
        /// As ReadX1 for the input ending in 3, returning bit 3 of the lower-path value; start I/O
        /// "0040" gives "X43" or "X0040".
        /// </summary>
        public static UInt16 ReadX3(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型の番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16), 16);
            string strDeviceName = "X" + X + "3" + (char)0x00 + (char)0x00;
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "X00" + X + "0" + (char)0x00;
            }

            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            Marshal.Copy(lData, 0, ptrRead, lData.Length);
            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            }

            Int32 iRet = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                else
                {
                    iRet = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                Sleep();
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);

            if (iRet != 0)
            {
                return (UInt16)iRet;
            }
            if (0x1000 > CpuSeries)
            {
                // Shifting by 3 selects bit 3: a value of 0x0008 returns 1 and 0x0007 returns 0.
                iRead = (iRead >> 3);
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
            else
            {
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
        }
        /// <summary>
        /// As ReadX1 for the input ending in 4, returning bit 4 on the lower path; start I/O "0040"
        /// gives "X44" or "X0040".
        /// </summary>
        public static UInt16 ReadX4(string strStartIoNum)
        {
            UInt16 usRet = 0;

            if (!mOpenState)
            {
                return usRet;
            }

            //IO番号がないとき
            strStartIoNum = (strStartIoNum == "" ? "0" : strStartIoNum);
            //16進文字列からUInt16を経由してStringの16進数型の番地に変換
            string X = System.Convert.ToString(((UInt16.Parse(strStartIoNum, System.Globalization.NumberStyles.HexNumber)) / 16), 16);
            string strDeviceName = "X" + X + "4" + (char)0x00 + (char)0x00;
            if (0x1000 > CpuSeries)
            {
                strDeviceName = "X00" + X + "0" + (char)0x00;
            }

            //str化-->配列化
            char[] szReadDeviceA = strDeviceName.ToCharArray();

            Int64[] lData = { 0 };

            Int32 iRead = 0;

            ////C#用に配列をポインタ化
            IntPtr ptrDeviceName = Marshal.StringToHGlobalAnsi(strDeviceName);
            IntPtr ptrRead = Marshal.AllocCoTaskMem((Marshal.SizeOf(typeof(Int64)) * lData.Length));

            Marshal.Copy(lData, 0, ptrRead, lData.Length);
            if (0x1000 <= CpuSeries)
            {
                Marshal.Copy(szReadDeviceA, 0, ptrDeviceName, szReadDeviceA.Length);
            }

            Int32 iRet = 0;
            for (int retry = 0; retry < IniAppSetting.Instance.GetCommRetry(); retry++)
            {
                if (0x1000 <= CpuSeries)
                {
                    iRet = AWSTLibraryW.AWSTReadW(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                else
                {
                    iRet = AWSTLibrary.AWSTRead(ptrDeviceName, (UInt32)strDeviceName.Length, ptrRead, 1);
                    if (iRet == 0)
                    {
                        //値の取り出し
                        Marshal.Copy(ptrRead, lData, 0, lData.Length);
                        iRead = System.Convert.ToInt32(lData[0]);
                        break;
                    }
                }
                Sleep();
            }

            //解放
            Marshal.FreeHGlobal(ptrDeviceName);
            Marshal.FreeCoTaskMem(ptrRead);

            if (iRet != 0)
            {
                return (UInt16)iRet;
            }
            if (0x1000 > CpuSeries)
            {
                // Shifting by 4 selects bit 4: a value of 0x0010 returns 1 and 0x000F returns 0.
                iRead = (iRead >> 4);
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
            else
            {
                usRet = (UInt16)((iRead) & 0x0001);
                return usRet;
            }
        }

        /// <summary>
        /// Reads 64 words of I/O numbers and 64 words of unit codes through
        /// AWSTLibrary.AWSTGetSystemConstruction and returns, packed at the front of
        /// stStartIoNumber, the four-hex-digit start I/O of each unit whose code word is 0xEB60. It
        /// neither checks mOpenState nor branches on CpuSeries. The array stays null when every
        /// attempt fails or the computed list length is not positive; the return value is the last
        /// library result.
        /// </summary>
        public static UInt16 GetStartIoNumberQL(out string[] stStartIoNumber)
        {
            stStartIoNumber = null;
            STSYSTEMCONSTRUCTION wstSystemConstructionInfomation = new STSYSTEMCONSTRUCTION();
            // lDesignatedData 48 and lReadSize 64 are the request values; 64 matches the number of
            // words each result buffer holds.
            wstSystemConstructionInfomation.lDesignatedData = 48;
            wstSystemConstructionInfomation.lStartUnitNumber = 0;
            wstSystemConstructionInfomation.lReadSize = 64;
            wstSystemConstructionInfomation.lpwBaseCreation = new UInt16[2];
            wstSystemConstructionInfomation.lpwBaseActual = new UInt16[2];
            wstSystemConstructionInfomation.lpwUnitCreation = new UInt16[2];
            wstSystemConstructionInfomation.lpwUnitActual = new UInt16[2];
            wstSystemConstructionInfomation.lpwIONumber = new UInt16[2];
            wstSystemConstructionInfomation.lpwUnitProperCode = new UInt16[2];
            for (int i = 0; i < 2; i++)
            {
                wstSystemConstructionInfomation.lpwBaseCreation[i] = 0;
                wstSystemConstructionInfomation.lpwBaseActual[i] = 0;
            }
            for (int i = 0; i < 2; i++)
            {
                wstSystemConstructionInfomation.lpwUnitCreation[i] = 0;
                wstSystemConstructionInfomation.lpwUnitActual[i] = 0;
                wstSystemConstructionInfomation.lpwIONumber[i] = 0;
                wstSystemConstructionInfomation.lpwUnitProperCode[i] = 0;
            }

            int iBufferSize = Marshal.SizeOf(typeof(STSYSTEMCONSTRUCTION));
            IntPtr ptrSystemConstructionCondition = Marshal.AllocHGlobal(iBufferSize);
            Marshal.StructureToPtr(wstSystemConstructionInfomation, ptrSystemConstructionCondition, false);

            // Each result table is 64 two-byte words, treated as low byte first, and both buffers
            // are zeroed before the call.
            byte[] ioNumberData = new byte[64 * 2];
            int iReadSize = Marshal.SizeOf(ioNumberData[0]) * ioNumberData.Length;
            IntPtr ptrIoNumberData = Marshal.AllocHGlobal(iReadSize);
            Marshal.Copy(ioNumberData, 0, ptrIoNumberData, iReadSize);
            byte[] unitCodeData = new byte[64 * 2];
            int iUnitCodeSize = Marshal.SizeOf(unitCodeData[0]) * unitCodeData.Length;
            IntPtr ptrUnitCodeData = Marshal.AllocHGlobal(iUnitCodeSize);
            // iReadSize equals iUnitCodeSize here, both 128, so this zero fill covers the whole
            // unit code block.
            Marshal.Copy(unitCodeData, 0, ptrUnitCodeData, iReadSize);

            int ret = 0;

            // A full Sleep follows each failed attempt, and both tables are copied out only after
            // a success.
            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                ret = AWSTLibrary.AWSTGetSystemConstruction(ptrIoNumberData, ptrUnitCodeData, ptrSystemConstructionCondition, (UInt32)iBufferSize);
                if (ret == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrIoNumberData, ioNumberData, 0, ioNumberData.Length);
                    Marshal.Copy(ptrUnitCodeData, unitCodeData, 0, unitCodeData.Length);
                    break;
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrIoNumberData);
            Marshal.FreeHGlobal(ptrUnitCodeData);
            Marshal.FreeHGlobal(ptrSystemConstructionCondition);

            // A failed call returns its code with stStartIoNumber still null; the unmanaged blocks
            // were already freed above.
            if (ret != 0)
            {
                //エラー
                unitCodeData = null;
                ioNumberData = null;
                return (UInt16)ret;
            }

            //読み出し先のIONumberを空行の数でカウント(仮)
            int entryIndex = 0;
            int listLength = 0;
            // This pass sizes the result from the last zero code word: at byte offset wI = 2k
            // entryIndex is k + 1, so listLength = 2k - 2 - (k + 1) = k - 3. A last zero word at
            // index 10 gives 7 slots; a zero word at index 3 or lower gives 0 or less and leaves
            // the result null, and with no zero word listLength stays 0.
            for (int wI = 0; wI < unitCodeData.Length; wI += 2)
            {
                entryIndex++;

                if (wI + 1 >= unitCodeData.Length) break;
                // Formatting the high byte before the low byte makes the string the hex of the
                // 16-bit word, so "0000" is a zero word.
                if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "0000")
                {
                    listLength = wI - 2 - entryIndex;
                }
            }
            if (listLength > 0)
            {
                // entryIndex now counts matches: a match writes its slot and advances, while any
                // other word writes "" into the slot the next match will overwrite, so the matches
                // end up contiguous at the front.
                entryIndex = 0;
                stStartIoNumber = new string[listLength];
                for (int wI = 0; wI < unitCodeData.Length; wI += 2)
                {
                    if (wI + 1 >= unitCodeData.Length) break;
                    if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "EB60")
                    {
                        // Appending "0" and dropping the first character prints the word times 16
                        // as four hex digits: I/O word 0x0004 gives "00040" and then "0040", and
                        // 0x0123 gives "1230".
                        string str = ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2") + "0";
                        stStartIoNumber[entryIndex] = str.Substring(1, 4);
                        entryIndex++;
                    }
                    else
                    {
                        stStartIoNumber[entryIndex] = "";
                    }

                    // An I/O number word of FFFF marks the end of the list.
                    if ((ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2")) == "FFFF")
                        break;
                }
            }
            unitCodeData = null;
            ioNumberData = null;
            return (UInt16)ret;
        }

        /// <summary>
        /// Works like GetStartIoNumberQL, then also reads a 64-word status table through
        /// AWSTLibrary.AWSTGetSystemStatus and keeps a 0xEB60 unit's start I/O only if its status
        /// word yields usMultiCpuTargetNumber. A matching unit on another CPU still takes its own
        /// slot holding "", so every 0xEB60 unit keeps its position. Either failed call returns its
        /// code with stStartIoNumber null.
        /// </summary>
        public static UInt16 GetStartIoNumberMultiQ(out string[] stStartIoNumber , UInt16 usMultiCpuTargetNumber)
        {
            stStartIoNumber = null;
            STSYSTEMCONSTRUCTION wstSystemConstructionInfomation = new STSYSTEMCONSTRUCTION();
            wstSystemConstructionInfomation.lDesignatedData = 48;
            wstSystemConstructionInfomation.lStartUnitNumber = 0;
            wstSystemConstructionInfomation.lReadSize = 64;
            wstSystemConstructionInfomation.lpwBaseCreation = new UInt16[2];
            wstSystemConstructionInfomation.lpwBaseActual = new UInt16[2];
            wstSystemConstructionInfomation.lpwUnitCreation = new UInt16[2];
            wstSystemConstructionInfomation.lpwUnitActual = new UInt16[2];
            wstSystemConstructionInfomation.lpwIONumber = new UInt16[2];
            wstSystemConstructionInfomation.lpwUnitProperCode = new UInt16[2];
            for (int i = 0; i < 2; i++)
            {
                wstSystemConstructionInfomation.lpwBaseCreation[i] = 0;
                wstSystemConstructionInfomation.lpwBaseActual[i] = 0;
            }
            for (int i = 0; i < 2; i++)
            {
                wstSystemConstructionInfomation.lpwUnitCreation[i] = 0;
                wstSystemConstructionInfomation.lpwUnitActual[i] = 0;
                wstSystemConstructionInfomation.lpwIONumber[i] = 0;
                wstSystemConstructionInfomation.lpwUnitProperCode[i] = 0;
            }

            int iBufferSize = Marshal.SizeOf(typeof(STSYSTEMCONSTRUCTION));
            IntPtr ptrSystemConstructionCondition = Marshal.AllocHGlobal(iBufferSize);
            Marshal.StructureToPtr(wstSystemConstructionInfomation, ptrSystemConstructionCondition, false);

            byte[] ioNumberData = new byte[64 * 2];
            int iReadSize = Marshal.SizeOf(ioNumberData[0]) * ioNumberData.Length;
            IntPtr ptrIoNumberData = Marshal.AllocHGlobal(iReadSize);
            Marshal.Copy(ioNumberData, 0, ptrIoNumberData, iReadSize);
            byte[] unitCodeData = new byte[64 * 2];
            int iUnitCodeSize = Marshal.SizeOf(unitCodeData[0]) * unitCodeData.Length;
            IntPtr ptrUnitCodeData = Marshal.AllocHGlobal(iUnitCodeSize);
            Marshal.Copy(unitCodeData, 0, ptrUnitCodeData, iReadSize);

            int ret = 0;

            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                ret = AWSTLibrary.AWSTGetSystemConstruction(ptrIoNumberData, ptrUnitCodeData, ptrSystemConstructionCondition, (UInt32)iBufferSize);
                if (ret == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrIoNumberData, ioNumberData, 0, ioNumberData.Length);
                    Marshal.Copy(ptrUnitCodeData, unitCodeData, 0, unitCodeData.Length);
                    break;
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrIoNumberData);
            Marshal.FreeHGlobal(ptrUnitCodeData);
            Marshal.FreeHGlobal(ptrSystemConstructionCondition);
            if (ret != 0)
            {
                //エラー
                return (UInt16)ret;
            }

            STSYSTEMSTATUS wstSystemStatusInfomation = new STSYSTEMSTATUS();
            // lDesignatedData 2 is the status request value; the status words are indexed with the
            // same byte offsets as the two construction tables.
            wstSystemStatusInfomation.lDesignatedData = 2;
            wstSystemStatusInfomation.lStartUnitNumber = 0;
            wstSystemStatusInfomation.lReadSize = 64;
            wstSystemStatusInfomation.lpwBaseStatus = new UInt16[2];
            wstSystemStatusInfomation.lpwUnitStatus = new UInt16[2];
            for (int i = 0; i < 2; i++)
            {
                wstSystemStatusInfomation.lpwBaseStatus[i] = 0;
                wstSystemStatusInfomation.lpwUnitStatus[i] = 0;
            }

            int iSizeStatus = Marshal.SizeOf(typeof(STSYSTEMSTATUS));
            IntPtr ptrSystemStatusCondition = Marshal.AllocHGlobal(iSizeStatus);
            Marshal.StructureToPtr(wstSystemStatusInfomation, ptrSystemStatusCondition, false);
            byte[] statusData = new byte[64*2];
            int iStatusDataSize = Marshal.SizeOf(statusData[0]) * statusData.Length;
            IntPtr ptrStatusData = Marshal.AllocHGlobal(iStatusDataSize);
            Marshal.Copy(statusData, 0, ptrStatusData, iStatusDataSize);


            ret = 0;
            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                ret = AWSTLibrary.AWSTGetSystemStatus(ptrStatusData, ptrSystemStatusCondition, (UInt32)iSizeStatus);
                if (ret == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrStatusData, statusData, 0, statusData.Length);
                    break;
                }
                Sleep();
            }

            Marshal.FreeHGlobal(ptrStatusData);
            Marshal.FreeHGlobal(ptrSystemStatusCondition);

            if (ret != 0)
            {
                //エラー
                unitCodeData = null;
                ioNumberData = null;
                statusData = null;
                return (UInt16)ret;
            }

            //読み出し先のIONumberを空行の数でカウント(仮)
            int entryIndex = 0;
            int listLength = 0;
            for (int wI = 0; wI < unitCodeData.Length; wI += 2)
            {
                entryIndex++;

                if (wI + 1 >= unitCodeData.Length) break;
                if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "0000")
                {
                    listLength = wI - 2 - entryIndex;
                }
            }

            if (listLength > 0)
            {
                entryIndex = 0;
                stStartIoNumber = new string[listLength];
                for (int wI = 0; wI < unitCodeData.Length; wI += 2)
                {
                    if (wI + 1 >= unitCodeData.Length) break;
                    if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "EB60")
                    {
                        //マルチCPUスイッチが合致している場合
                        int multi = (statusData[wI + 1] >> 6) + 1;
                        if (multi == usMultiCpuTargetNumber)
                        {
                            string str = ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2") + "0";
                            stStartIoNumber[entryIndex] = str.Substring(1, 4);
                        }
                        else
                        {
                            stStartIoNumber[entryIndex] = "";
                        }
                        // entryIndex advances for every matching code, so a unit on another CPU
                        // leaves "" in its slot instead of having it overwritten.
                        entryIndex++;
                    }
                    else
                    {
                        stStartIoNumber[entryIndex] = "";
                    }

                    // The scan ends at the first I/O word of 0xFFFF even when further unit code
                    // words follow.
                    if ((ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2")) == "FFFF")
                        break;
                }
            }
            unitCodeData = null;
            ioNumberData = null;
            statusData = null;
            return (UInt16)ret;
        }

        /// <summary>
        /// Reads system information number 563 into the I/O number buffer and number 818 into the
        /// unit code buffer through AWSTLibraryW.AWSTGetSystemInformationData, each 130 bytes or 65
        /// words, and collects the start I/O of each unit whose code word is 0x7C05. The scans
        /// begin at byte 2, skipping word 0 of both tables; packing and the FFFF end rule match
        /// GetStartIoNumberQL. It does not check mOpenState and always uses the wide library.
        /// </summary>
        public static UInt16 GetStartIoNumberR(out string[] stStartIoNumber)
        {
            stStartIoNumber = null;
            STSYSTEMINFORMATION wstSystemInformation = new STSYSTEMINFORMATION();
            wstSystemInformation.wSystemInformationNo = 563;
            wstSystemInformation.wReadOffset = 0;
            // wReadSize 0xffff goes with both requests, and only the first 130 bytes of each
            // returned table are copied back.
            wstSystemInformation.wReadSize = 0xffff;
            wstSystemInformation.wOptionInformation = 0;
            wstSystemInformation.wOptionData = new UInt16[4];

            IntPtr ptrSystemInformationCondition = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
            Marshal.StructureToPtr(wstSystemInformation, ptrSystemInformationCondition, false);

            byte[] ioNumberData = new byte[130];
            int iReadSize = (Marshal.SizeOf((ioNumberData[0])) * ioNumberData.Length);
            IntPtr ptrIoNumberData = Marshal.AllocHGlobal(iReadSize);
            Marshal.Copy(ioNumberData, 0, ptrIoNumberData, iReadSize);

            int iRet = 0;
            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                // Only the request size, 16 bytes, is passed; no result buffer length goes with
                // the call.
                iRet = AWSTLibraryW.AWSTGetSystemInformationData(ptrIoNumberData, ptrSystemInformationCondition, (UInt32)Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
                if (iRet == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrIoNumberData, ioNumberData, 0, ioNumberData.Length);
                    break;
                }
                Sleep();
            }
            Marshal.FreeHGlobal(ptrIoNumberData);
            Marshal.FreeHGlobal(ptrSystemInformationCondition);
            if (iRet != 0)
            {
                //エラー
                return (UInt16)iRet;
            }

            // The same managed structure is reused with a new information number and marshaled
            // into a fresh block, because the previous block was freed above.
            wstSystemInformation.wSystemInformationNo = 818;
            wstSystemInformation.wReadOffset = 0;
            wstSystemInformation.wReadSize = 0xffff;
            wstSystemInformation.wOptionInformation = 0;
            wstSystemInformation.wOptionData = new UInt16[4];


            ptrSystemInformationCondition = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
            Marshal.StructureToPtr(wstSystemInformation, ptrSystemInformationCondition, false);

            byte[] unitCodeData = new byte[130];
            iReadSize = (Marshal.SizeOf(unitCodeData[0]) * unitCodeData.Length);
            IntPtr ptrUnitCodeData = Marshal.AllocHGlobal(iReadSize);
            Marshal.Copy(unitCodeData, 0, ptrUnitCodeData, iReadSize);

            iRet = 0;
            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                iRet = AWSTLibraryW.AWSTGetSystemInformationData(ptrUnitCodeData, ptrSystemInformationCondition, (UInt32)Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));

                if (iRet == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrUnitCodeData, unitCodeData, 0, unitCodeData.Length);
                    break;
                }
                Sleep();
            }


            Marshal.FreeHGlobal(ptrUnitCodeData);
            Marshal.FreeHGlobal(ptrSystemInformationCondition);
            if (iRet != 0)
            {
                //エラー
                unitCodeData = null;
                ioNumberData = null;
                return (UInt16)iRet;
            }

            //読み出し先のIONumberを空行の数でカウント(仮)
            int entryIndex = 0;
            int listLength = 0;
            // Starting at wI = 2 shifts the sizing: at wI = 2j entryIndex is j, so listLength = 2j
            // - 2 - j = j - 2. A last zero code at word 12 gives 10 slots.
            for (int wI = 2; wI < unitCodeData.Length; wI += 2)
            {
                entryIndex++;

                if (wI + 1 >= unitCodeData.Length) break;
                if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "0000")
                {
                    listLength = wI - 2 - entryIndex;
                }
            }

            if (listLength > 0)
            {
                entryIndex = 0;
                stStartIoNumber = new string[listLength];
                for (int wI = 2; wI < unitCodeData.Length; wI += 2)
                {
                    if (wI + 1 >= unitCodeData.Length) break;
                    if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "7C05")
                    {
                        // Same conversion as the Q methods: I/O word 0x0020 becomes "00200" and
                        // then "0200".
                        string str = ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2") + "0";
                        stStartIoNumber[entryIndex] = str.Substring(1, 4);
                        entryIndex++;
                    }
                    else
                    {
                        stStartIoNumber[entryIndex] = "";
                    }

                    if ((ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2")) == "FFFF")
                        break;
                }
            }
            unitCodeData = null;
            ioNumberData = null;
            return (UInt16)iRet;
        }

        /// <summary>
        /// Like GetStartIoNumberR, with a third table, information number 561, read into
        /// cpuNumberData between the I/O and unit code reads. A 0x7C05 unit keeps its start I/O
        /// only when its CPU number equals usMultiCpuTargetNumber, and otherwise holds "" in its
        /// own slot. Any failed read returns its code with stStartIoNumber null.
        /// </summary>
        public static UInt16 GetStartIoNumberMultiR(out string[] stStartIoNumber, UInt16 usMultiCpuTargetNumber)
        {
            stStartIoNumber = null;
            STSYSTEMINFORMATION wstSystemInformation = new STSYSTEMINFORMATION();
            wstSystemInformation.wSystemInformationNo = 563;
            wstSystemInformation.wReadOffset = 0;
            wstSystemInformation.wReadSize = 0xffff;
            wstSystemInformation.wOptionInformation = 0;
            wstSystemInformation.wOptionData = new UInt16[4];


            IntPtr ptrSystemInformationCondition = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
            Marshal.StructureToPtr(wstSystemInformation, ptrSystemInformationCondition, false);

            byte[] ioNumberData = new byte[130];
            int iReadSize = (Marshal.SizeOf((ioNumberData[0])) * ioNumberData.Length);
            IntPtr ptrIoNumberData = Marshal.AllocHGlobal(iReadSize);
            Marshal.Copy(ioNumberData, 0, ptrIoNumberData, iReadSize);

            int iRet = 0;
            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                iRet = AWSTLibraryW.AWSTGetSystemInformationData(ptrIoNumberData, ptrSystemInformationCondition, (UInt32)Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
                if (iRet == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrIoNumberData, ioNumberData, 0, ioNumberData.Length);
                    break;
                }
                Sleep();
            }
            Marshal.FreeHGlobal(ptrIoNumberData);
            Marshal.FreeHGlobal(ptrSystemInformationCondition);
            if (iRet != 0)
            {
                //エラー
                return (UInt16)iRet;
            }

            // The third request reuses the structure with number 561, and its table is indexed
            // with the same byte offsets as the other two.
            wstSystemInformation.wSystemInformationNo = 561;
            wstSystemInformation.wReadOffset = 0;
            wstSystemInformation.wReadSize = 0xffff;
            wstSystemInformation.wOptionInformation = 0;
            wstSystemInformation.wOptionData = new UInt16[4];

            ptrSystemInformationCondition = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
            Marshal.StructureToPtr(wstSystemInformation, ptrSystemInformationCondition, false);

            byte[] cpuNumberData = new byte[130];
            iReadSize = (Marshal.SizeOf((cpuNumberData[0])) * cpuNumberData.Length);
            IntPtr ptrCpuNumberData = Marshal.AllocHGlobal(iReadSize);
            Marshal.Copy(cpuNumberData, 0, ptrCpuNumberData, iReadSize);

            iRet = 0;
            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                iRet = AWSTLibraryW.AWSTGetSystemInformationData(ptrCpuNumberData, ptrSystemInformationCondition, (UInt32)Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
                if (iRet == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrCpuNumberData, cpuNumberData, 0, cpuNumberData.Length);
                    break;
                }
                Sleep();
            }
            Marshal.FreeHGlobal(ptrCpuNumberData);
            Marshal.FreeHGlobal(ptrSystemInformationCondition);
            if (iRet != 0)
            {
                //エラー
                return (UInt16)iRet;
            }

            wstSystemInformation.wSystemInformationNo = 818;
            wstSystemInformation.wReadOffset = 0;
            wstSystemInformation.wReadSize = 0xffff;
            wstSystemInformation.wOptionInformation = 0;
            wstSystemInformation.wOptionData = new UInt16[4];


            ptrSystemInformationCondition = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));
            Marshal.StructureToPtr(wstSystemInformation, ptrSystemInformationCondition, false);

            byte[] unitCodeData = new byte[130];
            iReadSize = (Marshal.SizeOf(unitCodeData[0]) * unitCodeData.Length);
            IntPtr ptrUnitCodeData = Marshal.AllocHGlobal(iReadSize);
            Marshal.Copy(unitCodeData, 0, ptrUnitCodeData, iReadSize);

            iRet = 0;
            for (int wI = 0; wI < IniAppSetting.Instance.GetCommRetry(); wI++)
            {
                iRet = AWSTLibraryW.AWSTGetSystemInformationData(ptrUnitCodeData, ptrSystemInformationCondition, (UInt32)Marshal.SizeOf(typeof(STSYSTEMINFORMATION)));

                if (iRet == 0)
                {
                    //値の取り出し
                    Marshal.Copy(ptrUnitCodeData, unitCodeData, 0, unitCodeData.Length);
                    break;
                }
                Sleep();
            }


            Marshal.FreeHGlobal(ptrUnitCodeData);
            Marshal.FreeHGlobal(ptrSystemInformationCondition);
            if (iRet != 0)
            {
                //エラー
                cpuNumberData = null;
                unitCodeData = null;
                ioNumberData = null;
                return (UInt16)iRet;
            }

            //読み出し先のIONumberを空行の数でカウント(仮)
            int entryIndex = 0;
            int listLength = 0;
            for (int wI = 2; wI < unitCodeData.Length; wI += 2)
            {
                entryIndex++;

                if (wI + 1 >= unitCodeData.Length) break;
                if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "0000")
                {
                    listLength = wI - 2 - entryIndex;
                }
            }

            if (listLength > 0)
            {
                entryIndex = 0;
                stStartIoNumber = new string[listLength];
                for (int wI = 2; wI < unitCodeData.Length; wI += 2)
                {
                    if (wI + 1 >= unitCodeData.Length) break;
                    if ((unitCodeData[wI + 1].ToString("X2") + unitCodeData[wI].ToString("X2")) == "7C05")
                    {
                        //マルチCPUスイッチが合致している場合
                        int multi = (cpuNumberData[wI + 1] & 0x0F) + 1;
                        if (multi == usMultiCpuTargetNumber)
                        {
                            string str = ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2") + "0";
                            stStartIoNumber[entryIndex] = str.Substring(1, 4);
                        }
                        else
                        {
                            stStartIoNumber[entryIndex] = "";
                        }
                        entryIndex++;
                    }
                    else
                    {
                        stStartIoNumber[entryIndex] = "";
                    }
                    // As in the other lists, the scan ends at the first I/O word of 0xFFFF.
                    if ((ioNumberData[wI + 1].ToString("X2") + ioNumberData[wI].ToString("X2")) == "FFFF")
                        break;
                }
            }
            cpuNumberData = null;
            unitCodeData = null;
            ioNumberData = null;
            return (UInt16)iRet;
        }
    }
}
