/*
 * ReadItem reads the next integer through the inherited parser and resolves it as a reference id.
 * For example, 7 yields the object declared with id "7".
 */
namespace EvroLia.Serialization
{
    internal class ListReader : StringParser
    {
        private IXmlDescriptor m_Descriptor;
        private XmlReader m_Reader;

        public ListReader(IXmlDescriptor descriptor, XmlReader reader)
        {
            m_Descriptor = descriptor;
            m_Reader = reader;
        }
        public object ReadItem()
        {
            int n = ReadInt();
            return m_Reader.ResolveReference(n.ToString());
        }
    }
}
