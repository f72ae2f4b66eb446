using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;
using PuntoExe.Patterns.PXWorkWith.Helpers;

namespace PuntoExe.Patterns.PXTools.Helper
{
	/// <summary>
	/// Reads the instance's nodes and the settings for the templates: attribute values, names,
	/// escaped text and theme classes.
	/// </summary>
	public class Global
	{
		public enum Platform { palWeb, PXTools_WinForm }
		public enum LabelType { Title }
		public enum GXType { Image }

		/// <summary>
		/// The attribute's value, or "" when the node is null or has no such attribute.
		/// </summary>
		public static string AttributeValue(XmlNode node, string name)
		{
			XmlAttribute attribute = (node == null || node.Attributes == null) ? null : node.Attributes[name];
			return attribute == null ? "" : attribute.Value;
		}

		public static string NodeName(XmlNode node)
		{
			return AttributeValue(node, "name");
		}

		public static string NodeDescription(XmlNode node)
		{
			return AttributeValue(node, "description");
		}

		/// <summary>
		/// Escapes text for use inside an XML attribute value.
		/// </summary>
		public static string Escape(string text)
		{
			return SecurityElement.Escape(text);
		}

		public static string GetLayoutAttributes(XmlNode layoutNode)
		{
			return "platform=\"" + Escape(AttributeValue(layoutNode, "platform")) + "\"";
		}

		public static string TextBlockName(XmlNode node)
		{
			return "TextBlock" + NodeName(node);
		}

		public static string TextBlockName(XmlNode node, LabelType type)
		{
			return type + NodeName(node);
		}

		/// <summary>
		/// The name of the user control the settings list with this description, or the
		/// description itself when none is listed.
		/// </summary>
		public static string GetUserControlNameFromDescription(string description)
		{
			string name = GlobalWorkWithConfig.Config.UserControlName(description);
			return name != String.Empty ? name : description;
		}

		/// <summary>
		/// The node's attributes named "{control}_{property}", as "property=value" pairs joined by
		/// ";", escaped to be written inside an attribute.
		/// </summary>
		public static string AttributeCustomProperties(XmlNode node, string control)
		{
			List<string> properties = new List<string>();
			string prefix = control + "_";
			foreach (XmlAttribute attribute in node.Attributes)
			{
				if (attribute.Name.StartsWith(prefix))
					properties.Add(attribute.Name.Substring(prefix.Length) + "=" + attribute.Value);
			}
			return Escape(String.Join(";", properties));
		}

		public static string CategoryClass(XmlNode node, bool inGrid, Platform platform)
		{
			return NodeClass(node, inGrid ? "GridCategory" : "Category", platform);
		}

		public static string LabelClass(XmlNode node, XmlNode mainNode, bool inGrid, Platform platform)
		{
			return NodeClass(node, inGrid ? "GridLabel" : "Label", platform);
		}

		private static string NodeClass(XmlNode node, string themeClass, Platform platform)
		{
			string nodeClass = AttributeValue(node, "class");
			return nodeClass != String.Empty ? nodeClass : GlobalWorkWithConfig.Config.Theme(themeClass, platform);
		}
	}
}
