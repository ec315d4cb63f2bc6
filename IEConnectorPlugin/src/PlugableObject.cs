using IE_Connector.Lib;

namespace IE_Connector.Plugin {
    /// <summary>
    /// Plugin types derive from this and need a public constructor matching the arguments given to
    /// AcquirePlugin.
    /// </summary>
    public abstract class PlugableObject {
        #region Constructor
        /// <summary>
        /// Protected constructor -- to prevent instances to be created
        /// </summary>
        protected PlugableObject() {
        } // End of constructor
        #endregion

        /// <summary>
        /// Method acquires execution handle for object. Execution handle is usually
        /// some kind of object, capable of executing action. This action can be anything...
        /// It could be browser automation, or similar.
        /// </summary>
        public abstract ConnectedWorker AcquireWorker();

    }
}
