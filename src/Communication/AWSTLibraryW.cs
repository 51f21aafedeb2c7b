/*
 * Wraps the entry points of AWSTEZSocketLibraryW.dll in the same guarded pattern as AWSTLibrary,
 * but against a separate DLL and with its own status enum holding the same values. Each static
 * method forwards the caller's pointers and lengths untouched, logs the native result at trace
 * level and returns it; if the call throws, the message is logged as an error and
 * AWST_DLLIMPORT_ERR comes back instead. No state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// AWST連携ライブラリ
    /// </summary>
    public class AWSTLibraryW
    {
        /// <summary>
        /// ステータス
        /// </summary>
        public enum AWSTErrorW : int
        {
            /// <summary>
            /// Same numbers as AWSTError in AWSTLibrary, but a distinct type, so comparing values
            /// across the two enums needs a cast to int.
            /// </summary>
            AWST_SUCCESS = 0,

            AWST_FAILED = (-1),

            AWST_NO_OBJECT_ERR = (-10),

            AWST_OBJECT_FAILED_ERR = (-11),

            AWST_NO_OPEN_ERR = (-12),

            AWST_OPEN_FAILED_ERR = (-13),

            AWST_PARAMETER_ERR = (-14),

            AWST_READ_FAILED_ERR = (-20),

            AWST_WRITE_FAILED_ERR = (-30),

            AWST_UNIMPLEMENT_ERR = (-900),

            AWST_DLLIMPORT_ERR = (-1000),

        }

        /// <summary>
        /// Bound by name to a different DLL from AWSTLibrary; each DLL loads on its first use, so
        /// one can be missing while calls into the other still succeed.
        /// </summary>
        [DllImport("AWSTEZSocketLibraryW.dll")]
        private static extern int AWST_OpenW(IntPtr lpAwOpenParameter, UInt32 AwOpenParameterLength);

        /// <summary>
        /// AwOpenW関数ラッパー
        /// </summary>
        /// <param name="lpParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <returns></returns>
        public static int AWSTOpenW(System.IntPtr lpParameter, UInt32 ulParameterLength)
        {
            int result;
            try
            {
                // The parameter block is passed as an address and byte count only, so it must stay
                // allocated and unmoved until the call returns.
                result = AWST_OpenW(lpParameter, ulParameterLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTOpenW] AWST_OpenW, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTOpenW] AWST_OpenW err, Exception={0}", ex.Message);
                // Reached on any exception in the try block, including a failure of the trace log
                // after AWST_OpenW has already run.
                result = (int)AWSTErrorW.AWST_DLLIMPORT_ERR;
            }
            return result;

        }

        [DllImport("AWSTEZSocketLibraryW.dll")]
        private static extern int AWST_CloseW();

        /// <summary>
        /// AwCloseW関数ラッパー
        /// </summary>
        /// <returns></returns>
        public static int AWSTCloseW()
        {
            int result;
            try
            {
                // No arguments go to AWST_CloseW; its result is logged and returned like every
                // other wrapper here.
                result = AWST_CloseW();
                UtilityLogOut.Instance.traceLogOut("[AWSTCloseW] AWST_CloseW, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTCloseW] AWST_CloseW err, Exception={0}", ex.Message);
                result = (int)AWSTErrorW.AWST_DLLIMPORT_ERR;
            }
            return result;
        }

        [DllImport("AWSTEZSocketLibraryW.dll")]
        private static extern int AWST_WriteW(IntPtr lpAwParameter, UInt32 ulAwParameterLength, IntPtr lpWriteData, UInt32 ulWriteDataLength);        

        /// <summary>
        /// AwWriteW関数ラッパー
        /// </summary>
        /// <param name="lpParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <param name="lpWriteData"></param>
        /// <param name="ulWriteDataLength"></param>
        /// <returns></returns>
        public static int AWSTWriteW(IntPtr lpParameter, UInt32 ulParameterLength, IntPtr lpWriteData, UInt32 ulWriteDataLength)
        {
            int result;
            try
            {
                // Nothing ties ulWriteDataLength to the buffer at lpWriteData; the wrapper
                // forwards the count exactly as given.
                result = AWST_WriteW(lpParameter, ulParameterLength, lpWriteData, ulWriteDataLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTWriteW] AWST_WriteW, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTCloseW] AWST_WriteW err, Exception={0}", ex.Message);
                result = (int)AWSTErrorW.AWST_DLLIMPORT_ERR;
            }
            return result;
        }

        [DllImport("AWSTEZSocketLibraryW.dll")]
        private static extern int AWST_ReadW(IntPtr lpAwParameter, UInt32 AwParameterLength, IntPtr lpReadData, UInt32 ReadDataLength);

        /// <summary>
        /// AwReadW関数ラッパー
        /// </summary>
        /// <param name="lpParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <param name="lpReadData"></param>
        /// <param name="ulReadDataLength"></param>
        /// <returns></returns>
        public static int AWSTReadW(IntPtr lpParameter, UInt32 ulParameterLength, IntPtr lpReadData, UInt32 ulReadDataLength)
        {
            int result;
            try
            {
                // lpReadData needs at least ulReadDataLength writable bytes, as the native call
                // gets only that address and count.
                result = AWST_ReadW(lpParameter, ulParameterLength, lpReadData, ulReadDataLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTReadW] AWST_ReadW, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTReadW] AWST_ReadW err, Exception={0}", ex.Message);
                result = (int)AWSTErrorW.AWST_DLLIMPORT_ERR;
            }
            return result;

        }

        /// <summary>
        /// The managed method below is named AWSTGetSystemInformationData, but the export bound
        /// here is AWST_SystemInformationData; with no EntryPoint set, the export name comes from
        /// this extern's name, so renaming it would break the binding.
        /// </summary>
        [DllImport("AWSTEZSocketLibraryW.dll")]
        private static extern int AWST_SystemInformationData(System.IntPtr lpAwParameter,System.IntPtr lpSetParameter, UInt32 ulSetParameterLength);

        /// <summary>
        /// AWSTGetSystemInformationData関数ラッパー
        /// </summary>
        /// <param name="lpParameter"></param>
        /// <param name="lpSetParameter"></param>
        /// <param name="ulSetParameterLength"></param>
        /// <returns></returns>
        public static int AWSTGetSystemInformationData(System.IntPtr lpParameter,System.IntPtr lpSetParameter, UInt32 ulSetParameterLength)
        {
            int result;
            try
            {
                // lpParameter and lpSetParameter are two separate blocks, but only one length,
                // ulSetParameterLength, is sent.
                result = AWST_SystemInformationData(lpParameter, lpSetParameter, ulSetParameterLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTGetSystemInformationData] AWST_SystemInformationData, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTGetSystemInformationData] AWST_SystemInformationData err, Exception={0}", ex.Message);
                result = (int)AWSTErrorW.AWST_DLLIMPORT_ERR;
            }
            // The native result on success, -1000 after an exception.
            return result;
        }
    }
}
