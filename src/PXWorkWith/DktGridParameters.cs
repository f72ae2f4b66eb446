using System.Xml;
using Artech.Architecture.Common.Objects;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	/// <summary>
	/// What SDGridLayouts reads of one layout of a grid: the grid's settings, its actions and the
	/// smart-device template the layout is rendered through.
	/// </summary>
	public class DktGridParameters
	{
		public XmlNode LayoutNode;
		public XmlNode MainNode;
		public string GridName;
		public string PageSize;
		public bool ShowRowSelector;
		public bool IncludeTitles;
		public bool InView;
		public KBModel KBModel;
		public ParameterList ParameterList;
		public PromptLists PromptLists;
		public ActionButtons AllActionButtons = new ActionButtons();
		public ActionButtons ActionBarActions = new ActionButtons();
		public TemplateHelper TemplateHelper;

		public DktGridParameters(PatternInstance instance, UGridElement gridElement, XmlNode gridNode, XmlNode layoutNode, Global.Platform platform)
		{
			LayoutNode = layoutNode;
			MainNode = gridNode;
			GridName = "Grid" + Global.NodeName(gridNode);
			PageSize = Global.AttributeValue(gridNode, "pageSize");
			// The lower-cased value is compared with "true", so "True" or "TRUE" count; any other
			// value, including an empty one, gives false.
			ShowRowSelector = Global.AttributeValue(gridNode, "showSelector").ToLower() == "true";
			IncludeTitles = Global.AttributeValue(layoutNode, "includeTitles").ToLower() == "true";
			// This is true when any ancestor element of the grid node is a view.
			InView = gridNode.SelectSingleNode("ancestor::view") != null;
			KBModel = instance.Model;
			ParameterList = new ParameterList(gridNode);
			PromptLists = new PromptLists(gridNode);
			foreach (XmlNode action in gridNode.SelectNodes("actions/action"))
			{
				AllActionButtons.Add(action);
				// Every action goes into AllActionButtons, and the ones marked inActionBar go into
				// ActionBarActions as well, so they appear in both lists.
				if (Global.AttributeValue(action, "inActionBar").ToLower() == "true")
					ActionBarActions.Add(action);
			}
			// Every layout reads the same TemplateSDObject entry from the shared grid config.
			TemplateHelper = new TemplateHelper(GlobalWorkWithConfig.Config.Grid("TemplateSDObject"));
		}
	}
}
