/*
 * Wraps any object, here an HTML element, so a PropertyGrid sees a filtered, flat list of its
 * properties. Each property request goes through MakeClientPDC. It reflects over the object's
 * public instance properties and builds a ClientPD for every readable one whose name lacks the
 * marker character. Attributes, class name, converter, editor and events are passed through to
 * TypeDescriptor for the wrapped object. GetPropertyOwner hands back the wrapper itself, while
 * each ClientPD reads and writes the wrapped object directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IE_Connector.Log;
using System.Reflection;

namespace IE_Connector.Plugin.NodeNavigator
{
    /// <summary>
    /// 封装 mshtml.IHTMLElement 对象到 ICustomType 对象
    /// 由宿主 NodeNavigator 在拖入控件进行属性的编辑
    /// </summary>
    public class ClientCTD : ICustomTypeDescriptor
    {
        /// <summary>
        /// The one category under which the grid lists every readable public property.
        /// </summary>
        private const string Category_Common = "common";
        /// <summary>
        /// Any property whose name contains this character anywhere is left out of the grid.
        /// </summary>
        private const string IHTMLElementFeature = "_";

        /// <summary>
        /// Never null-checked: a null client fails with a NullReferenceException at
        /// m_client.GetType() on the first property request.
        /// </summary>
        private object m_client = null;
        public ClientCTD(Object client)
        {
            this.m_client = client;
        }

        private PropertyDescriptorCollection MakeClientPDC()
        {           
            
            // The list is rebuilt on every request with no caching, so it always follows the
            // wrapped object's runtime type.
            PropertyInfo[] pis = m_client.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);      

            List<ClientPD> lstPD = new List<ClientPD>();
            foreach(PropertyInfo pi in pis)
            {
                // A write-only property is dropped, and so is a name like "a_b", because the test
                // is Contains rather than a prefix check.
                if (pi.CanRead && (!pi.Name.Contains(IHTMLElementFeature)))
                {
                    // Every descriptor gets the same fixed category, so the grid shows one group.
                    lstPD.Add(new ClientPD(m_client, pi, Category_Common));
                }
            }
            return new PropertyDescriptorCollection(lstPD.ToArray());
        }


        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this.m_client, true);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this.m_client, true);
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this.m_client, true);
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this.m_client, true);
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this.m_client, true);
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            // No default property is reported, so the grid has none to preselect.
            return null;
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this.m_client, editorBaseType, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this.m_client, attributes, true);
        }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this.m_client, true);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored; both overloads return the same freshly built list.
            return this.MakeClientPDC();
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return this.MakeClientPDC();
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // The grid passes this owner back as the component, but ClientPD ignores it and uses
            // its own stored client.
            return this;
        }
    }
}
