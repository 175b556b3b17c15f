// Replacement for the outside XMLParser (not that code), done with System.Xml: a node is a table holding
// "_name", "_text" and, under each child element's name, the list of those children.
using System.Collections;
using System.Xml;

public class XMLNode : Hashtable { }

public class XMLNodeList : ArrayList { }

public class XMLParser
{
	public XMLNode Parse(string content)
	{
		var document = new XmlDocument();
		document.LoadXml(content);
		return Node(document);
	}

	static XMLNode Node(XmlNode element)
	{
		var node = new XMLNode();
		node["_name"] = element.Name;
		node["_text"] = element.InnerText;
		foreach (XmlNode child in element.ChildNodes)
		{
			if (!(child is XmlElement)) continue;
			if (!node.ContainsKey(child.Name)) node[child.Name] = new XMLNodeList();
			((XMLNodeList)node[child.Name]).Add(Node(child));
		}
		return node;
	}
}
