/*
 * Reads the plugin list from an XML file in the Config folder, with the relative path resolved
 * against the working directory. The file is loaded into an XPathNavigator on first use and kept
 * for the life of the process, so changes made to the file after that are not seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

using IE_Connector.Plugin;


namespace IE_Connector
{
    public static class Config
    {
        static XPathNavigator s_XPathNav;
        static XPathNavigator XPathNav
        {
            get
            {
                if (s_XPathNav == null)
                {
                    XPathDocument xDoc = new XPathDocument(@"./Config/IE_Connector.xml");
                    s_XPathNav = xDoc.CreateNavigator();
                }
                
                return s_XPathNav;
            }
        }

        public static List<PluginInfo> Plugins
        {
            get
            {
                if (XPathNav == null)
                    return null;

                string pluginName = string.Empty;
                string pluginType = string.Empty;

                List<PluginInfo> plugins = null;

                // Matches add elements under a plugins element at any depth. Each match yields a
                // PluginInfo, built fresh on every call, and a missing name or type attribute is
                // read as an empty string.
                XPathNodeIterator nodeIter = XPathNav.Select("//plugins/add");
                if (nodeIter != null)
                {
                    plugins = new List<PluginInfo>();
                }
                
                while (nodeIter.MoveNext())
                {
                    pluginName = nodeIter.Current.GetAttribute("name", string.Empty);
                    pluginType = nodeIter.Current.GetAttribute("type", string.Empty);

                    plugins.Add(new PluginInfo { Name = pluginName, Type = pluginType });
                }

                return plugins;
            }
        }
        
    }
}
