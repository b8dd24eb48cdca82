/*
 * Holds one typed field value (string, number, bool or date) with its name, description, length
 * limit, nullability and display format, and converts it to and from text. Empty numbers and dates
 * are marked by double.MinValue and DateTime.MinValue; these render as "" and count as missing in
 * validation. Values are written to and read from XML attributes or node values through
 * GetXMLString and SetFromXMLString, which use culture-fixed forms, while ToString gives the
 * display form. Validate appends a localized message to an Errors list for each rule that fails.
 */
using System;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;

namespace AlneNor
{
    class CDataValue
    {
        /// <summary>
        /// Decides which backing field is live; the typed accessors only read or write the field
        /// for the current type.
        /// </summary>
        public enum dvType { dvtString, dvtNumber, dvtBool, dvtDateTime };

        /// <summary>
        /// Format strings in .NET custom numeric and date syntax, for example dvFormatMoney renders
        /// 1234.5 as "1,234.50" in a culture whose group separator is a comma.
        /// </summary>
        public const string dvFormatInt = "#,##0";
        public const string dvFormatMoney = "#,##0.00";
        public const string dvFormatMoneyTh = "#,##0.###";
        public const string dvFormatDouble10Prec = "#,##0.##########";
        public const string dvFormatDate = "dd.MM.yyyy";


        private string m_svalue;
        private double m_dvalue;
        private bool m_bvalue;
        private DateTime m_dtvalue;

        private int m_length;
        private int m_precision;
        private bool m_nullable;
        private bool m_requiredinxml;
        private string m_name;
        private string m_format;
        private string m_description;

        private dvType m_type;

        /// <summary>
        /// Copies every field, including the type, so the copy converts, serializes and validates
        /// like the source.
        /// </summary>
        public CDataValue(CDataValue dv)
        {
            m_svalue = dv.m_svalue;
            m_dvalue = dv.m_dvalue;
            m_bvalue = dv.m_bvalue;
            m_dtvalue = dv.m_dtvalue;
            m_length = dv.m_length;
            m_precision = dv.m_precision;
            m_nullable = dv.m_nullable;
            m_requiredinxml = dv.m_requiredinxml;
            m_name = dv.m_name;
            m_format = dv.m_format;
            m_type = dv.m_type;
            m_description = dv.m_description;
        }

        /// <summary>
        /// A length of zero or less turns off the maximum-length check in Validate.
        /// </summary>
        public CDataValue(string name, string val, bool nullable, bool requiredinxml, int length, string desc)
        {
            m_svalue = val;
            // Fields not used by this type get their empty markers or defaults.
            m_dvalue = double.MinValue;
            m_bvalue = false;
            m_dtvalue = DateTime.Now;

            m_length = length;
            // Minus one marks a length or precision that does not apply.
            m_precision = -1;
            m_nullable = nullable;
            m_requiredinxml = requiredinxml;
            m_name = name;
            m_type = dvType.dvtString;
            m_description = desc;
        }

        public CDataValue(string name, double val, bool nullable, bool requiredinxml, int length, int prec, string desc)
        {
            m_svalue = "";
            m_dvalue = val;
            m_bvalue = false;
            m_dtvalue = DateTime.Now;

            m_length = length;
            m_precision = prec;
            m_nullable = nullable;
            m_requiredinxml = requiredinxml;
            m_name = name;
            m_type = dvType.dvtNumber;
            m_description = desc;
        }

        public CDataValue(string name, bool val, string desc, bool requiredinxml)
        {
            m_svalue = "";
            m_dvalue = double.MinValue;
            m_bvalue = val;
            m_dtvalue = DateTime.Now;

            m_length = -1;
            m_precision = -1;
            m_nullable = false;
            m_requiredinxml = requiredinxml;
            m_name = name;
            m_type = dvType.dvtBool;
            m_description = desc;
        }

        public CDataValue(string name, DateTime val, string format, bool nullable, bool requiredinxml, string desc)
        {
            m_svalue = "";
            m_dvalue = double.MinValue;
            m_bvalue = false;
            m_dtvalue = val;

            m_length = -1;
            m_precision = -1;
            m_nullable = nullable;
            m_requiredinxml = requiredinxml;
            m_name = name;
            m_format = format;
            // An empty format falls back to dvFormatDate, so 28 Feb 2017 displays as "28.02.2017".
            if (m_format == "") m_format = dvFormatDate;
            m_type = dvType.dvtDateTime;
            m_description = desc;
        }

        public dvType ValueType { get { return m_type; } }
        public string Name { get { return m_name; } }
        public string Description { get { return m_description; } }

        public string AsString
        {
            // For other types this falls back to ToString, so a bool reads as "0" or "1" and an
            // empty number as "".
            get { if (m_type == dvType.dvtString) return m_svalue; else return this.ToString(); }
            set { if (m_type == dvType.dvtString) m_svalue = value; }
        }
        public double AsDouble
        {
            // Asking a non-number for its double yields the double.MinValue empty marker rather
            // than an exception.
            get { if (m_type == dvType.dvtNumber) return m_dvalue; else return double.MinValue; }
            set { if (m_type == dvType.dvtNumber) m_dvalue = value; }
        }
        public int AsInt
        {
            // The cast truncates toward zero, so 2.9 reads as 2 and -2.9 as -2.
            get { if (m_type == dvType.dvtNumber) return (int)m_dvalue; else return int.MinValue; }
            set { if (m_type == dvType.dvtNumber) m_dvalue = value; }
        }
        public bool AsBool
        {
            get { if (m_type == dvType.dvtBool) return m_bvalue; else return false; }
            set { if (m_type == dvType.dvtBool) m_bvalue = value; }
        }
        public DateTime AsDateTime
        {
            // A non-date returns new DateTime(), which equals DateTime.MinValue, the empty-date
            // marker.
            get { if (m_type == dvType.dvtDateTime) return m_dtvalue; else return new DateTime(); }
            set { if (m_type == dvType.dvtDateTime) m_dtvalue = value; }
        }

        /// <summary>
        /// Read by ToString for numbers and dates, and by GetXMLString for numbers.
        /// </summary>
        public string Format
        {
            get { return this.m_format; }
            set { this.m_format = value; }
        }

        /// <summary>
        /// These conversions go through the typed accessors, so converting to the wrong type yields
        /// the accessor's fallback, for example double.MinValue for a string value.
        /// </summary>
        public static implicit operator string(CDataValue dv) { return dv.AsString; }
        public static implicit operator double(CDataValue dv) { return dv.AsDouble; }
        public static implicit operator int(CDataValue dv) { return dv.AsInt; }
        public static implicit operator bool(CDataValue dv) { return dv.AsBool; }
        public static implicit operator DateTime(CDataValue dv) { return dv.AsDateTime; }

        /// <summary>
        /// Values of different types are never equal; with matching types each accessor returns the
        /// raw field, so this compares raw values.
        /// </summary>
        public bool Equals(CDataValue dv)
        {
            if (this.m_type != dv.ValueType) return false;
            switch (this.m_type)
            {
                case dvType.dvtString: return this.m_svalue == dv.AsString;
                case dvType.dvtNumber: return this.m_dvalue == dv.AsDouble;
                case dvType.dvtBool: return this.m_bvalue == dv.AsBool;
                case dvType.dvtDateTime: return this.m_dtvalue == dv.AsDateTime;
                default: return false;
            }
        }

        public string GetXMLString()
        {
            // A separate culture with "." as decimal separator and no group separator keeps XML
            // numbers free of the user's locale, so 1234.5 with dvFormatMoney is written
            // "1234.50".
            CultureInfo ci = new CultureInfo("en-US");
            ci.NumberFormat.NumberDecimalSeparator = ".";
            ci.NumberFormat.NumberGroupSeparator = "";
            switch (m_type)
            {
                case dvType.dvtNumber: return (m_dvalue == double.MinValue) ? "" : ((m_format == "") ? m_dvalue.ToString(ci) : m_dvalue.ToString(m_format, ci));
                // The time part is written as zeros, so only the date is kept in XML.
                case dvType.dvtDateTime: return (m_dtvalue == DateTime.MinValue) ? "" : m_dtvalue.ToString("yyyy-MM-ddT00:00:00"); // 2017-02-28T00:00:00
                default: return this.ToString();
            }
        }

        public override string ToString()
        {
            switch (m_type)
            {
                case dvType.dvtString: return m_svalue;
                // Display text uses the current culture; an empty format means the default double
                // formatting.
                case dvType.dvtNumber: return (m_dvalue == double.MinValue) ? "" : ((m_format == "") ? m_dvalue.ToString() : m_dvalue.ToString(m_format));
                case dvType.dvtBool: return (m_bvalue == false) ? "0" : "1";
                case dvType.dvtDateTime: return (m_dtvalue == DateTime.MinValue) ? "" : m_dtvalue.ToString(m_format);
                default: return "";
            }
        }

        /// <summary>
        /// Overrides the stored format for numbers and dates only; other types ignore the argument.
        /// </summary>
        public string ToString(string format)
        {
            switch (m_type)
            {
                case dvType.dvtNumber: return (m_dvalue == double.MinValue) ? "" : m_dvalue.ToString(format);
                case dvType.dvtDateTime: return (m_dtvalue == DateTime.MinValue) ? "" : m_dtvalue.ToString(format);
                default: return this.ToString();
            }
        }

        public void SetFromXMLString(string s)
        {
            switch (m_type)
            {
                case dvType.dvtString: m_svalue = s; break;
                // Dots replace commas before parsing with the invariant culture, so "12.5" and
                // "12,5" read as 12.5 under any culture; an empty string clears the value to the
                // double.MinValue "empty" marker.
                case dvType.dvtNumber: if (s != "") m_dvalue = double.Parse(s.Replace(",", "."), CultureInfo.InvariantCulture); else m_dvalue = double.MinValue; break;
                // Only "1" reads as true, mirroring ToString, which writes "1" or "0".
                case dvType.dvtBool: m_bvalue = (s == "1"); break;
                // An empty string leaves the current date unchanged, unlike numbers, which are
                // reset to empty.
                case dvType.dvtDateTime: if (s != "") m_dtvalue = DateTime.Parse(s); break;
            }
        }

        public void SaveAsXMLAttribute(XmlNode node)
        {
            // Empty values are left out of the XML unless the field is marked as required, in
            // which case an empty attribute is written.
            if (this.GetXMLString() != "" || m_requiredinxml)
            {
                // Attribute names are the field name in upper case; ReadFromXMLAttribute looks
                // them up the same way.
                XmlAttribute attr = node.OwnerDocument.CreateAttribute(m_name.ToUpper());
                attr.Value = this.GetXMLString();
                node.Attributes.Append(attr);
            }
        }
        public void SaveAsXMLNodeValue(XmlNode node)
        {
            node.Value = this.GetXMLString();
        }
        public void ReadFromXMLAttribute(XmlNode node)
        {
            XmlAttribute attr = node.Attributes[m_name.ToUpper()];
            // A missing attribute leaves the current value unchanged.
            if ( attr != null) this.SetFromXMLString(attr.Value);
        }
        public void ReadFromXMLNodeValue(XmlNode node)
        {
            this.SetFromXMLString(node.Value);
        }

        public bool Validate(ref Errors errs, string valprefix)
        {
            bool bRes = true;
            // A field that is not nullable fails when it holds its empty form: a zero-length
            // string, the MinValue date or the MinValue number; bools are never checked.
            if (this.ValueType == dvType.dvtString && (!m_nullable) && m_svalue.Length == 0
                || this.ValueType == dvType.dvtDateTime && (!m_nullable) && m_dtvalue == DateTime.MinValue
                || this.ValueType == dvType.dvtNumber && (!m_nullable) && m_dvalue == double.MinValue)
            {
                // The label is the prefix plus the description, or the name when the description
                // is empty.
                errs.Add(new Error( String.Format( AlneNorRes.str_err_string_empty_field, valprefix + ( (this.Description != "") ? this.Description : this.Name ) )));
                bRes = false;
            }

            // This check runs even if the empty check already failed, so one call can add two
            // errors.
            if (this.ValueType == CDataValue.dvType.dvtString && m_length > 0 && m_svalue.Length > m_length)
            {
                // Example: with a limit of 10, a 12-character value adds a message formatted with
                // 12 and 10.
                errs.Add(new Error( String.Format( AlneNorRes.str_err_string_field_length, valprefix + ( (this.Description != "") ? this.Description : this.Name ), m_svalue.Length, m_length)));
                bRes = false;
            }
            return bRes;
        }
    }
}
