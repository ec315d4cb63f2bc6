using System;
using System.IO;
using System.Threading;

namespace IE_Connector.Log
{
    /// <summary>
    /// 로그 Class
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// 로그 DateTime format
        /// 로그 파일 Format
        /// </summary>
        private const string LogFileFormat = "yyyy-MM-dd";

        /// <summary>
        /// 로그 Time format
        /// Log 파일에서 Key값 표시 Format
        /// </summary>
        private const string LogTimeFormat = "[yyyy/MM/dd HH:mm:ss]";


        /// <summary>
        /// Log 파일에서 Log 문장 Align을 맞추기 위한 변수
        /// Log 파일에서 str 다음에 ":\t" LeftSpace를 출력하기 위한 변수
        /// </summary>
        private const string LogLeftSpace = "    ";

        /// <summary>
        /// Log 파일 폴더명
        /// </summary>
        static private string s_sLogDir = string.Empty;
        static private StreamWriter s_swLog = null;
        static private DateTime s_dtLogDate = DateTime.Now;
        static private object s_objLockThis = new object();

        static private Timer s_Timer = null;

        /// <summary>
        /// Log 초기화
        /// </summary>
        public static void Init(string sLogDir)
        {
            s_dtLogDate = DateTime.Now;
            s_sLogDir = sLogDir;
            if(!Directory.Exists(s_sLogDir))
            {
                Directory.CreateDirectory(s_sLogDir);
            }
            // Opens today's file at once, so Log works from the moment Init returns.
            MakeTodayLog(null);
            // The period is 1000*60*60*24 = 86,400,000 ms, counted from Init rather than from
            // midnight, so the switch to a new file can lag the date change by up to a day. The
            // due time of 0 runs a check at once, which returns early because the call above has
            // already opened today's file.
            s_Timer = new System.Threading.Timer(MakeTodayLog, null, 0, 1000 * 60 * 60 * 24);
        }

        /// <summary>
        /// Log 완료
        /// </summary>
        public static void Finish()
        {
            lock (s_objLockThis)
            {
                if (s_swLog != null)
                {
                    s_swLog.Flush();
                    s_swLog.Close();
                    s_swLog = null;
                }
            }

            if (s_Timer != null)
            {
                s_Timer.Dispose();
            }
        }

        /// <summary>
        /// 로그 쓰기 For Exception
        /// </summary>
        /// <param name="oMsg">로그 내용</param>
        public static void Log(object oMsg)
        {
            lock (s_objLockThis)
            {
                // Before Init has opened a file, or after Finish, entries are dropped without error.
                if (s_swLog == null)
                {
                    return;
                }
                s_swLog.WriteLine(DateTime.Now.ToString(LogTimeFormat));
                s_swLog.Write(oMsg);
                s_swLog.WriteLine(string.Empty);
                s_swLog.Flush();
            }                          
        }


        /// <summary>
        /// 로그 쓰기 For String
        /// </summary>
        /// <param name="sMsg">로그 내용</param>
        public static void Log(string sMsg)
        {
            lock (s_objLockThis)
            {
                if (s_swLog == null)
                {
                    return;
                }
                s_swLog.WriteLine(DateTime.Now.ToString(LogTimeFormat));
                s_swLog.Write(sMsg);
                s_swLog.WriteLine(string.Empty);
                s_swLog.Flush();
            }
        }
        /// <summary>
        /// 로그 쓰기 For String
        /// </summary>
        /// <param name="format">로그 format</param>
        /// <param name="oMsg">로그 내용</param>
        public static void Log(string format, params object[] oMsg)
        {
            lock (s_objLockThis)
            {
                if (s_swLog == null)
                {
                    return;
                }
                s_swLog.WriteLine(DateTime.Now.ToString(LogTimeFormat));
                s_swLog.Write(format, oMsg);
                s_swLog.WriteLine(string.Empty);
                s_swLog.Flush();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires, so it takes the same lock as Log to
        /// stop a write from reaching a closed writer.
        /// </summary>
        private static void MakeTodayLog(object objParam)
        {
            lock (s_objLockThis)
            {
                DateTime dtNow = DateTime.Now;

                if (s_swLog != null)
                {
                    // Only the calendar date is compared, so a tick later on the same day keeps
                    // the current writer.
                    if (dtNow.Year == s_dtLogDate.Year && dtNow.Month == s_dtLogDate.Month && dtNow.Day == s_dtLogDate.Day)
                    {
                        return;
                    }
                    s_swLog.Close();
                }
                // The file is named after the date in LogFileFormat with ".txt" added, so each
                // calendar day gets one file.
                string sLogName = Path.Combine(s_sLogDir, dtNow.ToString(LogFileFormat) + ".txt");
                // Append mode, so restarting on the same day adds to that day's file instead of
                // overwriting it.
                s_swLog = new StreamWriter(sLogName, true);
                s_dtLogDate = dtNow;
            }
        }
    }
}
