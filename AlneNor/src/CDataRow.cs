/*
 * Each row is a dictionary of named values. Saving, loading, copying and validation are passed on
 * to every value. Subscribers to OnRowValidated can then add row-level checks, and their errors
 * join the value errors in the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AlneNor
{
    class CDataRow: Dictionary<string, CDataValue>
    {
        public event EventHandler OnRowValidated;
        public CDataRow() : base()
        {
        }

        public void SaveAsXMLNode(XmlNode node)
        {
            foreach (KeyValuePair<string, CDataValue> pair in this)
                pair.Value.SaveAsXMLAttribute(node);
        }

        /// <summary>
        /// Only values already in the row are read, so the row must hold its columns before this
        /// call. Attributes with no matching key are not read.
        /// </summary>
        public void ReadFromXMLNode(XmlNode node)
        {
            foreach (KeyValuePair<string, CDataValue> pair in this)
                pair.Value.ReadFromXMLAttribute(node);
        }

        public CDataRow Clone()
        {
            CDataRow result = new CDataRow();
            foreach (KeyValuePair<string, CDataValue> pair in this)
            {
                result.Add(pair.Key, new CDataValue(pair.Value));
            }
            // The clone shares the same validation handlers, so validating a copy runs the same
            // row-level checks.
            result.OnRowValidated = this.OnRowValidated;
            return result;
        }

        public virtual bool Validate(ref Errors errs, string rowprefix)
        {
            bool result = true;
            foreach (KeyValuePair<string, CDataValue> pair in this)
                result = (pair.Value.Validate(ref errs, rowprefix) == false) ? false : result;
            if (this.OnRowValidated != null)
            {
                RowValidatedEventArgs args = new RowValidatedEventArgs();
                args.RowPrefix = rowprefix;
                OnRowValidated(this, args);
                result = args.Failed ? false : result;
                if (args.Failed)
                    errs.Append(args.Errors);
            }
            return result;
        }
    }

    class RowValidatedEventArgs : EventArgs
    {
        private Errors m_errors = new Errors();
        public Errors Errors
        {
            get { return m_errors; }
        }
        private bool m_failed = false;
        public bool Failed
        {
            get { return m_failed; }
            set { m_failed = value; }
        }
        private string m_rowprefix = "";
        public string RowPrefix
        {
            get { return m_rowprefix; }
            set { m_rowprefix = value; }
        }
    }
}
