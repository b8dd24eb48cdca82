/*
 * Keeps a named table of rows whose columns come from a template row read from an XML definition,
 * and reads, writes, validates, edits and prints those rows. InitializeNewTable (or
 * LoadDataRowTemplate) has to run first, since loading from XML, AddRow and GetTemplateRow all
 * clone the template row. Edits that change row count or order end in ChangeRowsNzp, which
 * renumbers an NN column when the template has one. Derived tables change behaviour through
 * virtual hooks for adding and deleting, table-view cells, translation and print data.
 * GeneratePrint fills the print templates given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Meldato;

namespace AlneNor
{
    // base class for data table
    internal class CDataTable : List<CDataRow>
    {
        /// <summary>
        /// Column layout that each new or loaded row is cloned from; LoadDataRowTemplate fills it,
        /// and it is unset before that.
        /// </summary>
        protected CDataRow m_templatedatarow;
        string m_name = "";
        string m_description = "";
        protected string m_sedrpou = "";
        /// <summary>
        /// Changed only by ChangeCommissionDate or CopyFromDataTable; it stays MinValue until one
        /// of them runs.
        /// </summary>
        protected DateTime m_dtcommiss = DateTime.MinValue;

        /// <summary>
        /// Whole-table and per-row print templates with [KEY] placeholders. The single-name
        /// constructor leaves both empty, so the base GeneratePrint then returns an empty string.
        /// </summary>
        string m_printtemplate = "";
        string m_printtemplate_row = "";

        #region Construction
        public CDataTable(string name)
        {
            m_name = name;
        }
        public CDataTable(string name, string printtempl, string printtemplrow)
        {
            m_name = name;
            m_printtemplate = printtempl;
            m_printtemplate_row = printtemplrow;
        }
        #endregion

        #region Properties
        public DateTime DateOfCommission
        {
            get
            {
                return m_dtcommiss;
            }
        }
        public string Edrpou
        {
            get
            {
                return m_sedrpou;
            }
            set
            {
                m_sedrpou = value;
            }
        }
        public string Name
        {
            get
            {
                // The name is upper-cased here, so XPath lookups and written element names use the
                // upper-case form whatever case the constructor got.
                return m_name.ToUpper();
            }
        }
        public string XMLName
        {
            get
            {
                return m_name.ToUpper();
            }
        }
        public string Description
        {
            get
            {
                // Falls back to the table name when no description was loaded; Validate and print
                // titles read it through this getter.
                if(m_description!="")
                    return m_description;
                return m_name;
            }
            set
            {
                m_description = value;
            }
        }
        public CDataRow TemplateRow
        {
            get
            {
                return m_templatedatarow;
            }
        }
        #endregion

        #region General manipulations
        public void CopyFromDataTable(CDataTable dt)
        {
            // Because Description falls back to the name, a source with no description passes its
            // upper-case name on as this table's description. The source's template row must be
            // set, each row is cloned, and print templates are not copied.
            m_name = dt.Name;
            m_description = dt.Description;
            m_templatedatarow = dt.TemplateRow.Clone();
            m_sedrpou = dt.Edrpou;
            m_dtcommiss = dt.DateOfCommission;
            Clear();
            for (int i = 0; i < dt.Count; i++)
            {
                Add(dt[i].Clone());
            }
        }
        #endregion

        #region Initialization, save/load
        public virtual bool InitializeNewTable(XmlDocument template)
        {
            if (template == null)
                return false;
            XmlNode rootnode = template.FirstChild;
            return LoadDataRowTemplate(rootnode, "");
        }
        /// <summary>
        /// Rebuilds the template row from the table's definition element and turns each attribute
        /// child into a typed CDataValue column. It first looks for a child named after the table
        /// ("z:ORG_CONT" with prefix "z", "ORG_CONT" with none), then for the older "DTS" form
        /// ("z:DTSORG_CONT"). It returns false only when node has no children, so a missing table
        /// element still returns true with an empty template.
        /// </summary>
        protected bool LoadDataRowTemplate(XmlNode node, string prefix)
        {
            // The template is reset before any check, so a failed or partial load leaves an empty
            // row rather than the previous layout.
            m_templatedatarow = new CDataRow();
            if (!node.HasChildNodes)
                return false;
            // find our tbl data row
            XmlNode dtnode = node.SelectSingleNode((prefix == "" ? "" : prefix + ":") + Name);
            if (dtnode == null)
                dtnode = node.SelectSingleNode((prefix == "" ? "" : prefix + ":") + "DTS" + Name); // backward compatibility

            if (dtnode != null)
            {
                m_description = Misc.ToStringSafe(dtnode.Attributes["description"]);
                XmlNodeList dtattrs = dtnode.SelectNodes(prefix == "" ? "attribute" : prefix + ":attribute");
                foreach (XmlNode attr in dtattrs)
                {
                    string attrname = Misc.ToStringSafe(attr.Attributes["name"]);
                    string attrtype = Misc.ToStringSafe(attr.Attributes["type"]);
                    // Entries with no name or no type are skipped rather than added as columns.
                    if (attrname == "" || attrtype == "") // exclude empty attributes
                        continue;

                    string defvalue = Misc.ToStringSafe(attr.Attributes["defvalue"]);
                    bool nullable = (Misc.ToStringSafe(attr.Attributes["nullable"]) == "1");
                    bool reqinxml = (Misc.ToStringSafe(attr.Attributes["requiredinxml"]) == "1");
                    int length = Misc.ToInt32Safe(attr.Attributes["length"]);
                    int precision = Misc.ToInt32Safe(attr.Attributes["precision"]);
                    string description = Misc.ToStringSafe(attr.Attributes["description"]);

                    CDataValue dv = null;
                    // An unknown type string leaves dv null, so that column is dropped. Ints are
                    // stored as doubles with no length or precision. Only "1" counts as true for
                    // nullable, requiredinxml and bool defaults.
                    switch (attrtype)
                    {
                        case "string":
                            dv = new CDataValue(attrname, defvalue, nullable, reqinxml, length, description);
                            break;
                        case "int":
                            dv = new CDataValue(attrname, (double)Misc.ToInt32Safe(defvalue), nullable, reqinxml, -1, -1, description);
                            break;
                        case "double":
                            // An empty default is stored as double.MinValue instead of being
                            // parsed.
                            dv = new CDataValue(attrname, defvalue == "" ? double.MinValue : Misc.ToDoubleSafe(defvalue),
                                nullable, reqinxml, length, precision, description);
                            break;
                        case "bool":
                            dv = new CDataValue(attrname, defvalue == "1", description, reqinxml);
                            break;
                        case "datetime":
                            dv = new CDataValue(attrname, Misc.ToDateTimeSafe(defvalue),
                                "dd.MM.yyyy",
                                nullable, reqinxml, description); // no other format - all strings in single format
                            break;
                    }
                    if (dv != null)
                        m_templatedatarow.Add(attrname, dv);
                }
            }
            return true;
        }
        /// <summary>
        /// Writes one element named XMLName under node, with one "row" child per row that each row
        /// fills itself. node may be the XmlDocument itself or any element, which is why the owner
        /// document is resolved first. With a prefix, elements are created in namespace ns, and an
        /// empty table still writes an empty element.
        /// </summary>
        public virtual void SaveAsXMLNode(XmlNode node, string prefix, string ns)
        {
            XmlDocument doc = null;
            if (node.NodeType == XmlNodeType.Document)
                doc = (XmlDocument)node;
            else
                doc = node.OwnerDocument;

            XmlNode dtnode = prefix == "" ? doc.CreateElement(XMLName) : doc.CreateElement(prefix, XMLName, ns);

            foreach (CDataRow row in this)
            {
                XmlNode rownode = prefix == "" ? doc.CreateElement("row") : doc.CreateElement(prefix, "row", ns);
                row.SaveAsXMLNode(rownode);
                dtnode.AppendChild(rownode);
            }
            node.AppendChild(dtnode);
        }
        /// <summary>
        /// Appends rows from the table element, found by plain name and then by the "DTS" form,
        /// without clearing existing rows, so callers clear first to avoid duplicates. Each row
        /// starts as a clone of the template, so the template must already be loaded. Returns true
        /// whenever the table element exists, even with zero rows.
        /// </summary>
        public virtual bool ReadFromXMLNode(XmlNode node, string prefix, XmlNamespaceManager nsmgr)
        {
            if (!node.HasChildNodes)
                return false;
            // find our data table
            XmlNode dtnode = node.SelectSingleNode((prefix == "" ? "" : prefix + ":") + XMLName, nsmgr);
            if (dtnode == null)
                dtnode = node.SelectSingleNode((prefix == "" ? "" : prefix + ":") + "DTS" + XMLName, nsmgr); // backward compatibility
            if (dtnode != null)
            {
                XmlNodeList rows = dtnode.SelectNodes(prefix == "" ? "row" : prefix + ":row", nsmgr);
                foreach (XmlNode row in rows)
                {
                    CDataRow r = m_templatedatarow.Clone();
                    r.ReadFromXMLNode(row);
                    Add(r);
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Table manipulation helpers
        /// <summary>
        /// Returns a fresh clone so callers can fill it without altering the template.
        /// </summary>
        public CDataRow GetTemplateRow()
        {
            return m_templatedatarow.Clone();
        }
        /// <summary>
        /// Linear search that returns the first index whose named value equals val by
        /// CDataValue.Equals, or -1 when none does.
        /// </summary>
        public int FindByValue(string valname, CDataValue val)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i][valname].Equals(val))
                    return i;
            }
            return -1;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Validation does not stop at the first bad row: every row adds its errors to the shared
        /// errs list under a 1-based label, so index 0 is reported as row 1. An empty table fails
        /// with a no-records error.
        /// </summary>
        public virtual bool Validate(out Errors errs, bool forstockmarket)
        {
            bool allclear = true;
            errs = new Errors(Description);
            if (Count == 0)
            {
                errs.Add(new Error(string.Format(AlneNorRes.str_err_no_records, Description != "" ? Description : Name)));
                allclear = false;
            }
            for (int i = 0; i < Count; i++)
            {
                string rownoerrmsg = string.Format(AlneNorRes.str_err_row, i + 1);
                // Once any row fails, allclear stays false, while Validate still runs on later
                // rows.
                allclear = this[i].Validate(ref errs, rownoerrmsg) ? allclear : false;
            }
            return allclear;
        }
        #endregion

        #region manage records
        /// <summary>
        /// Appends a template clone, lets the AfterAddRow hook adjust it, then renumbers and
        /// returns the new index. With 3 rows, the new row is index 3 and gets NN 4.
        /// </summary>
        public int AddRow()
        {
            CDataRow dr = m_templatedatarow.Clone();
            Add(dr);
            AfterAddRow(Count - 1);
            ChangeRowsNzp();
            return Count - 1;
        }
        public bool DeleteRow(int idx)
        {
            // Valid indexes are 0..Count-1; anything else returns false without calling the hooks.
            if (idx < 0 || idx > Count - 1)
                return false;
            // BeforeDeleteRow sees the row still in place. AfterDeleteRow gets the same index,
            // which now holds the next row or equals Count.
            BeforeDeleteRow(idx);
            RemoveAt(idx);
            AfterDeleteRow(idx);
            ChangeRowsNzp();
            return true;
        }
        /// <summary>
        /// Removes every row whose named value, cast to string, equals fieldvalues. Walking from
        /// the end keeps the indexes of unvisited rows stable: deleting row 3 before row 1 leaves
        /// row 1 where it was. Each deletion goes through DeleteRow, so hooks and renumbering run
        /// once per row.
        /// </summary>
        public void DeleteRows(string fieldname, string fieldvalues)
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                if ((string)(this[i][fieldname]) == fieldvalues)
                    DeleteRow(i);
            }
        }
        #endregion

        #region Override-able actions
        /// <summary>
        /// Hooks called by AddRow, RowCopy and DeleteRow; the base versions do nothing.
        /// </summary>
        public virtual void AfterAddRow(int idx)
        {
        }
        public virtual void BeforeDeleteRow(int idx)
        {
        }
        public virtual void AfterDeleteRow(int idx)
        {
        }
        public virtual void ChangeCommissionDate(DateTime newcdt)
        {
            m_dtcommiss = newcdt;
        }
        #endregion

        #region TableView support
        /// <summary>
        /// Override to supply display text for a cell; an empty result makes GetTableViewData use
        /// its default formatting.
        /// </summary>
        public virtual string GetTableViewCellData(CDataValue dv)
        {
            return "";
        }
        public virtual bool SkipTableViewCellData(CDataValue dv)
        {
            // The base table hides the ZMIST column from table views.
            return dv.Name == "ZMIST";
        }
        /// <summary>
        /// Builds one string dictionary per row for a table view, keyed by column name, unless the
        /// GetTableViewCellData hook returns text. Dates are shown as dd.MM.yyyy, booleans as "1"
        /// for true and "2" for false, and other values through ToString. Each dictionary also gets
        /// a "row" key holding the row's 0-based index, so a view selection maps back to this list.
        /// </summary>
        public virtual List<Dictionary<string,string>> GetTableViewData()
        {
            List<Dictionary<string, string>> all = new List<Dictionary<string, string>>();
            for (int i = 0; i < Count; i++)
            {
                Dictionary<string, string> drv = new Dictionary<string, string>();
                foreach (KeyValuePair<string, CDataValue> kvp in this[i])
                {
                    if (SkipTableViewCellData(kvp.Value))
                        continue;
                    string tvcelldata = GetTableViewCellData(kvp.Value);
                    if (tvcelldata != "")
                        drv.Add(kvp.Value.Name, tvcelldata);
                    else
                    {
                        if (kvp.Value.ValueType == CDataValue.dvType.dvtDateTime)
                            drv.Add(kvp.Value.Name, kvp.Value.ToString("dd.MM.yyyy"));
                        else if (kvp.Value.ValueType == CDataValue.dvType.dvtBool)
                            drv.Add(kvp.Value.Name, kvp.Value.AsBool ? "1" : "2" );
                        else 
                            drv.Add(kvp.Value.Name, kvp.Value.ToString());
                    }
                }
                drv.Add("row", i.ToString());
                all.Add(drv);
            }

            return all;
        }
        /// <summary>
        /// Same output, but when both filterfield and filtervalue are non-empty only rows whose
        /// field equals filtervalue are included. "row" still holds the index in the full table: a
        /// match at index 5 can be the first entry yet carries "5".
        /// </summary>
        public virtual List<Dictionary<string, string>> GetTableViewData(string filterfield, string filtervalue)
        {
            List<Dictionary<string, string>> all = new List<Dictionary<string, string>>();
            for (int i = 0; i < Count; i++)
            {
                if(filterfield!="" && filtervalue!="" && (string)this[i][filterfield]!= filtervalue)
                    continue;
                Dictionary<string, string> drv = new Dictionary<string, string>();
                foreach (KeyValuePair<string, CDataValue> kvp in this[i])
                {
                    if (SkipTableViewCellData(kvp.Value))
                        continue;
                    string tvcelldata = GetTableViewCellData(kvp.Value);
                    if (tvcelldata != "")
                        drv.Add(kvp.Value.Name, tvcelldata);
                    else
                    {
                        if (kvp.Value.ValueType == CDataValue.dvType.dvtDateTime)
                            drv.Add(kvp.Value.Name, kvp.Value.ToString("dd.MM.yyyy"));
                        else if (kvp.Value.ValueType == CDataValue.dvType.dvtBool)
                            drv.Add(kvp.Value.Name, kvp.Value.AsBool ? "1" : "2");
                        else
                            drv.Add(kvp.Value.Name, kvp.Value.ToString());
                    }
                }
                drv.Add("row", i.ToString());
                all.Add(drv);
            }

            return all;
        }
        #endregion

        #region Translator support
        /// <summary>
        /// Maps a value to display text through the field's translator table, keyed by the value's
        /// string form. Returns null when there is no table or no entry, and since the base
        /// GetTranslatorTable returns null, this gives null unless a derived table supplies one.
        /// </summary>
        public virtual string TranslateValue(CDataValue dv)
        {
            Dictionary<string, string> trans = GetTranslatorTable(dv.Name);
            if (trans == null || !trans.ContainsKey(dv.AsString))
                return null;
            return trans[dv.AsString];
        }
        public virtual Dictionary<string, string> GetTranslatorTable(string field)
        {
            return null;
        }
        public virtual Dictionary<string, string> GetTranslatorTable(string field, string wherecond)
        {
            return null;
        }
        #endregion

        #region Print support
        public virtual void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
        }
        public virtual void GetPrintData(ref Dictionary<string, string> dict)
        {
            dict.Clear();
        }
        /// <summary>
        /// Fills the row template once per row and joins the results. It then fills the table
        /// template with [ROWS] set to that text, [TITLE] set to Description, and whatever
        /// GetPrintData adds.
        /// </summary>
        public virtual string GeneratePrint()
        {
            Dictionary<string, string> d = new Dictionary<string, string>(); // data

            string rm = "";
            foreach (CDataRow r in this)
            {
                // The dictionary is reused, so it is cleared before each row to keep one row's
                // keys from leaking into the next or clashing on Add.
                d.Clear(); GetPrintRowData(r, ref d);
                rm += FillTemplate(m_printtemplate_row, d);
            }

            // The base GetPrintData clears d. An override that does not clear it leaves the last
            // row's keys in place, and the Add below throws if one of them is ROWS or TITLE.
            GetPrintData(ref d);
            d.Add("ROWS", rm);
            d.Add("TITLE", Description);

            return FillTemplate(m_printtemplate, d);
        }
        /// <summary>
        /// Replaces each [KEY] with its value one key at a time, so an inserted value that contains
        /// "[OTHER]" can be replaced again by a later key. Template "[TITLE]: [ROWS]" with TITLE=A
        /// and ROWS=B gives "A: B".
        /// </summary>
        public string FillTemplate(string templ, Dictionary<string, string> dict)
        {
            string res = templ;
            foreach (KeyValuePair<string, string> kvp in dict)
            {
                res = res.Replace("[" + kvp.Key + "]", kvp.Value);
            }
            return res;
        }

        #endregion

        #region Columns/rows manipulations
        /// <summary>
        /// Return the row's new index, or -1 when the move would leave the table, as when moving
        /// index 0 up.
        /// </summary>
        internal int RowMoveUp(int idx)
        {
            if (!SwapRows(idx, idx - 1))
                return -1;
            return idx - 1;
        }
        internal int RowMoveDown(int idx)
        {
            if (!SwapRows(idx, idx + 1))
                return -1;
            return idx + 1;
        }
        /// <summary>
        /// Moves the later of the two rows in front of the earlier one by clone, remove and insert;
        /// for the neighbouring indexes that RowMoveUp and RowMoveDown pass, this is a swap. With
        /// idx1 2 and idx2 1, old row 2 lands at index 1 and old row 1 at index 2. Equal or
        /// out-of-range indexes return false.
        /// </summary>
        private bool SwapRows(int idx1, int idx2)
        {
            if (idx1 < 0 || idx1 > Count - 1 || idx2 < 0 || idx2 > Count - 1 || idx1 == idx2)
                return false;
            int mn = idx1 > idx2 ? idx2 : idx1;
            int mx = idx1 > idx2 ? idx1 : idx2;

            CDataRow rm = this[mx].Clone();
            RemoveAt(mx);
            Insert(mn, rm);
            ChangeRowsNzp();
            return true;
        }
        /// <summary>
        /// Appends a clone of row idx, which must be a valid index, and treats it as a new row, so
        /// AfterAddRow can change fields on the copy.
        /// </summary>
        internal int RowCopy(int idx)
        {
            CDataRow dr = this[idx].Clone();
            Add(dr);
            AfterAddRow(Count - 1);
            ChangeRowsNzp();
            return Count - 1;
        }
        /// <summary>
        /// When the template has an NN column, rewrites it as 1, 2, 3… in list order after every
        /// add, delete, move or copy.
        /// </summary>
        protected virtual void ChangeRowsNzp()
        {
            if (!TemplateRow.ContainsKey("NN"))
                return;
            int nn = 1;
            foreach (CDataRow r in this)
            {
                r["NN"].AsDouble = nn;
                ++nn;
            }
        }
        #endregion
        /// <summary>
        /// Joins the trimmed parts and drops separators for empty parts. "12345", "Town", "Street
        /// 1" gives "12345 Town, Street 1", and an empty street gives "12345 Town".
        /// </summary>
        protected string GetFullAddressString(string post, string town, string street)
        {
            string a = post.Trim();
            if (a != "")
                a += " ";
            a += town.Trim();
            if (street.Trim() != "")
                a += ", ";
            a += street.Trim();
            return a;
        }
    }
}
