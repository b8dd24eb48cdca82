/*
 * Collects Error items under an optional section label; ToMessageBoxString joins their messages
 * with newlines, so messages "A" and "B" give "A\nB", and an empty list gives "".
 */
using System.Collections.Generic;

namespace AlneNor
{
    public class Errors : List<Error>
    {
        private string m_section;

        public Errors()
        {
        }
        public Errors(string s)
        {
            m_section = s;
        }

        public string Section { get { return m_section; } set { m_section = value; } }

        public string ToMessageBoxString()
        {
            string result = "";
            for (int i = 0; i < this.Count; i++)
            {
                if (result != "") result += "\n";
                result += this[i].Message;
            }
            return result;
        }

        /// <summary>
        /// Adds the other list's items to the end in their order; the Error objects themselves are
        /// shared, not cloned.
        /// </summary>
        public void Append(Errors errs)
        {
            foreach (Error e in errs)
            {
                this.Add(e);
            }
        }
    }



}
