/*
 * Defines a mutable record for one field (tag, two indicators, text, link ID and a modified flag)
 * and a list that stores such records in insertion order. MarcFieldList adds typed Add and a
 * read-only typed indexer over CollectionBase's untyped storage.
 */
using System.Collections;

namespace TemplateEditor
{
    public class MarcField
    {
        /// <summary>
        /// Nothing in this class changes the flag on its own; setting other properties leaves it
        /// unchanged, so callers must set it.
        /// </summary>
        private bool m_bModified = false;
        public bool Modified
        {
            get { return m_bModified; }
            set { m_bModified = value; }
        }

        private int m_nLinkID = 0;
        public int LinkID
        {
            get { return m_nLinkID; }
            set { m_nLinkID = value; }
        }

        private string m_sTagField = "";
        public string TagField
        {
            get { return m_sTagField; }
            set { m_sTagField = value; }
        }

        private string m_sIndicator1 = "";
        public string Indicator1
        {
            get { return m_sIndicator1; }
            set { m_sIndicator1 = value; }
        }

        private string m_sIndicator2 = "";
        public string Indicator2
        {
            get { return m_sIndicator2; }
            set { m_sIndicator2 = value; }
        }

        private string m_sFieldText = "";
        public string FieldText
        {
            get { return m_sFieldText; }
            set { m_sFieldText = value; }
        }
        
        public MarcField()
        {
        }

        /// <summary>
        /// Stores each argument as given, with no validation, so a null replaces the empty-string
        /// default.
        /// </summary>
        public MarcField(bool bModified, int nLinkID, string sTagField, string sIndicator1, string sIndicator2, string sFieldText)
        {
            m_bModified = bModified;
            m_nLinkID = nLinkID;
            m_sTagField = sTagField;
            m_sIndicator1 = sIndicator1;
            m_sIndicator2 = sIndicator2;
            m_sFieldText = sFieldText;
        }
    }

    public class MarcFieldList : CollectionBase
    {
        public MarcFieldList()
        {
        }

        public void Add(MarcField field)
        {
            // Appends at the end, so the first field added is at index 0.
            List.Add(field);
        }

        public MarcField this[int index]
        {
            // Casts the stored object back; an out-of-range index throws, and there is no setter
            // for replacing an entry.
            get { return (MarcField)List[index]; }        
        }
    }
}
