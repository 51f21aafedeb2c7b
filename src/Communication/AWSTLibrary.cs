/*
 * Wraps the native entry points of AWSTEZSocketLibrary.dll in static methods that never let an
 * exception escape. Each public method passes its pointers and lengths unchanged to one P/Invoke
 * declaration, writes the returned integer to the trace log and returns it as is. If anything in
 * that try block throws, such as a failure to load the DLL or find the entry point, the message
 * goes to the error log and AWST_DLLIMPORT_ERR is returned instead. The class holds no state, and
 * the buffers behind the pointers belong to the caller.
 */
using System;
using System.Runtime.InteropServices;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// AWST連携ライブラリ
    /// </summary>
    public class AWSTLibrary
    {
        /// <summary>
        /// ステータス
        /// </summary>
        public enum AWSTError : int
        {
            /// <summary>
            /// Native results are passed through without mapping, so callers compare the returned
            /// int against these members; zero is the only non-negative one.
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

            /// <summary>
            /// The one code the wrappers assign themselves, in their catch blocks; it is below
            /// every other member, so a check for it cannot match any other listed code.
            /// </summary>
            AWST_DLLIMPORT_ERR = (-1000),

        }

        /// <summary>
        /// The DLL is found by name on the first call into any of these declarations, so a missing
        /// file or a 32/64-bit mismatch throws at that call, inside the wrapper's try block, not
        /// when the class loads. With no EntryPoint given, the extern's own name is the export it
        /// binds to.
        /// </summary>
        [DllImport("AWSTEZSocketLibrary.dll")]
        private static extern int AWST_Open(IntPtr lpAwOpenParameter, UInt32 AwOpenParameterLength);

        /// <summary>
        /// AwOpen関数ラッパー
        /// </summary>
        /// <param name="lpParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <returns></returns>
        public static int AWSTOpen(System.IntPtr lpParameter, UInt32 ulParameterLength)
        {
            int result;
            try
            {
                // lpParameter is passed as a raw address, so the memory it points to must stay
                // allocated and unmoved (pinned or unmanaged) until this call returns, and
                // ulParameterLength must not exceed that block.
                result = AWST_Open(lpParameter, ulParameterLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTOpen] AWST_Open, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTOpen] AWST_Open err, Exception={0}", ex.Message);
                // Any exception lands here, including one from the trace log after a successful
                // native call, so -1000 can be returned even when AWST_Open itself ran.
                result = (int)AWSTError.AWST_DLLIMPORT_ERR;
            }
            return result;
        }

        [DllImport("AWSTEZSocketLibrary.dll")]
        private static extern int AWST_Close();

        /// <summary>
        /// AwClose関数ラッパー
        /// </summary>
        /// <returns></returns>
        public static int AWSTClose()
        {
            int result;
            try
            {
                // AWST_Close takes no arguments, so nothing passed from here selects what is
                // closed.
                result = AWST_Close();
                UtilityLogOut.Instance.traceLogOut("[AWSTClose] AWST_Close, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTClose] AWST_Close err, Exception={0}", ex.Message);
                result = (int)AWSTError.AWST_DLLIMPORT_ERR;
            }
            return result;
        }

        [DllImport("AWSTEZSocketLibrary.dll")]
        private static extern int AWST_Write(IntPtr lpAwParameter, UInt32 ulAwParameterLength, IntPtr lpWriteData, UInt32 ulWriteDataLength);        

        /// <summary>
        /// AwWrite関数ラッパー
        /// </summary>
        /// <param name="lpParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <param name="lpWriteData"></param>
        /// <param name="ulWriteDataLength"></param>
        /// <returns></returns>
        public static int AWSTWrite(IntPtr lpParameter, UInt32 ulParameterLength, IntPtr lpWriteData, UInt32 ulWriteDataLength)
        {
            int result;
            try
            {
                // Both the parameter block and the write data travel as address plus byte count;
                // the wrapper does not check either length against its buffer, so that rule rests
                // with the caller.
                result = AWST_Write(lpParameter, ulParameterLength, lpWriteData, ulWriteDataLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTWrite] AWST_Write, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTClose] AWST_Write err, Exception={0}", ex.Message);
                result = (int)AWSTError.AWST_DLLIMPORT_ERR;
            }
            return result;
        }

        [DllImport("AWSTEZSocketLibrary.dll")]
        private static extern int AWST_Read(IntPtr lpAwParameter, UInt32 AwParameterLength, IntPtr lpReadData, UInt32 ReadDataLength);

        /// <summary>
        /// AwRead関数ラッパー
        /// </summary>
        /// <param name="lpParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <param name="lpReadData"></param>
        /// <param name="ulReadDataLength"></param>
        /// <returns></returns>
        public static int AWSTRead(IntPtr lpParameter, UInt32 ulParameterLength, IntPtr lpReadData, UInt32 ulReadDataLength)
        {
            int result;
            try
            {
                // lpReadData must point to at least ulReadDataLength writable bytes, since the
                // native call receives only that address and count.
                result = AWST_Read(lpParameter, ulParameterLength, lpReadData, ulReadDataLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTRead] AWST_Read, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTRead] AWST_Read err, Exception={0}", ex.Message);
                result = (int)AWSTError.AWST_DLLIMPORT_ERR;
            }
            return result;

        }

        [DllImport("AWSTEZSocketLibrary.dll")]
        private static extern int AWST_GetSystemConstruction(IntPtr lpIoParameter, IntPtr lpCodeParameter, IntPtr lpAwParameter, UInt32 ulParameterLength);

        /// <summary>
        /// AwGetSystemConstruction関数ラッパー
        /// </summary>
        /// <param name="lpIoParameter"></param>
        /// <param name="lpCodeParameter"></param>
        /// <param name="lpAwParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <returns></returns>
        public static int AWSTGetSystemConstruction(IntPtr lpIoParameter, IntPtr lpCodeParameter, System.IntPtr lpAwParameter, UInt32 ulParameterLength)
        {
            int result;
            try
            {
                // Three separate pointers go to the native call but only one length,
                // ulParameterLength; no sizes are passed for the other two blocks.
                result = AWST_GetSystemConstruction(lpIoParameter, lpCodeParameter, lpAwParameter, ulParameterLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTGetSystemConstruction] AWST_GetSystemConstruction, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTGetSystemConstruction] AWST_GetSystemConstruction err, Exception={0}", ex.Message);
                result = (int)AWSTError.AWST_DLLIMPORT_ERR;
            }
            return result;
        }

        [DllImport("AWSTEZSocketLibrary.dll")]
        private static extern int AWST_GetSystemStatus(IntPtr lpStatusParameter, IntPtr lpAwParameter, UInt32 ulParameterLength);

        /// <summary>
        /// AwGetSystemStatus関数ラッパー
        /// </summary>
        /// <param name="lpStatusParameter"></param>
        /// <param name="lpAwParameter"></param>
        /// <param name="ulParameterLength"></param>
        /// <returns></returns>
        public static int AWSTGetSystemStatus(IntPtr lpStatusParameter, System.IntPtr lpAwParameter, UInt32 ulParameterLength)
        {
            int result;
            try
            {
                // The native result is logged at trace level and returned unchanged, as in the
                // other wrappers.
                result = AWST_GetSystemStatus(lpStatusParameter, lpAwParameter, ulParameterLength);
                UtilityLogOut.Instance.traceLogOut("[AWSTGetSystemConstruction] AWST_GetSystemConstruction, result={0}", result);
            }
            catch (System.Exception ex)
            {
                UtilityLogOut.Instance.errorLogOut("[AWSTGetSystemConstruction] AWST_GetSystemConstruction err, Exception={0}", ex.Message);
                result = (int)AWSTError.AWST_DLLIMPORT_ERR;
            }
            // On success this is the native return value; after an exception it is -1000.
            return result;
        }
    }
}
