/*
 * Keeps XML nodes together with a parent name that the caller supplies. SchemaNodeList stores the
 * entries in the order they are added. Its indexer returns them as SchemaNode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;



namespace UtilityLib
{
    public class SchemaNodeList : CollectionBase
    {
        public SchemaNodeList()
        {
        }

        public void Add(SchemaNode node)
        {
            this.List.Add(node);
            return;
        }

        /// <summary>
        /// An index below zero or at Count or beyond yields null instead of an exception. With
        /// three entries, index 3 and index -1 both return null.
        /// </summary>
        public SchemaNode this[int index]
        {
            get
            {
                SchemaNode node = null;
                if ((index >= 0) && (index < this.Count))
                {
                    node = (SchemaNode)this.List[index];
                }
                return node;
            }
        }

    }

	public class SchemaNode
	{
		/// <summary>
		/// The empty default is always overwritten by the constructor, so Parent is null when null
		/// is passed in.
		/// </summary>
		private string m_sParentName = "";
		private XmlNode m_Node;

        public SchemaNode(XmlNode node, string sParentName)
		{
			m_sParentName = sParentName;
			m_Node = node;
            
		}

        public string Parent
		{
			get{return m_sParentName;}
		}

		public XmlNode Node
		{
			get{return m_Node;}
		}

	}
}
