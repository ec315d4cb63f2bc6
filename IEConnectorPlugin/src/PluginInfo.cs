using System;

namespace IE_Connector.Plugin {
    /// <summary>
    /// Class stores information related to a plugin
    /// </summary>
    public class PluginInfo : MarshalByRefObject {
        #region Constructor
        /// <summary>
        /// Default constructor -- do nothing
        /// </summary>
        public PluginInfo() {
        } // End of default constructor
        #endregion

        #region Instance variables
        /// <summary>
        /// Holds plugin name
        /// </summary>
        private string m_sName = String.Empty;

        /// <summary>
        /// Holds plugin type
        /// </summary>
        private string m_sType = String.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Gets and sets plugin name
        /// </summary>
        public string Name {
            // Name is passed to Assembly.Load and is also the cache key, so it must be a loadable
            // assembly name.
            get {
                return m_sName;
            } set {
                m_sName = value;
            }
        }

        /// <summary>
        /// Gets and sets plugin type
        /// </summary>
        public string Type {
            // Type must be the full type name, namespace included, and is matched
            // case-sensitively.
            get {
                return m_sType;
            } set {
                m_sType = value;
            }
        }
        #endregion
    }
}
