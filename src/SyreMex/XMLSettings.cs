/*
 * Wraps one XmlDocument with a cursor (current) that writing moves down and up the tree. Writing
 * starts at the document: addElement appends a child under the cursor and moves into it,
 * endElement climbs back, and addElementwithChildText adds a leaf without moving. Callers must
 * therefore pair each addElement with an endElement to close a group. Reading starts with
 * loadFromFile, which puts the cursor on the root; findElement can move it to a group, and
 * findElementGetChildText then searches below it.
 */
using System.Xml;

namespace SyreMex
{
    // Reads and writes a settings file: <settings type="X"><name>text</name>...<Group>...</Group></settings>
    public class XMLSettings
    {
        /// <summary>
        /// current starts at the document node, so the first addElement creates the root element.
        /// </summary>
        private XmlDocument doc = new XmlDocument();
        private XmlNode current;

        public XMLSettings()
        {
            current = doc;
        }

        public bool loadFromFile(string path)
        {
            try
            {
                // Any load failure, such as a missing file or malformed XML, is swallowed and
                // reported only as false.
                doc.Load(path);
            }
            catch
            {
                return false;
            }
            // The cursor moves to the root element; a document without one returns false.
            current = doc.DocumentElement;
            return current != null;
        }

        public bool saveToFile(string path)
        {
            try
            {
                doc.Save(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void addElement(string name, string attribute, string value)
        {
            addElement(name);
            ((XmlElement)current).SetAttribute(attribute, value);
        }

        public void addElement(string name)
        {
            // AppendChild returns the new node, so the cursor descends into it and the following
            // calls nest inside.
            current = current.AppendChild(doc.CreateElement(name));
        }

        public void endElement()
        {
            // Climbs one level; after the root, this returns to the document node.
            current = current.ParentNode;
        }

        public void addElementwithChildText(string name, string text)
        {
            // The new element gets its text, but the cursor stays put, so several leaves can be
            // added in a row.
            current.AppendChild(doc.CreateElement(name)).InnerText = text;
        }

        // makes the first element of that name the one whose children are read next
        public bool findElement(string name)
        {
            // Searches the whole document, not just below the cursor. The XmlNodeList indexer
            // returns null when nothing matches, so a missing name leaves the cursor unchanged.
            XmlNode found = doc.GetElementsByTagName(name)[0];
            if (found == null)
                return false;
            current = found;
            return true;
        }

        public string findElementGetAttribute(string element, string attribute)
        {
            XmlElement found = (XmlElement)doc.GetElementsByTagName(element)[0];
            return found == null ? null : found.GetAttribute(attribute);
        }

        public string findElementGetChildText(string name)
        {
            if (current == null)
                return null;
            // Before a successful load the cursor is the document itself, and this returns null.
            // Otherwise it finds the first element of that name at any depth below the cursor, not
            // only direct children.
            XmlNode found = current is XmlDocument ? null : ((XmlElement)current).GetElementsByTagName(name)[0];
            return found == null ? null : found.InnerText;
        }
    }
}
