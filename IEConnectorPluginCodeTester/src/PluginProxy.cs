/*
 * Exposes the plugin by creating a single CodeTester at construction and returning that same
 * instance from each AcquireWorker call.
 */
using IE_Connector.Lib;

namespace IE_Connector.Plugin.CodeTester
{
    public class PluginProxy : PlugableObject
    {
        CodeTester m_ct;

        public PluginProxy()
        {
            m_ct = new CodeTester();    
        }

        public override ConnectedWorker AcquireWorker()
        {
            return m_ct;
        }
    }
}
