using System.Xml;
using Artech.Architecture.Common.Objects;

namespace PuntoExe.Patterns.PXTools.Helper
{
	/// <summary>
	/// Data controls for attributes and variables. In a grid the titles row labels the control, so
	/// it has no label of its own.
	/// </summary>
	public class ControlInfo
	{
		public static string AttributeInWebpanel(XmlNode node, XmlNode mainNode, bool inGrid, bool inView, KBModel kbModel, Global.Platform platform)
		{
			return "<data attribute=\"" + Global.Escape(Global.NodeName(node)) + "\" caption=\"" + Global.Escape(Global.NodeDescription(node)) + "\" " + LabelPosition(inGrid) + " readonly=\"" + (inView ? "True" : "False") + "\"/>";
		}

		public static string VariableInWebpanel(XmlNode node, XmlNode mainNode, bool inGrid, KBModel kbModel, Global.Platform platform)
		{
			return "<data variable=\"&amp;" + Global.Escape(Global.NodeName(node)) + "\" caption=\"" + Global.Escape(Global.NodeDescription(node)) + "\" " + LabelPosition(inGrid) + "/>";
		}

		/// <summary>
		/// An attribute in filters: a variable of the attribute's name.
		/// </summary>
		public static string AttributeAsVariableInWebpanel(XmlNode node, XmlNode mainNode, bool inGrid, KBModel kbModel, Global.Platform platform)
		{
			return VariableInWebpanel(node, mainNode, inGrid, kbModel, platform);
		}

		private static string LabelPosition(bool inGrid)
		{
			return "labelPosition=\"" + (inGrid ? "None" : "Left") + "\"";
		}
	}
}
