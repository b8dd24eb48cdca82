/*
 * Keeps a list of license items together with one set of customer and account fields, and stores
 * them in an XML file. Save writes the customer fields and only the first item. It refuses an
 * empty list, an item carrying the test code, or an item not marked valid. Load reads the same
 * layout back and appends one item. Empty values are written as absent attributes, and Load turns
 * absent attributes back into empty strings, 0 or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

namespace Meldato
{
    class LocalLicenseItem
    {
        internal string m_code = "";
        internal string m_licguid = "";

        /// <summary>
        /// MinValue marks "not set". Save writes the Ticks value, which is "0" for MinValue, and
        /// Load rebuilds the date with new DateTime(ticks).
        /// </summary>
        internal DateTime m_activate_datetime = DateTime.MinValue;
        internal DateTime m_deactivate_datetime = DateTime.MinValue;

        /// <summary>
        /// Saved as Item elements with Key and Value attributes under a Details element. That
        /// element is written only when the dictionary has entries.
        /// </summary>
        internal Dictionary<string, string> m_details = new Dictionary<string, string>();

        internal bool m_test = false;
        internal bool m_valid = false;

        internal int m_lic_id = 0;

        static internal string TestCode = "00000000";
        /// <summary>
        /// True when either the flag is set or the code equals TestCode. Save checks only the code,
        /// not the flag.
        /// </summary>
        internal bool IsTest()
        {
            return (m_test || m_code == TestCode);
        }
    }

    class LocalLicense : List<LocalLicenseItem>
    {
        /// <summary>
        /// Never returns null. On an empty list it returns a new default item, which is not added
        /// to the list and has m_valid false.
        /// </summary>
        internal LocalLicenseItem FirstItem
        {
            get { return Count == 0 ? new LocalLicenseItem() : this[0]; }
        }

        /// <summary>
        /// Returns the codes in list order, including empty ones, so the result has exactly Count
        /// entries.
        /// </summary>
        internal List<string> GetAllCodes()
        {
            List<string> lst = new List<string>();
            foreach (LocalLicenseItem item in this)
                lst.Add(item.m_code);
            return lst;
        }

        internal bool Save(string fn)
        {
            if (Count == 0 || FirstItem.m_code == LocalLicenseItem.TestCode || !FirstItem.m_valid)
                return false;
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", null, null);
            // XmlDocument.Save writes the file in the encoding named in this declaration.
            dec.Encoding = "WINDOWS-1251";
            doc.InsertBefore(dec, doc.DocumentElement);
            XmlNode nodelic = doc.CreateElement("MeldatoLicense");
            CreateXmlAttribute(nodelic, "Product", m_softtype);
            XmlNode nodecust = doc.CreateElement("Customer");
            CreateXmlAttribute(nodecust, "ID", m_c_edrpou);
            CreateXmlAttribute(nodecust, "Name", m_c_name);
            CreateXmlAttribute(nodecust, "LegalAddress", m_c_jur_address);
            CreateXmlAttribute(nodecust, "PostAddress", m_c_post_address);
            // A region of 0 or less becomes "", so CreateXmlAttribute omits the Region attribute
            // entirely.
            CreateXmlAttribute(nodecust, "Region", (this.m_c_region > 0) ? this.m_c_region.ToString() : "");
            CreateXmlAttribute(nodecust, "Contact", m_c_contact);
            CreateXmlAttribute(nodecust, "Phone", m_c_phone);
            CreateXmlAttribute(nodecust, "Email", m_c_email);
            nodelic.AppendChild(nodecust);
            XmlNode nodelicitem = doc.CreateElement("License");
            CreateXmlAttribute(nodelicitem, "Code", FirstItem.m_code);
            CreateXmlAttribute(nodelicitem, "GUID", FirstItem.m_licguid);
            CreateXmlAttribute(nodelicitem, "Activate", FirstItem.m_activate_datetime.Ticks.ToString());
            CreateXmlAttribute(nodelicitem, "Deactivate", FirstItem.m_deactivate_datetime.Ticks.ToString());
            if (FirstItem.m_details.Count > 0)
            {
                XmlNode nodedet = doc.CreateElement("Details");
                foreach (KeyValuePair<string, string> pair in FirstItem.m_details)
                {
                    XmlNode nodedetitem = doc.CreateElement("Item");
                    CreateXmlAttribute(nodedetitem, "Key", pair.Key);
                    CreateXmlAttribute(nodedetitem, "Value", pair.Value);
                    nodedet.AppendChild(nodedetitem);
                }
                nodelicitem.AppendChild(nodedet);
            }
            nodelic.AppendChild(nodelicitem);
            doc.AppendChild(nodelic);
            // Any I/O or serialization error is swallowed and reported only as a false return.
            try
            {
                doc.Save(fn);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Skipping null or empty values keeps the file smaller. Load maps a missing attribute back
        /// to "", so the round trip gives the same strings.
        /// </summary>
        private void CreateXmlAttribute(XmlNode node, string name, string value)
        {
            if (value == null || value == "")
                return;
            XmlAttribute attr = node.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            node.Attributes.Append(attr);
        }

        /// <summary>
        /// Returns false when the file is missing, cannot be parsed, or lacks the root or License
        /// element. The customer fields are assigned before the License check, so a false return
        /// can still leave them changed.
        /// </summary>
        internal bool Load(string fn)
        {
            if (!File.Exists(fn))
                return false;
            XmlDocument doc = new XmlDocument();
            // With a null resolver, no external resources referenced by the document are fetched
            // while loading.
            doc.XmlResolver = null;
            try
            {
                doc.Load(fn);
            }
            catch (Exception)
            {
                return false;
            }
            XmlNode nodelic = doc.SelectSingleNode("MeldatoLicense");
            if (nodelic == null)
                return false;
            m_softtype = nodelic.Attributes["Product"] != null ? nodelic.Attributes["Product"].Value : "";
            XmlNode nodecust = nodelic.SelectSingleNode("Customer");
            m_c_edrpou = nodecust.Attributes["ID"] != null ? nodecust.Attributes["ID"].Value : "";
            m_c_name = nodecust.Attributes["Name"] != null ? nodecust.Attributes["Name"].Value : "";
            m_c_jur_address = nodecust.Attributes["LegalAddress"] != null ? nodecust.Attributes["LegalAddress"].Value : "";
            m_c_post_address = nodecust.Attributes["PostAddress"] != null ? nodecust.Attributes["PostAddress"].Value : "";
            m_c_region = nodecust.Attributes["Region"] != null ? Misc.ToInt32Safe(nodecust.Attributes["Region"].Value) : 0;
            m_c_contact = nodecust.Attributes["Contact"] != null ? nodecust.Attributes["Contact"].Value : "";
            m_c_phone = nodecust.Attributes["Phone"] != null ? nodecust.Attributes["Phone"].Value : "";
            m_c_email = nodecust.Attributes["Email"] != null ? nodecust.Attributes["Email"].Value : "";
            XmlNode nodelicitem = nodelic.SelectSingleNode("License");
            if (nodelicitem == null)
                return false;
            LocalLicenseItem item = new LocalLicenseItem();
            item.m_code = nodelicitem.Attributes["Code"] != null ? nodelicitem.Attributes["Code"].Value : "";
            item.m_licguid = nodelicitem.Attributes["GUID"] != null ? nodelicitem.Attributes["GUID"].Value : "";
            // The tick count is parsed with ToLongSafe. For example, an attribute value of "0"
            // becomes DateTime.MinValue.
            item.m_activate_datetime = nodelicitem.Attributes["Activate"] != null ? new DateTime(Misc.ToLongSafe(nodelicitem.Attributes["Activate"].Value)) : DateTime.MinValue;
            item.m_deactivate_datetime = nodelicitem.Attributes["Deactivate"] != null ? new DateTime(Misc.ToLongSafe(nodelicitem.Attributes["Deactivate"].Value)) : DateTime.MinValue;
            XmlNode nodedet = nodelicitem.SelectSingleNode("Details");
            if (nodedet != null)
            {
                for (int i = 0; i < nodedet.ChildNodes.Count; i++)
                {
                    XmlNode nodedetitem = nodedet.ChildNodes[i];
                    string key = nodedetitem.Attributes["Key"] != null ? nodedetitem.Attributes["Key"].Value : "";
                    string val = nodedetitem.Attributes["Value"] != null ? nodedetitem.Attributes["Value"].Value : "";
                    // The indexer assignment means a repeated key keeps the last value instead of
                    // throwing.
                    item.m_details[key] = val;
                }
            }
            // Appends rather than replaces, so calling Load on a non-empty list leaves the earlier
            // items first and FirstItem unchanged.
            this.Add(item);
            return true;
        }

        /// <summary>
        /// The customer fields belong to the whole list, not to each item. The edit form fills
        /// them, and Save writes them.
        /// </summary>
        internal string m_c_guid = "";
        internal string m_c_edrpou = "";
        internal string m_c_name = "";
        internal string m_c_jur_address = "";
        internal string m_c_post_address = "";
        internal string m_c_contact = "";
        internal string m_c_phone = "";
        internal string m_c_email = "";
        /// <summary>
        /// Defaults to true, the same value ClearData in the edit form restores.
        /// </summary>
        internal bool m_c_subscribe = true;
        internal int m_c_id = 0;

        /// <summary>
        /// 0 means no region. Save omits it, and Load returns 0 when the attribute is absent.
        /// </summary>
        internal int m_c_region = 0;

        /// <summary>
        /// A non-empty value makes the customer edit form prefill its fields from the web service
        /// instead of from t_customer.
        /// </summary>
        internal string m_ru_guid = "";
        internal string m_ru_login = "";
        internal string m_ru_password = "";

        internal string m_oguid = "";
        internal int m_o_id = 0;

        internal string m_softtype = "";

        internal bool m_guide = false;
    }
}
