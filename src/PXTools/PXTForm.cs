using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	/// <summary>
	/// Smart-device form markup for text blocks and rectangles.
	/// </summary>
	public class PXTForm
	{
		public static string TextBlock(Global.Platform platform, string name, string caption, string cssClass)
		{
			// Only the caption goes through Global.Escape; name and cssClass are written into the
			// attribute values as given.
			return "<textblock controlName=\"" + name + "\" caption=\"" + Global.Escape(caption) + "\" class=\"" + cssClass + "\"/>";
		}

		public static string BeginRectangle(Global.Platform platform, XmlNode node)
		{
			return "<group caption=\"" + Global.Escape(Global.NodeDescription(node)) + "\">";
		}

		/// <summary>
		/// This only closes the group that BeginRectangle opens, so the two calls must surround the
		/// rectangle's content.
		/// </summary>
		public static string EndRectangle(Global.Platform platform, XmlNode node)
		{
			return "</group>";
		}
	}
}
