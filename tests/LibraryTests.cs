/*
 * Checks the plugin list read from the configuration, how PluginManager turns a plugin entry into
 * an object, and what the Logger writes between Init and Finish.
 */
using System;
using System.IO;
using System.Linq;
using IE_Connector.Log;
using IE_Connector.Plugin;
using Xunit;

namespace IE_Connector.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void Config_lists_the_plugins_in_order()
        {
            Ui.Run(() =>
            {
                // Each entry is shown as its Name and Type. The order must be that of the
                // configuration, with CodeTester before NodeNavigator.
                Assert.Equal(new[]
                {
                    "IEConnectorPluginCodeTester IE_Connector.Plugin.CodeTester.PluginProxy",
                    "IEConnectorPluginNodeNavigator IE_Connector.Plugin.NodeNavigator.PluginProxy",
                }, Config.Plugins.Select(p => p.Name + " " + p.Type));
            });
        }

        [Fact]
        public void PluginManager_creates_the_plugin_type_from_its_assembly()
        {
            Ui.Run(() =>
            {
                PluginManager manager = new PluginManager();
                PluginInfo info = Config.Plugins[1];
                Assert.IsType<IE_Connector.Plugin.NodeNavigator.PluginProxy>(manager.AcquirePlugin(info, null));
                Assert.Equal("NodeNavigator", manager.AcquirePlugin(info, null).AcquireWorker().WorkerId);

                // A type name the assembly lacks gives null. A Name that no assembly file carries
                // throws FileNotFoundException, so Name names the assembly to load.
                Assert.Null(manager.AcquirePlugin(new PluginInfo { Name = info.Name, Type = "IE_Connector.Plugin.NodeNavigator.Missing" }, null));
                Assert.Throws<FileNotFoundException>(() => manager.AcquirePlugin(new PluginInfo { Name = "IEConnectorPluginMissing", Type = info.Type }, null));
            });
        }

        [Fact]
        public void Logger_writes_todays_file_from_Init_to_Finish()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iec-log-" + Guid.NewGuid().ToString("N"));
            // A fresh domain, so the Logger has never been initialised there.
            AppDomain domain = AppDomain.CreateDomain("log", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("dir", dir);
            // The callback runs inside the new domain and reads the folder from the domain data
            // set just before it.
            domain.DoCallBack(LogFromInitToFinish);
            AppDomain.Unload(domain);

            string[] lines = File.ReadAllLines(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".txt"));
            Directory.Delete(dir, true);
            // Each entry is two lines, a bracketed timestamp and then the message. The odd lines
            // are the messages, and the text logged before Init is absent.
            Assert.Equal(new[] { "42", "string", "format 7" }, lines.Where((l, i) => i % 2 == 1));
            Assert.All(lines.Where((l, i) => i % 2 == 0), l => Assert.Matches(@"^\[\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\]$", l));
        }

        static void LogFromInitToFinish()
        {
            Logger.Log("dropped before Init");
            Logger.Init((string)AppDomain.CurrentDomain.GetData("dir"));
            Logger.Log((object)42);
            Logger.Log("string");
            // The format arguments are applied, giving "format 7".
            Logger.Log("format {0}", 7);
            Logger.Finish();
        }
    }
}
