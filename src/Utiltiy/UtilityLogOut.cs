/*
 * Writes leveled text log lines to one file through a lazily created single instance. Callers set
 * the file path and a level name first. Until setLogLevel gets a known name, the level stays at
 * kNone and nothing is written. Each xxxLogOut call checks its level, builds a line with a
 * timestamp and a level letter, and appends it under a shared lock, first moving an oversized file
 * to a .bak copy. Failures in path setup, formatting and writing are caught inside the class and
 * do not reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace IOLCfgTool.Utiltiy
{
    public sealed class UtilityLogOut
    {
        // ログレベル
        private enum LogLevel : int
        {
            /// <summary>
            /// Order matters: a call writes only when its level is at or above the configured one,
            /// so kInfo (0) is the most verbose and kNone (5) turns all output off.
            /// </summary>
            kInfo,
            kTrace,
            kMessage,
            kWarning,
            kError,
            kNone
        }

        /// <summary>
        /// Marked volatile so the double-checked lock in Instance never hands out a reference to a
        /// half-built object.
        /// </summary>
        private static volatile UtilityLogOut m_Instance;
        /// <summary>
        /// The same lock object guards singleton creation and every file write in logOut.
        /// </summary>
        private static object syncRoot = new Object();
        private string m_LogFilePath;
        /// <summary>
        /// Defaults to kNone, so nothing is logged until setLogLevel receives a recognised name.
        /// </summary>
        private LogLevel m_LogLevel = LogLevel.kNone;
        /// <summary>
        /// 3 * 1024 * 1024 = 3,145,728 bytes; a file larger than this is rotated before the next
        /// line is appended.
        /// </summary>
        private long m_LogFileMaxSize = 3 * 1024 * 1024;

        private UtilityLogOut()
        {
        }

        public static UtilityLogOut Instance
        {
            get
            {
                // Checked once outside the lock so later calls skip locking, and again inside so
                // two racing first callers create only one instance.
                if (m_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new UtilityLogOut();
                        }
                    }
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Returns true only when the directory exists or was created; the path is kept either way,
        /// and writes to an unusable path simply fail inside logOut.
        /// </summary>
        public bool setLogFilePath(string inPath)
        {
            // ログファイルのパスを記憶
            this.m_LogFilePath = inPath;

            // ログファイルのファイル名からディレクトリ名だけを取り出し、
            // ディレクトリの存在確認
            // 取得出来たディレクトリ名に対して、
            // ディレクトリが存在しない場合は作成
            bool ret = false;
            try
            {
                // A bare file name gives an empty directory name, which makes CreateDirectory
                // throw, so the method returns false.
                Directory.CreateDirectory(Path.GetDirectoryName(inPath));
                ret = true;
            }
            catch (Exception Ex)
            {
            }

            return ret;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "info", null or any other string leaves logging
        /// at kNone.
        /// </summary>
        public void setLogLevel(string inLogLevel)
        {
            // Reset first so an unrecognised name turns logging off instead of keeping the
            // previous level.
            this.m_LogLevel = LogLevel.kNone;

            if (inLogLevel == "INFO")
            {
                this.m_LogLevel = LogLevel.kInfo;
            }
            else if (inLogLevel == "TRACE")
            {
                this.m_LogLevel = LogLevel.kTrace;
            }
            else if (inLogLevel == "MESSAGE")
            {
                this.m_LogLevel = LogLevel.kMessage;
            }
            else if (inLogLevel == "WARNING")
            {
                this.m_LogLevel = LogLevel.kWarning;
            }
            else if (inLogLevel == "ERROR")
            {
                this.m_LogLevel = LogLevel.kError;
            }
        }

        /// <summary>
        /// Takes effect on the next write; for example, 0 causes a rotation on every write once the
        /// file holds any data.
        /// </summary>
        public void setLogFileMaxSize(long inLogFileMaxSize)
        {
            this.m_LogFileMaxSize = inLogFileMaxSize;
        }

        public bool isInfoEnabled()
        {
            // Example: with the level set to kWarning (3), kInfo (0) >= 3 is false, so info is
            // off, while kError (4) >= 3 is true.
            return (LogLevel.kInfo >= this.m_LogLevel);
        }

        public bool isTraceEnabled()
        {
            return (LogLevel.kTrace >= this.m_LogLevel);
        }

        public bool isMessageEnabled()
        {
            return (LogLevel.kMessage >= this.m_LogLevel);
        }

        public bool isWarningEnabled()
        {
            return (LogLevel.kWarning >= this.m_LogLevel);
        }

        public bool isErrorEnabled()
        {
            return (LogLevel.kError >= this.m_LogLevel);
        }

        /// <summary>
        /// Returns before any formatting or file access when the level is disabled.
        /// </summary>
        public void infoLogOut(string inFormat, params object[] inArgs)
        {
            if (!this.isInfoEnabled())
            {
                return;
            }

            // Source file and line are always empty and 0 in these methods, so makeLogText never
            // adds the location column.
            string sourceFile = "";
            int sourceLine = 0;

            string logOutText =
            this.makeLogText("I", sourceFile, sourceLine, inFormat, inArgs);

            this.logOut(logOutText);
        }

        public void traceLogOut(string inFormat, params object[] inArgs)
        {
            if (!this.isTraceEnabled())
            {
                return;
            }
            string sourceFile = "";
            int sourceLine = 0;

            string logOutText =
            this.makeLogText("T", sourceFile, sourceLine, inFormat, inArgs);

            this.logOut(logOutText);
        }

        public void messageLogOut(string inFormat, params object[] inArgs)
        {

            if (!this.isMessageEnabled())
            {
                return;
            }
            string sourceFile = "";
            int sourceLine = 0;

            string logOutText =
            this.makeLogText("M", sourceFile, sourceLine, inFormat, inArgs);

            this.logOut(logOutText);
        }

        public void warningLogOut(string inFormat, params object[] inArgs)
        {
            if (!this.isWarningEnabled())
            {
                return;
            }
            string sourceFile = "";
            int sourceLine = 0;

            string logOutText =
            this.makeLogText("W", sourceFile, sourceLine, inFormat, inArgs);

            this.logOut(logOutText);
        }
        /// <summary>
        /// Error output is on for every configured level except kNone.
        /// </summary>
        public void errorLogOut(string inFormat, params object[] inArgs)
        {
            if (!this.isErrorEnabled())
            {
                return;
            }

            string sourceFile = "";
            int sourceLine = 0;

            string logOutText =
            this.makeLogText("E", sourceFile, sourceLine, inFormat, inArgs);

            this.logOut(logOutText);
        }

        /// <summary>
        /// Example: for millisecond 45, level "W" and body "disk full", the line is the default
        /// DateTime text followed by ".045 [W] disk full" and CRLF.
        /// </summary>
        private string makeLogText(string inLevel, string sourceFile, int sourceLine, string inFormat, params object[] inArgs)
        {
            string logOutText = "";
            try
            {
                DateTime dt = DateTime.Now;
                logOutText += dt.ToString();
                logOutText += ".";
                // DateTime.ToString() with no format has no fractional seconds, so milliseconds
                // are appended with zero padding, e.g. 7 becomes 007.
                logOutText += dt.Millisecond.ToString("D3");
                logOutText += " ";
                logOutText += "[";
                logOutText += inLevel;
                logOutText += "] ";
                // When a location is present, PadRight(80) pads the whole prefix, so the message
                // body starts at column 81 unless the prefix is already longer.
                if ((""!=sourceFile) && (0!=sourceLine))
                {
                    logOutText += sourceFile;
                    logOutText += " ";
                    logOutText += "(";
                    logOutText += sourceLine.ToString();
                    logOutText += ") ";
                    logOutText = logOutText.PadRight(80);
                }

                // String.Format throws on a malformed format or too few arguments; the catch then
                // appends the error marker to whatever prefix was already built.
                string textBody = String.Format(inFormat, inArgs);

                // Line breaks in the message become visible markers so each entry stays on one
                // line of the file.
                textBody = textBody.Replace("\r", "<CR>");
                textBody = textBody.Replace("\n", "<LF>");

                logOutText += textBody;

                logOutText += "\r\n";
            }
            catch (System.Exception Ex)
            {
                logOutText += "LOG FORMAT ERROR" + "\r\n";
            }

            return logOutText;
        }

        /// <summary>
        /// Holds the lock across the size check, rotation and append so writers in this process
        /// neither interleave lines nor race on rotation.
        /// </summary>
        private void logOut(string inLogText)
        {
            lock (syncRoot)
            {
                try
                {
                    // ファイルが存在しているかどうかを確認する
                    if (File.Exists(m_LogFilePath))
                    {
                        var fileInfo = new FileInfo(m_LogFilePath);
                        // ファイルが存在する場合は、サイズを確認する
                        if (fileInfo.Length > this.m_LogFileMaxSize)
                        {
                            // Only one backup is kept: the oversized file overwrites any older
                            // .bak and is then deleted, so the new line starts a fresh file.
                            string bakFilePath = m_LogFilePath + ".bak";
                            File.Copy(m_LogFilePath, bakFilePath, true);
                            File.Delete(m_LogFilePath);
                        }
                    }

                    // ファイルが存在しない場合ファイルが作成される
                    // ファイルが存在する場合 Append オブジェクトが追加される
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(
                                                   m_LogFilePath, true))
                    {
                        // AutoFlush pushes each write to the file without waiting for the writer
                        // to close.
                        sw.AutoFlush = true;
                        TextWriterTraceListener twtListener =
                        new TextWriterTraceListener(
                        System.IO.TextWriter.Synchronized(sw), "LogFile");

                        // Trace.Write goes to every registered Trace listener, so any other
                        // listener already in the global collection also receives this text.
                        Trace.Listeners.Add(twtListener);
                        Trace.Write(inLogText);

                        // Removed before the writer is disposed so the global listener collection
                        // keeps nothing pointing at a closed stream.
                        Trace.Listeners.Remove("LogFile");

                        sw.Close();
                    }
                }
                catch (System.Exception Ex)
                {
                }
            }
        }
    }
}
