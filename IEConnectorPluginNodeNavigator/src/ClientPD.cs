/*
 * Exposes one reflected property of a fixed object as a PropertyDescriptor. Every read and write
 * goes through the stored PropertyInfo against the object captured at construction, so the
 * component argument the grid supplies is ignored. Whether the property can be written decides
 * IsReadOnly, CanResetValue and whether SetValue does anything; a reset only logs.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using IE_Connector.Log;

namespace IE_Connector.Plugin.NodeNavigator
{
    /// <summary>
    /// 此类包装了client对象的指定属性ProperyInfo到PropertyDescriptor的转换
    /// </summary>
    public class ClientPD : PropertyDescriptor
    {
        private object m_client;
        private PropertyInfo m_proInfo;
        private string m_sCategory = string.Empty;


        /// <summary>
        /// No attributes are passed to the base, so the display name is the bare property name.
        /// </summary>
        public ClientPD(Object client, PropertyInfo proInfo, string sCategory)
            : base(proInfo.Name, null)
        {
            m_client = client;
            m_proInfo = proInfo;
            m_sCategory = sCategory;
        }

        /// <summary>
        /// 设置属性分类
        /// </summary>
        public override string Category
        {
            get
            {
                // A null or empty category falls back to the base, which with no attributes gives
                // the default category.
                if (string.IsNullOrEmpty(m_sCategory))
                {
                    return base.Category;
                }
                else
                {
                    return m_sCategory;
                }
            }
        }

        public override bool CanResetValue(object component)
        {
            // Writable properties report as resettable, yet ResetValue below leaves the value
            // unchanged.
            return this.m_proInfo.CanWrite;
        }

        public override Type ComponentType
        {
            get { return m_client.GetType(); }
        }

        public override object GetValue(object component)
        {
            // Reflection wraps any exception thrown by the getter in a TargetInvocationException.
            if (m_proInfo.CanRead)
                return m_proInfo.GetValue(m_client, null);
            else
                return null;
        }

        public override bool IsReadOnly
        {
            get
            {
                return (!this.m_proInfo.CanWrite);
            }
        }

        public override Type PropertyType
        {
            get
            {
                return this.m_proInfo.PropertyType;
            }
        }

        public override void ResetValue(object component)
        {
            if (component == null)
            {
                // A reset writes a log line and nothing else.
                Logger.Log("ResetValue:");
            }
            else
            {
                Logger.Log("ResetValue:" + component.ToString());
            }
        }

        public override void SetValue(object component, object value)
        {
            // Writes to a read-only property are silently dropped; a value not assignable to
            // PropertyType makes reflection throw.
            if (this.m_proInfo.CanWrite)
                this.m_proInfo.SetValue(this.m_client, value, null);
        }

        public override bool ShouldSerializeValue(object component)
        {            
            // Always false, so the grid never shows a value in bold as changed from a default.
            return false;
        }
    }
}
