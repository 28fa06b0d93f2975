/*
 * Loads an XML file into Root as a CustomXmlNode tree.
 */
using System.Xml;
public class XmlParser
{

    public XmlParser()
    {

    }
    public CustomXmlNode Root
    {
        get;
        private set;
    }
    public bool ReadData(string path, string rootname)
    {
        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        try
        {
            document.Load(path);
        }
        catch
        {
            // Any load error returns false and leaves Root as it was.
            return false;
        }
        // If nothing matches rootname, Root wraps null and the method still returns true.
        XmlNode roots = document.SelectSingleNode(rootname);
        Root = new CustomXmlNode(roots);
        return true;
    }
}
