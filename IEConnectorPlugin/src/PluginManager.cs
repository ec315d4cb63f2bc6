using System;
using System.Collections.Generic;
using System.Reflection;

namespace IE_Connector.Plugin {
    /// <summary>
    /// Instances are not thread-safe, since the cache is a plain Dictionary.
    /// </summary>
    public class PluginManager {
        #region Instance variables

        private Dictionary<string, Assembly> m_gdPluginCache;

        /// <summary>
        /// Binding flags used to create plugin instances
        /// </summary>
        private BindingFlags m_bFlag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor -- just prepare plugin cache
        /// </summary>
        public PluginManager() {
            m_gdPluginCache = new Dictionary<string, Assembly>();
        } // End of PlugInManager
        #endregion

        /// <summary>
        /// pInfo must not be null; a null Name makes the cache lookup throw.
        /// </summary>
        public PlugableObject AcquirePlugin(PluginInfo pInfo, object[] objParams) {
            Assembly asTemp = null;

            // The cache is keyed by the assembly name exactly as given, so names that differ only
            // in form or case each trigger their own load.
            if (m_gdPluginCache.ContainsKey(pInfo.Name)) {
                asTemp = m_gdPluginCache[pInfo.Name];
            } else {
                // Assembly.Load throws rather than returning null when the assembly cannot be
                // found, so failures surface here as exceptions.
                asTemp = Assembly.Load(pInfo.Name);
                if (asTemp != null) {
                    m_gdPluginCache[pInfo.Name] = asTemp;
                }
            }

            //assembly not valid -- error
            if (asTemp == null) return null;

            // With ignoreCase false the type name must match exactly; if no public constructor
            // fits objParams this throws, and a type not derived from PlugableObject yields null.
            return asTemp.CreateInstance(pInfo.Type, false, m_bFlag, null, objParams, null, null) as PlugableObject;
        } // End of AcquirePlugin


    }
}
