/*
 * Wraps an existing PropertyDescriptor to give it another category, forwarding everything else
 * unchanged. Unlike ClientPD, it passes the component argument through, so the caller must supply
 * the component the wrapped descriptor expects.
 */
using System;
using System.ComponentModel;

namespace IE_Connector.Plugin.NodeNavigator
{
    public class WrappedPD : PropertyDescriptor
    {
        private PropertyDescriptor m_pd;
        private string m_sCategory = string.Empty;

        /// <summary>
        /// Only the name is copied; the wrapped descriptor's attributes, such as a display name or
        /// description, are not carried over.
        /// </summary>
        public WrappedPD(PropertyDescriptor pd, string sCategory)
            : base(pd.Name, null)
        {
            m_pd = pd;
            m_sCategory = sCategory;
        }

        /// <summary>
        /// 设置属性分类
        /// </summary>
        public override string Category
        {
            get
            {
                // With no category given it falls back to the base, which has no attributes and so
                // returns the default category.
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
            // Reset, read, write and serialization checks all follow the wrapped descriptor's own
            // rules.
            return m_pd.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return m_pd.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return m_pd.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return m_pd.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get
            {
                return m_pd.PropertyType;
            }
        }

        public override void ResetValue(object component)
        {
            m_pd.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            m_pd.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return m_pd.ShouldSerializeValue(component);
        }
    }
}
