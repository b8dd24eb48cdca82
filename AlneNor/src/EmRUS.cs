/*
 * Holds a report made of a fixed set of named data tables plus header fields, and moves it between
 * memory, an XML document and a printed text file. InitializeNewTable must give the tables their
 * column templates before LoadReportXml reads rows into them. Clear should run before a reload
 * because tables append rows when read. GetReportXml and LoadReportXml walk the tables in
 * dictionary order, while GeneratePrint uses its own fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace AlneNor
{
    class EmRUS
    {
        /// <summary>
        /// Tables keyed by the names the constructor registers; the indexer throws
        /// KeyNotFoundException for any other key.
        /// </summary>
        protected Dictionary<string, CDataTable> m_data;
        public string m_name = "";
        public string m_edrpou = "";
        public string m_regnum = "";
        public DateTime m_regdate = DateTime.Now;

        /// <summary>
        /// Set from the FID attribute when a report is loaded; GetReportXml does not write it.
        /// </summary>
        public DateTime m_zvdate = DateTime.Now;

        #region construction
        public EmRUS()
        {
            m_data = new Dictionary<string, CDataTable>();
            m_data.Add("VLA_CSHIP", new VLA_CSHIP_DataTable());
            m_data.Add("VLA_RES", new VLA_RES_DataTable());
            m_data.Add("VLA_REGISTR", new VLA_REGISTR_DataTable());
            m_data.Add("ORG_CSHIP", new ORG_CSHIP_DataTable());
            m_data.Add("ORG_CSHIP_UR", new ORG_CSHIP_UR_DataTable());
            m_data.Add("ORG_CONT", new ORG_CONT_DataTable());
            m_data.Add("ORG_FILIA", new ORG_FILIA_DataTable());
            m_data.Add("ORG_ZASN", new ORG_ZASN_DataTable());
            m_data.Add("ORG_ZASN_UR", new ORG_ZASN_UR_DataTable());
            m_data.Add("CORP_REGISTR", new CORP_REGISTR_DataTable());
            m_data.Add("CORP_CP", new CORP_CP_DataTable());
            m_data.Add("ORG_CONT_F", new ORG_CONT_F_DataTable());
        }
        #endregion

        #region Properties
        public CDataTable this[string index]
        {
            get
            {
                return m_data[index];
            }
        }
        #endregion


        #region Xml manipulations
        /// <summary>
        /// Builds the output document: a windows-1251 declaration, then a "root" element with
        /// prefix z in the report namespace. The root carries a schemaLocation attribute, the
        /// header attributes, and one element per table appended by that table's SaveAsXMLNode.
        /// </summary>
        public XmlDocument GetReportXml()
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", null, null);
            xmldecl.Encoding = "WINDOWS-1251";
            // DocumentElement is still null here, so the declaration simply goes first and the
            // root is appended after it at the end.
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);
            XmlNode xmlnode = xmldoc.CreateElement("z", "root", "http://nssmc.gov.ua/Schem/EmRUS");
            XmlAttribute xsdlink = xmlnode.OwnerDocument.CreateAttribute("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
            xsdlink.Value = "http://nssmc.gov.ua/Schem/EmRUS EmRUS.xsd";
            xmlnode.Attributes.Append(xsdlink);
            XmlAddAttribute(xmlnode, "D_NAME", m_name);
            XmlAddAttribute(xmlnode, "D_EDRPOU", m_edrpou);
            XmlAddAttribute(xmlnode, "REGNUM", m_regnum);
            // Only the date part is kept; the time is always written as midnight.
            XmlAddAttribute(xmlnode, "REGDATE", m_regdate.ToString("yyyy-MM-ddT00:00:00"));
            // These attributes are constant and do not depend on the report data.
            XmlAddAttribute(xmlnode, "STD", "2021-01-01T00:00:00");
            XmlAddAttribute(xmlnode, "FID", "2022-12-31T00:00:00");
            XmlAddAttribute(xmlnode, "NREG", "True");
            XmlAddAttribute(xmlnode, "TTYPE", "045");

            foreach (KeyValuePair<string, CDataTable> kvp in m_data)
            {
                kvp.Value.SaveAsXMLNode(xmlnode, "z", "http://nssmc.gov.ua/Schem/EmRUS");
            }
            xmldoc.AppendChild(xmlnode);
            return xmldoc;
        }

        /// <summary>
        /// Reads the header attributes and then every table from a document whose root is z:root in
        /// the report namespace; a document without that root is left unread. Dates go through
        /// DateTime.Parse, so the current culture's rules apply.
        /// </summary>
        public void LoadReportXml(XmlDocument doc)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("z", "http://nssmc.gov.ua/Schem/EmRUS");
            XmlNode root = doc.SelectSingleNode("z:root", nsmgr);
            if (root == null)
                return;
            m_name = root.Attributes["D_NAME"].Value;
            m_edrpou = root.Attributes["D_EDRPOU"].Value;
            
            string sregdat = root.Attributes["FID"].Value;
            m_zvdate = DateTime.Parse(sregdat);
            m_regnum = root.Attributes["REGNUM"].Value;
            sregdat = root.Attributes["REGDATE"].Value;
            m_regdate = DateTime.Parse(sregdat);
            foreach (KeyValuePair<string, CDataTable> kvp in m_data)
            {
                // Rows are appended to whatever each table already holds.
                kvp.Value.ReadFromXMLNode(root, "z", nsmgr);
            }
        }

        /// <summary>
        /// Resets the header fields and empties each table's rows while keeping the tables and
        /// their templates, so another report can be loaded or built.
        /// </summary>
        public void Clear()
        {
            m_name = "";
            m_edrpou = "";
            m_zvdate = DateTime.Now;
            m_regnum = "";
            m_regdate = DateTime.Now;

            foreach (KeyValuePair<string, CDataTable> kvp in m_data)
            {
                kvp.Value.Clear();
            }
        }
        private void XmlAddAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute xmlatt = node.OwnerDocument.CreateAttribute(name);
            xmlatt.Value = value;
            node.Attributes.Append(xmlatt);
        }
        #endregion

        /// <summary>
        /// Initializes every table from the same template document. Per-table results are ignored,
        /// so true only means the template was not null.
        /// </summary>
        public bool InitializeNewTable(XmlDocument template)
        {
            if (template == null)
                return false;
            foreach (KeyValuePair<string, CDataTable> kvp in m_data)
            {
                kvp.Value.InitializeNewTable(template);
            }
            return true;
        }

        /// <summary>
        /// Joins each table's print output in a fixed order and writes it to ms in code page 1251.
        /// The text and the header values passed in fill the print_file resource's [DATA],
        /// [D_NAME], [D_EDRPOU], [REGDATE] (as dd.MM.yyyy) and [REGNUM]. ORG_CSHIP and ORG_ZASN are
        /// printed together with their _UR tables, which are not printed on their own.
        /// </summary>
        public void GeneratePrint(FileStream ms, string e_name, string e_edrpou, DateTime regdate, string regnum)
        {
            StreamWriter wrt = new StreamWriter(ms, Encoding.GetEncoding(1251));
            string m = m_data["VLA_CSHIP"].GeneratePrint();
            m += m_data["VLA_RES"].GeneratePrint();
            m += ((ORG_CSHIP_DataTable)m_data["ORG_CSHIP"]).GeneratePrint(m_data["ORG_CSHIP_UR"]);
            m += m_data["VLA_REGISTR"].GeneratePrint();
            m += m_data["ORG_CONT"].GeneratePrint();
            m += m_data["ORG_CONT_F"].GeneratePrint();
            m += m_data["ORG_FILIA"].GeneratePrint();
            m += ((ORG_ZASN_DataTable)m_data["ORG_ZASN"]).GeneratePrint(m_data["ORG_ZASN_UR"]);
            m += m_data["CORP_REGISTR"].GeneratePrint();
            m += m_data["CORP_CP"].GeneratePrint();

            Dictionary<string, string> d = new Dictionary<string,string>();
            d.Add("DATA", m);
            d.Add("D_NAME", e_name);
            d.Add("D_EDRPOU", e_edrpou);
            d.Add("REGDATE", regdate.ToString("dd.MM.yyyy"));
            d.Add("REGNUM", regnum);

            string pm = AlneNorRes.print_file;
            foreach (KeyValuePair<string, string> kvp in d)
            {
                pm = pm.Replace("[" + kvp.Key + "]", kvp.Value);
            }
            // The writer is flushed but not closed, so ms stays open and remains the caller's to
            // close.
            wrt.Write(pm);
            wrt.Flush();
        }
   }
}
