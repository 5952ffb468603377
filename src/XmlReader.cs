/*
 * Extracts the text between the first opening tag and the first closing tag of a given name by
 * string searches, without XML parsing.
 */
using System;
using System.IO;
namespace CoffeeLib
{
	public class XmlReader
	{
		private string xml="";
		public XmlReader(char filename)
		{
			xml = System.IO.File.ReadAllText(filename.ToString());
		}
		public XmlReader(string _xml)
		{
			xml=_xml;
		}
		public string getValue(string tagName)
		{
			string startTag = "<"+tagName+">";
			string endTag = "</"+tagName+">";
			int start = xml.IndexOf(startTag);
			int end = xml.IndexOf(endTag);
			int length = end - start  ;
			// The substring spans from the opening tag up to the closing tag; removing the opening
			// tag leaves the inner text, so "<a>x</a>" gives "x".
			string enter = xml.Substring(start,length);
			enter = enter.Replace(startTag,"");
			return enter;
		}
		public string getValue_Tag(string tagName)
		{
			string startTag = "<"+tagName+">";

			string endTag = "</"+tagName+">";
			int start = xml.IndexOf(startTag);
			int end = xml.IndexOf(endTag);
			int length = end - start  ;
			string enter = xml.Substring(start,length);
			enter += endTag;
			return enter;
		}
	}
}
