/*
 * Adapts one record table to grid display, printing and XML exchange. GetTableViewCellData
 * supplies grid text, GetPrintRowData fills a key-to-text dictionary for a print template, and
 * SaveAsXMLNode and ReadFromXMLNode move rows to and from DATA elements. The XML has two layouts
 * chosen by prefix: "OS1" carries the full row, and "OS2" carries four extra fields only for rows
 * whose K151 is "04". Reading "OS2" merges into rows matched by K020, so loading "OS1" first lets
 * both parts join into the same rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Linq;
using Meldato;

namespace AlneNor
{
	internal class Os_DataTable : CDataTable
	{
		public Os_DataTable() : 
			base("os", "", "")
		{

		}

		public override string GetTableViewCellData(CDataValue dv)
		{
			// Only these four columns are translated through their lookup tables, and of these
			// only K021 is cut to 50 characters. A column not matched by any branch shows an empty
			// cell.
			if (dv.Name == "K021" || dv.Name == "K151" || dv.Name == "K040" || dv.Name == "H005")
			{
				string value = this.TranslateValue(dv);
				if (value != null && dv.Name == "K021")
				{
					if (value.Length > 50)
						return value.Substring(0, 50) + "...";
				}
				return value;

			}
			if (dv.Name == "Q006_1")
			{
				// Free text longer than 50 characters is cut to its first 50 characters plus
				// "...", so a 60-character value shows as 53 characters.
				if (dv.AsString.Length > 50)
					return dv.AsString.Substring(0, 50) + "...";
				return dv.AsString;
			}
			if (dv.Name == "Q006_2")
			{
				if (dv.AsString.Length > 50)
					return dv.AsString.Substring(0, 50) + "...";
				return dv.AsString;
			}
			return "";
		}

		public override Dictionary<string, string> GetTranslatorTable(string field)
		{
			// Returns null for any field without a lookup table, including an unknown name. K151c
			// is listed although GetTableViewCellData never asks for it, because printing uses it
			// for K151.
			if (field != "K021" && 
				field != "K151" && 
				field != "K151c" && 
				field != "K040" && 
				field != "H005")
				return null;

			ReferenceValue rv = new ReferenceValue();
			// A null result also covers a lookup table that failed to load.
			if (rv.LoadReferenceValues(field))
				return rv.Items;
			return null;
		}

		/// <summary>
		/// Uses Dictionary.Add, so the passed dictionary must not already hold any of these keys,
		/// or Add throws.
		/// </summary>
		public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
		{
			dict.Add("K020", TranslateValue(dr["K020"]));
			dict.Add("K021", TranslateValue(dr["K021"]));
			dict.Add("Q029", dr["Q029"].AsString);
			dict.Add("K040", TranslateValue(dr["K040"]));

			dict.Add("Q001_1", dr["Q001_1"].AsString);
			Dictionary<string, string> trans = GetTranslatorTable("K151c");
			// K151 is printed through the K151c table rather than its own table. A code missing
			// from that table, or a table that failed to load, yields a null entry.
			dict.Add("K151", trans != null && trans.ContainsKey(dr["K151"].AsString) ? trans[dr["K151"].AsString] : null);
			
			
			dict.Add("Q002_1", dr["Q002_1"].AsString);
			// Any H003 value other than "1", including empty, prints as the negative answer.
			dict.Add("H003", dr["H003"].AsString == "1" ? "Так" : "Ні");
			dict.Add("H004", dr["H004"].AsString);

			dict.Add("Q002_2", dr["Q002_2"].AsString);
			dict.Add("Q002_3", dr["Q002_3"].AsString);
			dict.Add("Q002_4", dr["Q002_4"].AsString);
			dict.Add("Q002_5", dr["Q002_5"].AsString);
			dict.Add("Q002_6", dr["Q002_6"].AsString);
			dict.Add("Q002_7", dr["Q002_7"].AsString);
			dict.Add("Q002_8", dr["Q002_8"].AsString);

			dict.Add("Q006_1", Misc.RtfReplaceEnterToPar(dr["Q006_1"].AsString));
			dict.Add("Q006_2", Misc.RtfReplaceEnterToPar(dr["Q006_2"].AsString));

			// The format groups thousands and keeps up to ten decimals with no trailing zeros. For
			// example 1234.5 prints as "1,234.5" under a culture using those separators.
			dict.Add("T090_1", dr["T090_1"].ToString("#,##0.##########"));
			dict.Add("T090_2", dr["T090_2"].ToString("#,##0.##########"));
			double sum = dr["T090_1"].AsDouble
						+ dr["T090_2"].AsDouble;
				dict.Add("T090_SUM", sum.ToString("#,##0.##########"));

			dict.Add("H005", TranslateValue(dr["H005"]));
			dict.Add("Q003", dr["Q003"].AsString);
			dict.Add("Q007", dr["Q007"].AsString);
			dict.Add("Q001_3", dr["Q001_3"].AsString);

			// Builds the address text in two forms. info1 uses the odd Q002 fields and, for a
			// nonresident, English building and flat labels; info2 uses the even Q002 fields with
			// Ukrainian labels. Both start from the translated K040.
			string Q_INFO = "";
			
			string info1 = TranslateValue(dr["K040"]);
			string info2 = info1;

			// Each part is joined with ", " only when something precedes it. With K040 text "X",
			// Q002_2 "A", Q002_4 empty and Q002_6 "B", info1 becomes "X, A, B".
			if (dr["Q002_2"].AsString != "")
				info1 = info1 + (info1 != "" ? ", " : "")
					+ dr["Q002_2"].AsString;
			if (dr["Q002_4"].AsString != "")
				info1 = info1 + (info1 != "" ? ", " : "")
					+ dr["Q002_4"].AsString;
			if (dr["Q002_6"].AsString != "")
				info1 = info1 + (info1 != "" ? ", " : "")
					+ dr["Q002_6"].AsString;
			if (IsNonresident(dr["K021"].AsString))
			{
				if (dr["Q002_7"].AsString != "")
					info1 = info1 + (info1 != "" ? ", " : "")
						+ "building " + dr["Q002_7"].AsString;
				if (dr["Q002_8"].AsString != "")
					info1 = info1 + (info1 != "" ? ", " : "")
						+ (dr["K151"].AsString == "04" ? "appartament " : "office ")
						+ dr["Q002_8"].AsString;
			}
			else
			{
				if (dr["Q002_7"].AsString != "")
					info1 = info1 + (info1 != "" ? ", " : "")
						+ "корпус " + dr["Q002_7"].AsString;
				if (dr["Q002_8"].AsString != "")
					info1 = info1 + (info1 != "" ? ", " : "")
						+ (dr["K151"].AsString == "04" ? "квартира " : "офіс ")
						+ dr["Q002_8"].AsString;
			}

			if (dr["Q002_3"].AsString != "")
				info2 = info2 + (info2 != "" ? ", " : "")
					+ dr["Q002_3"].AsString;
			if (dr["Q002_5"].AsString != "")
				info2 = info2 + (info2 != "" ? ", " : "")
					+ dr["Q002_5"].AsString;
			if (dr["Q002_6"].AsString != "")
				info2 = info2 + (info2 != "" ? ", " : "")
					+ dr["Q002_6"].AsString;

			if (dr["Q002_7"].AsString != "")
				info2 = info2 + (info2 != "" ? ", " : "")
					+ "корпус " + dr["Q002_7"].AsString;
			if (dr["Q002_8"].AsString != "")
				info2 = info2 + (info2 != "" ? ", " : "")
					+ (dr["K151"].AsString == "04" ? "квартира " : "офіс ")
					+ dr["Q002_8"].AsString;

			// The second address form is printed only for nonresidents, after an RTF \par break.
			// For residents it is cleared, so only info1 appears.
			if (IsNonresident(dr["K021"].AsString))
				info2 = ". \\parТранслітерація адреси українською мовою: " + info2;
			else
				info2 = "";

			// The "\par" sequences are RTF paragraph breaks, so the result is meant to be placed
			// into RTF text.
			if (dr["K151"].AsString == "04")
				Q_INFO = "Громадянство: ___.\\par Місце проживання: " + info1 + info2
					+ ". \\par Паспорт " + dr["Q003"].AsString
					+ ", виданий " + dr["Q007"].ToString("dd.MM.yyyy") + " року "
					+ dr["Q001_3"].AsString
					+ ".\\par Ідентифікаційний номер: " + dr["Q029"].AsString;
			else
				Q_INFO = "Місцезнаходження: " + info1 + info2
					+ ". \\par Ідентифікаційний код: " + dr["Q029"].AsString;

			dict.Add("Q_INFO", Q_INFO);
		}

		public bool IsNonresident(string s)
		{
			// Matching is exact and case-sensitive on the whole K021 string, so "b" or "3 " count
			// as resident.
			string[] nonres = new string[] 
			{ "3", "4", "5", "7", "8", "9", "B", "C", "H", "K", "L" };
			return nonres.Contains(s);
		}
		public override void SaveAsXMLNode(XmlNode node, string prefix, string ns)
		{
			XmlDocument xmlDoc;
			// OwnerDocument is null when the node is itself an XmlDocument, so the document is
			// taken from the node in that case.
			if (node.NodeType == XmlNodeType.Document)
				xmlDoc = (XmlDocument)node;
			else
				xmlDoc = node.OwnerDocument;

			foreach (CDataRow dr in this)
			{
				// The DATA element is built for every row but appended only at the end. A row
				// skipped by continue therefore leaves nothing in the output.
				XmlNode data = xmlDoc.CreateElement(null, "DATA", null);

				CreateNode(data, "K020", dr["K020"].GetXMLString());
				CreateNode(data, "K021", dr["K021"].GetXMLString());
				CreateNode(data, "Q029", dr["Q029"].GetXMLString());
				CreateNode(data, "K040", dr["K040"].GetXMLString());

				// Any prefix other than "OS1" or "OS2" still writes a DATA element holding just
				// the four common fields.
				if (prefix == "OS1")
				{
					CreateNode(data, "EKP", "OS10001");

					CreateNode(data, "Q001_1", dr["Q001_1"].GetXMLString());
					CreateNode(data, "K151", dr["K151"].GetXMLString());
					CreateNode(data, "Q002_1", dr["Q002_1"].GetXMLString());
					CreateNode(data, "H003", dr["H003"].GetXMLString());
					
					CreateNode(data, "H004", dr["H004"].GetXMLString());
					CreateNode(data, "Q002_2", dr["Q002_2"].GetXMLString());
					CreateNode(data, "Q002_3", dr["Q002_3"].GetXMLString());
					CreateNode(data, "Q002_4", dr["Q002_4"].GetXMLString());
					CreateNode(data, "Q002_5", dr["Q002_5"].GetXMLString());
					CreateNode(data, "Q002_6", dr["Q002_6"].GetXMLString());
					CreateNode(data, "Q002_7", dr["Q002_7"].GetXMLString());
					CreateNode(data, "Q002_8", dr["Q002_8"].GetXMLString());
					CreateNode(data, "Q006_1", dr["Q006_1"].GetXMLString());
					CreateNode(data, "Q006_2", dr["Q006_2"].GetXMLString());
					CreateNode(data, "T090_1", dr["T090_1"].GetXMLString());
					CreateNode(data, "T090_2", dr["T090_2"].GetXMLString());
				}
				else if (prefix == "OS2")
				{
					// Only rows with K151 "04" take part in the "OS2" layout. ReadFromXMLNode
					// relies on these rows being written here.
					if (dr["K151"].AsString != "04")
						continue;

					CreateNode(data, "EKP", "OS20001");
					
					CreateNode(data, "H005", dr["H005"].GetXMLString());
					CreateNode(data, "Q003", dr["Q003"].GetXMLString());
					CreateNode(data, "Q007", dr["Q007"].GetXMLString());
					CreateNode(data, "Q001_3", dr["Q001_3"].GetXMLString());
				}
				node.AppendChild(data);
			}
		}

		private XmlNode CreateNode(XmlNode node, string name, string value)
		{
			// The element is created through the parent's owning document, so the parent must
			// already belong to a document.
			XmlNode nd = node.OwnerDocument.CreateNode(XmlNodeType.Element, name, null);

			// A null or empty value still produces an element, only without a text child.
			if (value != null && value != "")
			{
				XmlNode txt = node.OwnerDocument.CreateNode(XmlNodeType.Text, null, null);
				txt.Value = value;
				nd.AppendChild(txt);
			}

			node.AppendChild(nd);
			return nd;
		}
		/// <summary>
		/// Every missing case yields "" rather than null: no parent, no matching child, or an empty
		/// element. Otherwise it returns the Value of the element's first child.
		/// </summary>
		private string ReadNodeValue(XmlNode parentnode, string nodename)
		{
			if (parentnode == null)
				return "";

			XmlNode node = parentnode.SelectSingleNode(nodename);
            if (node == null)
                return "";

            if (node.ChildNodes.Count == 0)
                return "";

            return node.ChildNodes[0].Value;
		}

		public override bool ReadFromXMLNode(XmlNode node, string prefix, XmlNamespaceManager nsmgr)
		{
			// Returns false only when the node has no children. An unknown prefix reads nothing
			// but still returns true.
			if (!node.HasChildNodes)
				return false;

			XmlNodeList nodes = node.SelectNodes("DATA");

			if (prefix == "OS1")
			{
				CDataRow data;
				foreach (XmlNode nd in nodes)
				{
					// Each "OS1" DATA element is appended as a new row cloned from the template.
					// Loading the same file twice therefore duplicates rows.
					data = TemplateRow.Clone();

					data["K020"].SetFromXMLString(ReadNodeValue(nd, "K020"));
					data["K021"].SetFromXMLString(ReadNodeValue(nd, "K021"));
					data["Q029"].SetFromXMLString(ReadNodeValue(nd, "Q029"));
					data["K040"].SetFromXMLString(ReadNodeValue(nd, "K040"));

					data["Q001_1"].SetFromXMLString(ReadNodeValue(nd, "Q001_1"));
					data["K151"].SetFromXMLString(ReadNodeValue(nd, "K151"));
					data["Q002_1"].SetFromXMLString(ReadNodeValue(nd, "Q002_1"));
					data["H003"].SetFromXMLString(ReadNodeValue(nd, "H003"));
					
					data["H004"].SetFromXMLString(ReadNodeValue(nd, "H004"));
					data["Q002_2"].SetFromXMLString(ReadNodeValue(nd, "Q002_2"));
					data["Q002_3"].SetFromXMLString(ReadNodeValue(nd, "Q002_3"));
					data["Q002_4"].SetFromXMLString(ReadNodeValue(nd, "Q002_4"));
					data["Q002_5"].SetFromXMLString(ReadNodeValue(nd, "Q002_5"));
					data["Q002_6"].SetFromXMLString(ReadNodeValue(nd, "Q002_6"));
					data["Q002_7"].SetFromXMLString(ReadNodeValue(nd, "Q002_7"));
					data["Q002_8"].SetFromXMLString(ReadNodeValue(nd, "Q002_8"));
					data["Q006_1"].SetFromXMLString(ReadNodeValue(nd, "Q006_1"));
					data["Q006_2"].SetFromXMLString(ReadNodeValue(nd, "Q006_2"));
					data["T090_1"].SetFromXMLString(ReadNodeValue(nd, "T090_1"));
					data["T090_2"].SetFromXMLString(ReadNodeValue(nd, "T090_2"));

					this.Add(data);
				}
			}
			else if (prefix == "OS2")
			{
				CDataRow data;
				foreach (XmlNode nd in nodes)
				{
					data = null;
					string K020 = ReadNodeValue(nd, "K020");
					// A linear scan takes the first row whose K020 equals the element's K020 as
					// text. If several rows share a K020, later ones are never updated.
					for (int i = 0; i < base.Count; i++)
						if (K020 == this[i]["K020"].AsString)
						{
							data = this[i];
							break;
						}

					bool need_add = false;
					// When no row matches, a new row is started with the four common fields so the
					// "OS2" data is not lost. It is added only after its fields are set.
					if (data == null)
					{
						data = TemplateRow.Clone();
						data["K020"].SetFromXMLString(ReadNodeValue(nd, "K020"));
						data["K021"].SetFromXMLString(ReadNodeValue(nd, "K021"));
						data["Q029"].SetFromXMLString(ReadNodeValue(nd, "Q029"));
						data["K040"].SetFromXMLString(ReadNodeValue(nd, "K040"));
						need_add = true;
					}

					data["H005"].SetFromXMLString(ReadNodeValue(nd, "H005"));
					data["Q003"].SetFromXMLString(ReadNodeValue(nd, "Q003"));
					data["Q007"].SetFromXMLString(ReadNodeValue(nd, "Q007"));
					data["Q001_3"].SetFromXMLString(ReadNodeValue(nd, "Q001_3"));

					if (need_add)
						this.Add(data);
				}
			}

			return true;
		}

		#region Print of supplements 2 and 3

		public void GeneratePrintDod2(FileStream ms, Dictionary<string, string> dict_c)
		{
			StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.GetEncoding(1251));
			string print_osDod2 = "";

			sw.Write(print_osDod2);
			sw.Flush();
		}

		public void GeneratePrintDod3(FileStream ms, Dictionary<string, string> dict_c)
		{
			StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.GetEncoding(1251));
			string print_osDod3 = "";

			sw.Write(print_osDod3);
			sw.Flush();
		}
		#endregion
	}
}
