using System.Collections.Generic;
using System.Xml;
using Meldato;

namespace AlneNor
{
    /// <summary>
    /// A code list of the references resource: &lt;reference name="field"&gt; holding
    /// &lt;item code="..." value="..." /&gt; elements.
    /// </summary>
    internal class ReferenceValue
    {
        private Dictionary<string, string> m_items = new Dictionary<string, string>();

        public Dictionary<string, string> Items
        {
            get
            {
                return m_items;
            }
        }

        /// <summary>
        /// Returns false when the resource holds no list for the field.
        /// </summary>
        public bool LoadReferenceValues(string field)
        {
            m_items.Clear();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(AlneNorRes.references);
            foreach (XmlNode rn in doc.DocumentElement.SelectNodes("reference"))
            {
                if (Misc.ToStringSafe(rn.Attributes["name"]) != field)
                    continue;
                foreach (XmlNode item in rn.SelectNodes("item"))
                    m_items[Misc.ToStringSafe(item.Attributes["code"])] = Misc.ToStringSafe(item.Attributes["value"]);
                return true;
            }
            return false;
        }
    }
}
