/*
 * Wraps an XmlNode and eagerly builds wrappers for its whole subtree in the constructor, so
 * Children is ready without further parsing. A null node gives an empty wrapper with no
 * attributes.
 */
using System.Collections.Generic;
using System.Xml;
public class CustomXmlNode
{
    private XmlNode m_Node;
    private List<CustomXmlNode> m_children;
    public CustomXmlNode(XmlNode data)
    {
        m_Node = data;
        m_children = new List<CustomXmlNode>();
        GetChilds();
    }

    public List<CustomXmlNode> Children
    {
        get
        {
            return m_children;
        }
    }

    public XmlNode CurrentNode
    {
        get
        {
            return m_Node;
        }
    }
    public string GetAttribute(string at)
    {
        if (m_Node == null) return null;
       // Only elements carry attributes, so text, comment and other nodes give null, and so does a
       // missing attribute, never an empty string.
       XmlElement ct = m_Node as XmlElement;
       if (ct != null && ct.HasAttribute(at))
        return ct.GetAttribute(at);

       return null;
    }
    private void GetChilds()
    {
        if (m_Node == null) return;
        foreach (XmlNode one in m_Node.ChildNodes)
        {
            CustomXmlNode child = new CustomXmlNode(one);
            m_children.Add(child);
        }
    }
}
