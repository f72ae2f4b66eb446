using System.Collections.Generic;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	/// <summary>
	/// The grid's parameters/parameter nodes, carried to every section.
	/// </summary>
	public class ParameterList : List<XmlNode>
	{
		public ParameterList(XmlNode gridNode)
		{
			foreach (XmlNode node in gridNode.SelectNodes("parameters/parameter"))
				Add(node);
		}
	}

	/// <summary>
	/// The grid's prompts/prompt nodes, carried to every section.
	/// </summary>
	public class PromptLists : List<XmlNode>
	{
		public PromptLists(XmlNode gridNode)
		{
			foreach (XmlNode node in gridNode.SelectNodes("prompts/prompt"))
				Add(node);
		}
	}
}
