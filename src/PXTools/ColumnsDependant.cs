using System;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	/// <summary>
	/// Column layout of a section: how many columns its table has, what each child spans, and the
	/// columns style, row height and cell alignment attributes.
	/// </summary>
	public class ColumnsDependant
	{
		private XmlNode m_MainNode;
		private XmlNode m_Node;

		public ColumnsDependant(XmlNode mainNode, XmlNode node, Global.Platform platform)
		{
			m_MainNode = mainNode;
			m_Node = node;
		}

		/// <summary>
		/// A row is column dependant unless its columnsDependant attribute is "false", in any case.
		/// </summary>
		public bool IsColumnDependant(XmlNode row)
		{
			return Global.AttributeValue(row, "columnsDependant").ToLower() != "false";
		}

		/// <summary>
		/// The columns a child uses: its colSpan, 1 when unset.
		/// </summary>
		public int ColumnsDependantUsed(XmlNode child)
		{
			string colSpan = Global.AttributeValue(child, "colSpan");
			return colSpan == String.Empty ? 1 : int.Parse(colSpan);
		}

		/// <summary>
		/// The section table's column count: the most columns any column-dependant row uses, at
		/// least 1.
		/// </summary>
		public int TabularDataColSpan(XmlNode child)
		{
			int columns = 1;
			foreach (XmlNode row in m_Node.SelectNodes("row"))
			{
				if (!IsColumnDependant(row))
					continue;
				int used = 0;
				foreach (XmlNode rowChild in row.ChildNodes)
					used += ColumnsDependantUsed(rowChild);
				columns = Math.Max(columns, used);
			}
			return columns;
		}

		public string GetSDTableColumnsStyleAttribute()
		{
			return GetSDTableColumnsStyleAttribute(m_MainNode);
		}

		public string GetSDTableColumnsStyleAttribute(XmlNode node)
		{
			return OptionalAttribute("columnsStyle", Global.AttributeValue(node, "columnsStyle"));
		}

		/// <summary>
		/// columnsStyle from each column's width, or an equal share for a column without one.
		/// </summary>
		public string GetSDTableColumnsStyleAttributeFromColumnsNode(XmlNode columns)
		{
			XmlNodeList columnNodes = columns.SelectNodes("column");
			string[] widths = new string[columnNodes.Count];
			for (int i = 0; i < columnNodes.Count; i++)
			{
				string width = Global.AttributeValue(columnNodes[i], "width");
				widths[i] = width != String.Empty ? width : (100 / columnNodes.Count) + "%";
			}
			return "columnsStyle=\"" + String.Join(";", widths) + "\"";
		}

		public string GetSDRowHeightAttribute()
		{
			return OptionalAttribute("rowHeight", Global.AttributeValue(m_MainNode, "rowHeight"));
		}

		public string GetSDCellAttributes(XmlNode node)
		{
			string hAlign = OptionalAttribute("hAlign", Global.AttributeValue(node, "hAlign"));
			string vAlign = OptionalAttribute("vAlign", Global.AttributeValue(node, "vAlign"));
			return (hAlign + " " + vAlign).Trim();
		}

		private static string OptionalAttribute(string name, string value)
		{
			return value == String.Empty ? "" : name + "=\"" + Global.Escape(value) + "\"";
		}
	}
}
