/*
 * Logs into a Log folder beside the program while the IE selector form runs, and finishes the log
 * once that form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using IE_Connector.Log;

namespace IE_Connector
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Logger.Init(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"));

            Application.Run(new IE_Selector());

            Logger.Finish();
        }
    }
}
