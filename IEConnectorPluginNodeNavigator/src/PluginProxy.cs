/*
 * Creates one NodeNavigator at construction and hands that same instance out on every
 * AcquireWorker call.
 */
namespace IE_Connector.Plugin.NodeNavigator
{
    public class PluginProxy : PlugableObject
    {
        private NodeNavigator m_nn;

        public PluginProxy()
        {
            m_nn = new NodeNavigator();
        }

        public override IE_Connector.Lib.ConnectedWorker AcquireWorker()
        {
            return m_nn;
        }
    }
}
