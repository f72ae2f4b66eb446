/*
 * Writes XML layout markup for a grid element, emitting one layout element for each child of
 * gridNode's layouts whose platform attribute exists and is not 'Web'. For each layout, RenderCode
 * walks a form template through DktGridParameters' TemplateHelper, copying the text that precedes
 * each template element and expanding the element itself. Filters, state data, top and bottom
 * fixed data and grid data are each handed to a fresh SDWWFixedData template that gets shared
 * context through SetProperty and renders into this template's Response. The gridElement and
 * gridNode entries of the PropertyTable must be set before RenderCode runs, since every step reads
 * them.
 */
using System;
using Artech.Helper;
using Artech.Template;
using System.ComponentModel;
using System.Xml;
using PuntoExe.Patterns.PXWorkWith.Helpers;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXTools.Helper;

namespace Artech.TemplateEngine 
{
  /// <summary>
  /// Template that expands grid layouts; its settable inputs live in m_Properties rather than in
  /// fields.
  /// </summary>
  [Serializable()]
  public class SDGridLayouts: Template, ITemplateInterface, ITemplateInfoInterface
  {
	/// <summary>
	/// Replaced with a new instance by CompileSDWWFixedData before each delegated render, so
	/// properties set for one element never carry over to the next.
	/// </summary>
	protected Template m_SDWWFixedData;

    public   SDGridLayouts()
    {
    }

    /// <summary>
    /// Static backing field, so setting DirectoryName through any instance changes it for every
    /// instance; the three properties below follow the same pattern.
    /// </summary>
    private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XTilo\\DktCompiler\\PXWorkWith\\";
		public virtual string DirectoryName
		{
			get { return myDirectoryName; }
			set { myDirectoryName = value; }
		}

		public static string myLanguageString = "C#";
		public virtual string LanguageString
		{
			get { return myLanguageString; }
			set { myLanguageString = value; }
		}

		public static string myDescription = "Selection and Grid Tab Web Form";
		public virtual string Description
		{
			get { return myDescription; }
			set { myDescription = value; }
		}

		public static string myTargetLanguage = "GX";
		public virtual string TargetLanguage
		{
			get { return myTargetLanguage; }
			set { myTargetLanguage = value; }
		}

	
	/// <summary>
	/// Each instance starts with its own table that declares the gridElement and gridNode entries
	/// read by the properties below.
	/// </summary>
	protected Artech.Helper.PropertyTable m_Properties = CreatePropertiesTable();
		public virtual Artech.Helper.PropertyTable PropertiesObject
		{
			get { return m_Properties; }
			set { m_Properties = value; }
		}

		[Description("")]
		public virtual UGridElement  gridElement
		{
			get { return (UGridElement) m_Properties["gridElement"]; }
			set { m_Properties["gridElement"] = value; }
		}

		[Description("")]
		public virtual XmlNode  gridNode
		{
			get { return (XmlNode) m_Properties["gridNode"]; }
			set { m_Properties["gridNode"] = value; }
		}



	
	/// <summary>
	/// Replaces the table with a new one, discarding any gridElement or gridNode already assigned.
	/// </summary>
	public virtual void CreateEmptyPropertiesTable()
	{
		m_Properties = CreatePropertiesTable();
	}
	
	/// <summary>
	/// Rebuilds the sub-template before each use so it starts without properties left over from an
	/// earlier element.
	/// </summary>
	private void CompileSDWWFixedData()
	{
		m_SDWWFixedData = new SDWWFixedData();
	}
	
	
	/// <summary>
	/// Emits every matching layout in document order; each id attribute is a new GUID, so two runs
	/// on the same model never produce identical output.
	/// </summary>
	public virtual void RenderCode( System.IO.TextWriter writer )
	{	

Write(writer,"");
 // The XPath inequality is false when a layout has no platform attribute, so such layouts are
 // skipped along with the 'Web' ones.
 foreach(XmlNode layoutNode in gridNode.SelectNodes("layouts/layout[@platform!='Web']")) 
{
	// The helper is built per layout and supplies the parameter list, action buttons, prompt
	// lists, grid name and the form template walked below.
	DktGridParameters layoutHelper = new DktGridParameters(gridElement.Instance, gridElement, gridNode, layoutNode, Global.Platform.palWeb);

	string layoutAttributes = Global.GetLayoutAttributes(layoutNode);
Write(writer,"");
Write(writer,"");
Write(writer,"<layout id=\"");
Write(writer, System.Guid.NewGuid() );
Write(writer,"\" ");
Write(writer,layoutAttributes);
Write(writer,">\r\n");
Write(writer,"");
Write(writer,"");

	// The form must be opened before the first NextFormElement call, which returns the first
	// element together with the text preceding it.
	layoutHelper.TemplateHelper.OpenSDLayoutForm(layoutNode);
	TemplateHelperFormResult templateHelperFormResult = layoutHelper.TemplateHelper.NextFormElement();

	// SDKModel marks the end of the form; its preceding text is written after the loop so the
	// trailing part of the template is not lost.
	while (templateHelperFormResult.ElementType != TemplateElementType.SDKModel) 
	{ 

// Copies the literal template text between the previous element and this one before the element is
// expanded.
Write(writer,"");
Write(writer,templateHelperFormResult.FormPrevious);
Write(writer,"\r\n");
Write(writer,"");
Write(writer,"");

		switch(templateHelperFormResult.ElementType)
		{
			case TemplateElementType.Filters:
			// Filter content is rendered with InFilters true and InView false, and unlike the
			// fixed-data cases it is passed on without checking that the node exists.
			XmlNode filtersAttributesNode = layoutHelper.LayoutNode.SelectSingleNode("filter/attributes");

			CompileSDWWFixedData();
			if (m_SDWWFixedData != null)
			{
				m_SDWWFixedData.SetProperty("gridElement", gridElement);
				m_SDWWFixedData.SetProperty("gridNode", gridNode);
				m_SDWWFixedData.SetProperty("IndentLevel", this.IndentLevel);
				m_SDWWFixedData.SetProperty("FixedAttributesNode", filtersAttributesNode);
				m_SDWWFixedData.SetProperty("mainNode", layoutHelper.LayoutNode);
				m_SDWWFixedData.SetProperty("FormCaption", "Filters");
				m_SDWWFixedData.SetProperty("ParameterList", layoutHelper.ParameterList);
				m_SDWWFixedData.SetProperty("AllActionButtons", layoutHelper.AllActionButtons);
				m_SDWWFixedData.SetProperty("promptLists", layoutHelper.PromptLists);
				m_SDWWFixedData.SetProperty("InGrid", false);
				m_SDWWFixedData.SetProperty("InView", false);
				m_SDWWFixedData.SetProperty("InFilters", true);
				m_SDWWFixedData.SetProperty("KBModel", layoutHelper.KBModel);
				m_SDWWFixedData.Render(this.Response, ref m_NewLinePending );
			}
			break;

			case TemplateElementType.StatesData:
			// The current template element names which fixed-data section to render.
			string FixedDataType = layoutHelper.TemplateHelper.AttributeValue("FixedDataType");
			string FixedDataName = layoutHelper.TemplateHelper.AttributeValue("FixedDataName");

			XmlNode fixedDataSectionNode = null;
			// Takes the first fixedDataSection whose type matches; a UserDefined type must also
			// match by name. For example, type UserDefined with name Extra selects only a section
			// carrying both type="UserDefined" and name="Extra".
			foreach(XmlNode node in layoutHelper.LayoutNode.SelectNodes("fixedData/fixedDataSection")) 
			{
				if (Global.AttributeValue(node, "type") == FixedDataType) 
				{
					if (FixedDataType == "UserDefined") 
					{
						if (Global.AttributeValue(node, "name") == FixedDataName) 
						{
							fixedDataSectionNode = node;
							break;
						}
					}
					else 
					{
						fixedDataSectionNode = node;
						break;
					}
				}
			}

			// A missing or childless section renders nothing for this element.
			if ( (fixedDataSectionNode != null) && (fixedDataSectionNode.HasChildNodes == true) )
			{
				// The name is dropped for other types, so type X gives caption FixedDataSectionX
				// while UserDefined with name Extra gives FixedDataSectionUserDefinedExtra.
				if (FixedDataType != "UserDefined") FixedDataName = "";
				string formCaption = "FixedDataSection" + FixedDataType + FixedDataName;

				CompileSDWWFixedData();
				if (m_SDWWFixedData != null)
				{
					m_SDWWFixedData.SetProperty("gridElement", gridElement);
					m_SDWWFixedData.SetProperty("gridNode", gridNode);
					m_SDWWFixedData.SetProperty("IndentLevel", this.IndentLevel);
					m_SDWWFixedData.SetProperty("FixedAttributesNode", fixedDataSectionNode);
					m_SDWWFixedData.SetProperty("mainNode", layoutHelper.LayoutNode);
					m_SDWWFixedData.SetProperty("FormCaption", formCaption);
					m_SDWWFixedData.SetProperty("ParameterList", layoutHelper.ParameterList);
					m_SDWWFixedData.SetProperty("AllActionButtons", layoutHelper.AllActionButtons);
					m_SDWWFixedData.SetProperty("promptLists", layoutHelper.PromptLists);
					m_SDWWFixedData.SetProperty("InGrid", false);
					m_SDWWFixedData.SetProperty("InView", layoutHelper.InView);
					m_SDWWFixedData.SetProperty("InFilters", false);
					m_SDWWFixedData.SetProperty("KBModel", layoutHelper.KBModel);
					m_SDWWFixedData.Render(this.Response, ref m_NewLinePending );
				}
			}
			break;


			case TemplateElementType.TopFixedData:
			XmlNode topFixedDataAttributesNode = layoutHelper.LayoutNode.SelectSingleNode("fixedData/topFixedData");

			// Top fixed data is rendered only when the node exists and has children.
			if (((topFixedDataAttributesNode != null) && (topFixedDataAttributesNode.HasChildNodes == true)))
			{
				CompileSDWWFixedData();
				if (m_SDWWFixedData != null)
				{
					m_SDWWFixedData.SetProperty("gridElement", gridElement);
					m_SDWWFixedData.SetProperty("gridNode", gridNode);
					m_SDWWFixedData.SetProperty("IndentLevel", this.IndentLevel);
					m_SDWWFixedData.SetProperty("FixedAttributesNode", topFixedDataAttributesNode);
					m_SDWWFixedData.SetProperty("mainNode", layoutHelper.LayoutNode);
					m_SDWWFixedData.SetProperty("FormCaption", "TopFixedData");
					m_SDWWFixedData.SetProperty("ParameterList", layoutHelper.ParameterList);
					m_SDWWFixedData.SetProperty("AllActionButtons", layoutHelper.AllActionButtons);
					m_SDWWFixedData.SetProperty("promptLists", layoutHelper.PromptLists);
					m_SDWWFixedData.SetProperty("InGrid", false);
					m_SDWWFixedData.SetProperty("InView", layoutHelper.InView);
					m_SDWWFixedData.SetProperty("InFilters", false);
					m_SDWWFixedData.SetProperty("KBModel", layoutHelper.KBModel);
					m_SDWWFixedData.Render(this.Response, ref m_NewLinePending );
				}
			}
			break;

			case TemplateElementType.GridData:
			// The grid's attributes node also supplies the title captions, column style, width and
			// height.
			XmlNode gridDataAttributesNode = layoutHelper.LayoutNode.SelectSingleNode("attributes");

			// With titles on, the grid is wrapped in a GridTable of two rows: the first holds a
			// title table, the second, at 100% height, holds the grid. The closing tags written
			// after the grid must stay in step with these opening tags.
			if (layoutHelper.IncludeTitles == true)
			{
Write(writer,"\t");
Write(writer,"<table id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\" controlName=\"GridTable\" height=\"100%\">\r\n" +
"\t\t<row id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\" rowHeight=\"");
Write(writer,GlobalWorkWithConfig.Config.Grid("TitleHeight"));
Write(writer,"dip\">\r\n" +
"\t\t\t<cell id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\">\r\n");

				string _gridTitlesColumnsStyle = Global.AttributeValue(gridDataAttributesNode, "columnsStyle");
				// The columnsStyle attribute is written only when the setting is non-empty, so an
				// unset style leaves no empty attribute.
				string gridTitlesColumnsStyle = _gridTitlesColumnsStyle != string.Empty ? "columnsStyle=\"" + _gridTitlesColumnsStyle + "\"" : "";			

Write(writer,"\t\t\t\t");
Write(writer,"<table id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\" controlName=\"GridTitleTable\" ");
Write(writer,gridTitlesColumnsStyle);
Write(writer," ");
Write(writer,"class=\"");
Write(writer,GlobalWorkWithConfig.Config.Theme("GridTitleTable", Global.Platform.palWeb));
Write(writer,"\">\r\n" +
"\t\t\t\t\t<row id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\" rowHeight=\"");
Write(writer,GlobalWorkWithConfig.Config.Grid("TitleHeight"));
Write(writer,"dip\">\r\n");
 // One cell is written per child of the attribute row, visible or not, so the title row has
 // exactly as many cells as there are attribute nodes.
 foreach(XmlNode attributeNode in gridDataAttributesNode.SelectSingleNode("row").ChildNodes) 
{

Write(writer,"\t\t\t\t\t\t");
Write(writer,"<cell id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\">\r\n");
						// ToLower makes the visibility check case-insensitive, so "True" and
						// "TRUE" both show a caption, while any other value leaves the cell empty.
						if (Global.AttributeValue(attributeNode, "visible").ToLower() == "true") 
						{

Write(writer,"\t\t\t\t\t\t\t");
Write(writer,"<textblock controlName=\"");
Write(writer,Global.TextBlockName(attributeNode, Global.LabelType.Title));
Write(writer,"\" caption=\"");
Write(writer,Global.AttributeValue(attributeNode, "descriptionTitle"));
Write(writer,"\" class=\"");
Write(writer,GlobalWorkWithConfig.Config.Theme("GridTitleText", Global.Platform.palWeb));
Write(writer,"\"/>\r\n");

						}
Write(writer,"\t\t\t\t\t\t");
Write(writer,"</cell>\r\n");
}
Write(writer,"\t\t\t\t\t");
Write(writer,"</row>\r\n" +
"\t\t\t\t</table>\r\n" +
"\t\t\t</cell>\r\n" +
"\t\t</row>\r\n" +
"\t\t<row id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\" rowHeight=\"100%\">\r\n" +
"\t\t\t<cell id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\">\r\n");
}

				string _customRender = "";
				string customRender = Global.AttributeValue(layoutHelper.LayoutNode, "customRender");
				if (customRender != "<none>")  
				{
					string control = Global.GetUserControlNameFromDescription(customRender);			
					string controlAttributes = Global.AttributeCustomProperties(layoutHelper.LayoutNode, control);
					_customRender = " ControlType=\"" + control + "\" PATTERN_ELEMENT_CUSTOM_PROPERTIES=\"" + controlAttributes + "\"";
				}

				// Height precedence is the grid attributes' height, then the configured RowHeight,
				// then "<default>". For example, with no height set and RowHeight "40dip", the
				// table height passed on is "40dip".
				string tableHeight = "<default>";
				if (Global.AttributeValue(gridDataAttributesNode, "height") != string.Empty) 
				{
					tableHeight = Global.AttributeValue(gridDataAttributesNode, "height");
				}
				else if (GlobalWorkWithConfig.Config.Grid("RowHeight") != string.Empty)
					tableHeight = GlobalWorkWithConfig.Config.Grid("RowHeight");


Write(writer,"\t\t");
Write(writer,"<grid id=\"");
Write(writer, System.Guid.NewGuid());
Write(writer,"\" controlName=\"");
Write(writer,layoutHelper.GridName);
Write(writer,"\" ");
// The class and defaultAction attributes are written only when set; defaultAction comes from the
// actions node under MainNode, not from the layout.
Write(writer,(Global.AttributeValue(layoutHelper.LayoutNode, "gridThemeClass") != string.Empty ? "class=\"" + Global.AttributeValue(layoutHelper.LayoutNode, "gridThemeClass") + "\"" : ""));
Write(writer," ");
Write(writer,"rows=\"");
// PageSize goes through Global.Escape before being placed inside the quoted rows attribute.
Write(writer,Global.Escape(layoutHelper.PageSize));
Write(writer,"\" ");
Write(writer,(Global.AttributeValue(layoutHelper.MainNode.SelectSingleNode("actions"), "defaultAction") != string.Empty ? "defaultAction=\"" + Global.AttributeValue(layoutHelper.MainNode.SelectSingleNode("actions"), "defaultAction") + "\"" : ""));
Write(writer," ");
Write(writer,"dataInSelection=\"\" ");
Write(writer,_customRender);
Write(writer," ");
Write(writer,"showSelector=\"");
Write(writer,layoutHelper.ShowRowSelector);
Write(writer,"\">\r\n");

			// The grid's columns are rendered inside the grid element with InGrid and InView true
			// and with the width and height computed above.
			CompileSDWWFixedData();
			if (m_SDWWFixedData != null)
			{
				m_SDWWFixedData.SetProperty("gridElement", gridElement);
				m_SDWWFixedData.SetProperty("gridNode", gridNode);
				m_SDWWFixedData.SetProperty("IndentLevel", this.IndentLevel);
				m_SDWWFixedData.SetProperty("FixedAttributesNode", gridDataAttributesNode);
				m_SDWWFixedData.SetProperty("mainNode", layoutHelper.LayoutNode);
				m_SDWWFixedData.SetProperty("FormCaption", "GridData");
				m_SDWWFixedData.SetProperty("TableWidth", Global.AttributeValue(gridDataAttributesNode, "width"));
				m_SDWWFixedData.SetProperty("TableHeight", tableHeight);
				m_SDWWFixedData.SetProperty("ParameterList", layoutHelper.ParameterList);
				m_SDWWFixedData.SetProperty("AllActionButtons", layoutHelper.AllActionButtons);
				m_SDWWFixedData.SetProperty("promptLists", layoutHelper.PromptLists);
				m_SDWWFixedData.SetProperty("InGrid", true);
				m_SDWWFixedData.SetProperty("InView", true);
				m_SDWWFixedData.SetProperty("InFilters", false);
				m_SDWWFixedData.SetProperty("KBModel", layoutHelper.KBModel);
				m_SDWWFixedData.Render(this.Response, ref m_NewLinePending );
			}

Write(writer,"\t\t");
Write(writer,"</grid>\r\n");
 // Closes the cell, row and table opened by the title wrapper, under the same IncludeTitles
 // condition.
 if (layoutHelper.IncludeTitles == true) 
{

Write(writer,"\t\t\t");
Write(writer,"</cell>\r\n" +
"\t\t</row>\r\n" +
"\t</table>\r\n");
}
			break;


			case TemplateElementType.BottomFixedData:
			XmlNode bottomFixedDataAttributesNode = layoutHelper.LayoutNode.SelectSingleNode("fixedData/bottomFixedData");

			if ((bottomFixedDataAttributesNode != null) && (bottomFixedDataAttributesNode.HasChildNodes == true))
			{
				CompileSDWWFixedData();
				if (m_SDWWFixedData != null)
				{
					m_SDWWFixedData.SetProperty("gridElement", gridElement);
					m_SDWWFixedData.SetProperty("gridNode", gridNode);
					m_SDWWFixedData.SetProperty("IndentLevel", this.IndentLevel);
					m_SDWWFixedData.SetProperty("FixedAttributesNode", bottomFixedDataAttributesNode);
					m_SDWWFixedData.SetProperty("mainNode", layoutHelper.LayoutNode);
					m_SDWWFixedData.SetProperty("FormCaption", "BottomFixedData");
					m_SDWWFixedData.SetProperty("ParameterList", layoutHelper.ParameterList);
					m_SDWWFixedData.SetProperty("AllActionButtons", layoutHelper.AllActionButtons);
					m_SDWWFixedData.SetProperty("promptLists", layoutHelper.PromptLists);
					m_SDWWFixedData.SetProperty("InGrid", false);
					m_SDWWFixedData.SetProperty("InView", layoutHelper.InView);
					m_SDWWFixedData.SetProperty("InFilters", false);
					m_SDWWFixedData.SetProperty("KBModel", layoutHelper.KBModel);
					m_SDWWFixedData.Render(this.Response, ref m_NewLinePending );
				}
			}
			break;

			// Code-behind and unrecognised elements add nothing beyond the text already copied
			// before them.
			case TemplateElementType.CodeBehind:
			// Nothing to do
			break;

			default:
			// Nothing to do
			break;
		}
		
		// Advancing here, after the switch, ensures every element, including those that produce no
		// output, moves the walk forward.
		templateHelperFormResult = layoutHelper.TemplateHelper.NextFormElement();
	}

Write(writer,"");
Write(writer,templateHelperFormResult.FormPrevious);
Write(writer,"\r\n");
Write(writer,"");
Write(writer,"");

	// An action bar is always written: filled with menu options when actions exist, otherwise as
	// an empty self-closing element.
	if (layoutHelper.ActionBarActions.Count > 0)
	{
Write(writer,"\t");
Write(writer,"<actionBar>\r\n");
Write(writer,layoutHelper.ActionBarActions.ToMenuOptions());
Write(writer,"\r\n\t");
Write(writer,"</actionBar>\r\n");
}
	else 
	{
Write(writer,"\t");
Write(writer,"<actionBar />\r\n");
}

// Ends the layout element opened for this layout node.
Write(writer,"</layout>\r\n");
 }
Write(writer,"");
	} // RenderCode

	/// <summary>
	/// Nothing is held that needs releasing.
	/// </summary>
	public virtual void DisposeDomain() {}

    /// <summary>
    /// Static so the field initializer can call it; it declares the two entries, gridElement and
    /// gridNode, that the typed properties read and write.
    /// </summary>
    private static PropertyTable CreatePropertiesTable()
    {
		PropertyTable table = new PropertyTable();
		
		PropertySpec prop = new PropertySpec("gridElement",typeof(UGridElement),"", "");
		table.Properties.Add(prop);
		
		prop = new PropertySpec("gridNode",typeof(XmlNode),"", "");
		table.Properties.Add(prop);
		
		return table;
    }
  }
}
