/*
 * Drives two request handshakes with the module, a read of all parameters and a parameter access,
 * and waits until input signals report completion. ParamAllRead and ParameterAccess validate their
 * input, raise a request through EZSocketControl, call CompletParameterAccess to poll, and then
 * drop the request whatever the wait returned. Results are ints that mix EnumResult values with
 * codes passed through from EZSocketControl. All wait times come from the retry count and timeout
 * in IniAppSetting.
 */
using System;
using System.Threading;

using IOLCfgTool.FileControl;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// パラメータ参照／パラメータアクセス指令の制御を提供し、
    /// 完了を確認する。
    /// </summary>
    class InstructionSequence
    {
        /// <summary>
        ///　指令結果
        /// </summary>
        public enum EnumResult : int
        {
            SUCCESS                 = 0,
            FAILED                  = 1,

            PARAMETER_ERR           = 10,
            TIMEOUT_ERR             = 11,
            UNITID_MISMATCH_ERR     = 12,
            PARAMETER_ACCESS_ERR    = 14,
        }

        private static InstructionSequence mInstance;

        /// <summary>
        /// Number of X11 reads in each retry round of the final wait; at 100 ms apart, one round
        /// polls for about 2 seconds before the longer Sleep.
        /// </summary>
        private const ushort PARAM_COMPLET_WAIT = 20;

        static InstructionSequence()
        {
            mInstance = new InstructionSequence();
        }

        private InstructionSequence()
        {
        }

        public static InstructionSequence Instance
        {
            get
            {
                return mInstance;
            }
        }

        /// <summary>
        /// パラメータ参照
        /// EEP-ROMに格納されているパラメータを読み出す。
        /// </summary>
        /// <param name="startIoNum"></param>
        /// <returns></returns>
        public static int ParamAllRead(string startIoNum)
        {
            int ret = SequencerManager.CheckStartIoNumber(startIoNum);
            if (ret != 0)
            {
                return (int)InstructionSequence.EnumResult.PARAMETER_ERR;  //InstructionSequence.EnumResult.PARAMETER_ERR   = 10
            }

            // If raising the request fails, the method returns at once, without the reset call
            // below.
            ret = EZSocketControl.CommandParamAllRead(startIoNum, 1);
            if (ret != 0)
            {
                return ret;
            }

            ret = CompletParameterAccess(startIoNum);

            // The request is dropped after every wait, on success or timeout alike; the result of
            // this reset call is ignored.
            EZSocketControl.CommandParamAllRead(startIoNum, 0);

            return ret;
        }

        /// <summary>
        /// パラメータアクセス
        /// </summary>
        /// <param name="startIoNum"></param>
        /// <param name="unitID"></param>
        /// <param name="usAccsess"></param>
        /// <returns></returns>
        public static int ParameterAccess(string startIoNum, UInt16 unitID, UInt16 usAccsess)
        {
            int ret = SequencerManager.CheckUnitID(startIoNum, unitID);
            if (ret != 0)
            {
                return (int)InstructionSequence.EnumResult.PARAMETER_ERR;
            }

            // Both buffer words are written before the request is raised, and a failed write
            // returns before any request is made.
            ret = EZSocketControl.WriteBufferMemory(startIoNum, 0x2850, usAccsess);
            if (ret != 0)
            {
                return ret;
            }

            ret = EZSocketControl.WriteBufferMemory(startIoNum, 0x2851, unitID);
            if (ret != 0)
            {
                return ret;
            }

            ret = EZSocketControl.CommandParamAccess(startIoNum, 1);
            if (ret != 0)
            {
                return ret;
            }

            ret = CompletParameterAccess(startIoNum);

            EZSocketControl.CommandParamAccess(startIoNum, 0);
            return ret;
        }

        /// <summary>
        /// パラメータ完了確認
        /// </summary>
        /// <param name="startIoNum"></param>
        private static int CompletParameterAccess(string startIoNum)
        {
            int ret = 0;
            ushort retST = 0;
            ushort retX = 0;

            // First phase, run only when CpuSeries is 4096 or more: XB is read up to GetCommRetry
            // times, with a Sleep between reads, until it turns nonzero. ret serves only as the
            // loop counter here; every return below uses an explicit EnumResult value.
            for (ret = 0; ret < IniAppSetting.Instance.GetCommRetry(); ret++)
            {
                if (EZSocketControl.CpuSeries >= 4096)
                {
                    retST = EZSocketControl.ReadXB(startIoNum);
                    if (retST != 0)
                    {
                        break;
                    }
                    Sleep();
                }
            }

            // If XB never came on, which includes a retry count of 0, the wait ends as
            // TIMEOUT_ERR. If it did come on, X12 being on gives PARAMETER_ACCESS_ERR.
            if (EZSocketControl.CpuSeries >= 4096)
            {
                if (retST != 0)
                {
                    retX = EZSocketControl.ReadX12(startIoNum);
                    if (retX != 0)
                    {
                        UtilityLogOut.Instance.errorLogOut("[CompletParameterAccess] PARAMETER_ACCESS_ERR(X12=ON)");
                        return (int)InstructionSequence.EnumResult.PARAMETER_ACCESS_ERR;
                    }
                }
                else
                {
                    UtilityLogOut.Instance.errorLogOut("[CompletParameterAccess] TIMEOUT_ERR");
                    return (int)InstructionSequence.EnumResult.TIMEOUT_ERR;
                }
            }
            else if (EZSocketControl.CpuSeries < 4096)
            {
                // Below 4096 there is no XB wait, and X12 is read a single time.
                retX = EZSocketControl.ReadX12(startIoNum);
                if (retX != 0)
                {
                    UtilityLogOut.Instance.errorLogOut("[CompletParameterAccess] PARAMETER_ACCESS_ERR(X12=ON)");
                    return (int)InstructionSequence.EnumResult.PARAMETER_ACCESS_ERR;
                }
            }

            // The final phase succeeds as soon as X11 reads nonzero. With a retry count of 3 and a
            // timeout of 1 s, it makes up to 60 reads over about 3 × (20 × 0.1 s + 1 s) = 9 s and
            // then returns TIMEOUT_ERR.
            for (ret = 0; ret < IniAppSetting.Instance.GetCommRetry(); ret++)
            {
                for (int i = 0; i < InstructionSequence.PARAM_COMPLET_WAIT; i++)
                {
                    retX = EZSocketControl.ReadX11(startIoNum);
                    if (retX != 0)
                    {
                        return (int)InstructionSequence.EnumResult.SUCCESS;
                    }
                    SleepX11();
                }
                Sleep();
            }
            UtilityLogOut.Instance.errorLogOut("[CompletParameterAccess] FAILED(TIMEOUT ERROR)");
            return (int)InstructionSequence.EnumResult.TIMEOUT_ERR;
        }

        /// <summary>
        /// スリープ
        /// </summary>
        private static void Sleep()
        {
            // The configured timeout is taken as seconds, so a value of 2 sleeps 2000 ms.
            Thread.Sleep(IniAppSetting.Instance.GetCommTimeout() * 1000);
        }

        /// <summary>
        /// スリープＸ１１
        /// </summary>
        private static void SleepX11()
        {
            IniAppSetting.Instance.GetCommTimeout();
            // The X11 poll interval is a fixed 100 ms and does not depend on the configured
            // timeout.
            Thread.Sleep(100);
        }
    }
}
