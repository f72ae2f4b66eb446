/*
 * Turns an XML layout node into nested table, row and cell markup text, written to a TextWriter.
 * Every setting lives in one PropertyTable under a string key, and the typed properties simply
 * cast what is stored there. RenderCode walks the children of FixedAttributesNode and emits one or
 * two rows per child, picking the cell content by element name. For "columns" and "rectangle"
 * children it builds a fresh instance, copies its settings over with SetProperty and renders that
 * instance against the child, so the layout recurses to any depth. Per-call counters number the
 * generated control names so that they stay distinct under one FormCaption.
 */
namespace Artech.TemplateEngine
{
	using System;
	using Artech.Architecture.Common.Objects;
	using Artech.Helper;
	using System.ComponentModel;
	using Artech.Helper.Code;

	using System.IO;
	/// <summary>
	/// Serializable, with instance state limited to the property table and the nested renderer; the
	/// descriptive strings are static and shared by every instance.
	/// </summary>
	[Serializable()]
	public class SDWWFixedData : Template, ITemplateInterface, ITemplateInfoInterface
	{
		//Protected Fields--------------------------------------------

		protected Template m_SDWWFixedData;
		/// <summary>
		/// Each instance gets its own table, already holding specs for all twelve keys that the
		/// typed properties read and write.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		//Constructor-------------------------------------------------
		public SDWWFixedData()
		{
		}
		/// <summary>
		/// Reads and writes a static field, so setting it on one instance changes the value seen by
		/// all instances; the same holds for LanguageString, Description and TargetLanguage.
		/// </summary>
		public virtual string DirectoryName
		{
			get
			{
				return SDWWFixedData.myDirectoryName;
			}
			set
			{
				SDWWFixedData.myDirectoryName = value;
			}
		}
		public virtual string LanguageString
		{
			get
			{
				return SDWWFixedData.myLanguageString;
			}
			set
			{
				SDWWFixedData.myLanguageString = value;
			}
		}
		public virtual string Description
		{
			get
			{
				return SDWWFixedData.myDescription;
			}
			set
			{
				SDWWFixedData.myDescription = value;
			}
		}
		public virtual string TargetLanguage
		{
			get
			{
				return SDWWFixedData.myTargetLanguage;
			}
			set
			{
				SDWWFixedData.myTargetLanguage = value;
			}
		}
		
		/// <summary>
		/// Swapping this table replaces every setting behind the typed properties at once; the new
		/// table has to use the same key names for those properties to keep working.
		/// </summary>
		public virtual PropertyTable PropertiesObject
		{
			get
			{
				return m_Properties;
			}
			set
			{
				m_Properties = value;
			}
		}
		//Public properties-------------------------------------------
		[Description("")]
		public virtual System.Xml.XmlNode FixedAttributesNode
		{
			get
			{
				// The getter casts whatever object sits under the key, so storing a value of
				// another type there makes the read throw InvalidCastException.
				return (System.Xml.XmlNode) m_Properties["FixedAttributesNode"];
			}
			set
			{
				m_Properties["FixedAttributesNode"] = value;
			}
		}
		[Description("")]
		public virtual System.Xml.XmlNode mainNode
		{
			get
			{
				return (System.Xml.XmlNode) m_Properties["mainNode"];
			}
			set
			{
				m_Properties["mainNode"] = value;
			}
		}
		[Description("")]
		public virtual string FormCaption
		{
			get
			{
				return (string) m_Properties["FormCaption"];
			}
			set
			{
				m_Properties["FormCaption"] = value;
			}
		}
		[Description("")]
		public virtual string TableWidth
		{
			get
			{
				return (string) m_Properties["TableWidth"];
			}
			set
			{
				m_Properties["TableWidth"] = value;
			}
		}
		[Description("")]
		public virtual string TableHeight
		{
			get
			{
				return (string) m_Properties["TableHeight"];
			}
			set
			{
				m_Properties["TableHeight"] = value;
			}
		}
		[Description("")]
		public virtual PuntoExe.Patterns.PXTools.Helper.ParameterList ParameterList
		{
			get
			{
				return (PuntoExe.Patterns.PXTools.Helper.ParameterList) m_Properties["ParameterList"];
			}
			set
			{
				m_Properties["ParameterList"] = value;
			}
		}
		[Description("")]
		public virtual PuntoExe.Patterns.PXWorkWith.Helpers.ActionButtons AllActionButtons
		{
			get
			{
				return (PuntoExe.Patterns.PXWorkWith.Helpers.ActionButtons) m_Properties["AllActionButtons"];
			}
			set
			{
				m_Properties["AllActionButtons"] = value;
			}
		}
		[Description("")]
		public virtual PuntoExe.Patterns.PXTools.Helper.PromptLists promptLists
		{
			get
			{
				return (PuntoExe.Patterns.PXTools.Helper.PromptLists) m_Properties["promptLists"];
			}
			set
			{
				m_Properties["promptLists"] = value;
			}
		}
		[Description("")]
		public virtual bool InGrid
		{
			get
			{
				// Unboxes the stored object, so a bool must have been stored under "InGrid";
				// RenderCode copies it explicitly into nested instances for this reason, as it
				// does for InView and InFilters.
				return (bool) m_Properties["InGrid"];
			}
			set
			{
				m_Properties["InGrid"] = value;
			}
		}
		[Description("")]
		public virtual bool InView
		{
			get
			{
				return (bool) m_Properties["InView"];
			}
			set
			{
				m_Properties["InView"] = value;
			}
		}
		[Description("")]
		public virtual bool InFilters
		{
			get
			{
				return (bool) m_Properties["InFilters"];
			}
			set
			{
				m_Properties["InFilters"] = value;
			}
		}
		[Description("")]
		public virtual KBModel KBModel
		{
			get
			{
				return (KBModel) m_Properties["KBModel"];
			}
			set
			{
				m_Properties["KBModel"] = value;
			}
		}
		/// <summary>
		/// Throws away all current settings by installing a fresh table with the same twelve specs.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		//Public methods----------------------------------------------
		private void CompileSDWWFixedData()
		{
			// Builds a new instance on every call, so a nested render starts from an empty
			// property table and gets only what RenderCode copies in.
			m_SDWWFixedData = new SDWWFixedData();
		}
		/// <summary>
		/// Writes nothing when FixedAttributesNode is null or has no children. Otherwise it emits
		/// one outer table, then for each child an optional caption row followed by a content row,
		/// and closes the table last.
		/// </summary>
		public virtual void RenderCode(System.IO.TextWriter writer)
		{
			if( FixedAttributesNode != null)
			{
				// Counters scoped to this one call, each numbering its own kind of generated name;
				// nested instances start again at 1, but their FormCaption already carries the
				// parent's prefix, such as "MainCol1".
				int Column = 1;
				int Row = 1;
				int Table = 1;
				int Rectangle = 1;
				int Section = 1;
				// Derives the column layout from the node and supplies the column style, row
				// height, column span and per-cell attributes used throughout.
				PuntoExe.Patterns.PXTools.Helper.ColumnsDependant colsDependant = new PuntoExe.Patterns.PXTools.Helper.ColumnsDependant(FixedAttributesNode, FixedAttributesNode, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm);
				if(FixedAttributesNode.ChildNodes.Count > 0)
				{
					// With FormCaption "Main" the outer table is named "TableMain1" and Table
					// moves to 2, so the first nested table in a row or columns child becomes
					// "TableMain2".
					string tableName = "Table" + FormCaption + Table;
					Table++;
					string tableHeight = "";
					// "<default>" leaves out the height attribute entirely; a null or empty value
					// gives height="100%", and "50%" gives height="50%".
					if(TableHeight != "<default>")
					{
						tableHeight += "height=\"";
						if(TableHeight != null && TableHeight != String.Empty)
							tableHeight += TableHeight;
						else
							tableHeight += "100%";
						tableHeight += "\"";
					}
					string tableClass = "";
					// The class attribute is written only when the node carries a non-empty
					// "class" value.
					if(PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(FixedAttributesNode, "class") != String.Empty)
						tableClass = "class=\"" + PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(FixedAttributesNode, "class") + "\"";
					string bckgrnd = "";
					if(PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(FixedAttributesNode, "background") != String.Empty)
						bckgrnd = "background=\"" + PuntoExe.Patterns.PXTools.Helper.Global.GXType.Image + "-" + PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(FixedAttributesNode, "background") + "\"";
					Write(writer, "\t");
					Write(writer, "<table id=\"");
					// Every emitted element gets a fresh Guid as its id, so rendering the same
					// node twice never gives identical text.
					Write(writer, System.Guid.NewGuid());
					Write(writer, "\" controlName=\"");
					Write(writer, tableName);
					Write(writer, "\" ");
					Write(writer, colsDependant.GetSDTableColumnsStyleAttribute());
					Write(writer, " ");
					Write(writer, "width=\"");
					// Width falls back to "100%" when TableWidth is null or empty; unlike the
					// height, there is no "<default>" case here.
					Write(writer, (TableWidth != null && TableWidth != String.Empty) ? TableWidth : "100%");
					Write(writer, "\" ");
					Write(writer, tableHeight);
					Write(writer, " ");
					Write(writer, tableClass);
					Write(writer, " ");
					Write(writer, bckgrnd);
					Write(writer, ">\r\n");
					// Each child may produce two rows, a caption row first and then a content row,
					// and both are written in document order.
					foreach(System.Xml.XmlNode CurrentNode in FixedAttributesNode.ChildNodes)
					{
						string columnSpanSW = "";
						// The span is worked out once per child and reused by the caption cell and
						// the content cell; the colSpan attribute appears only for spans above 1.
						int columnSpan = colsDependant.TabularDataColSpan(CurrentNode);
						if(columnSpan > 1)
							columnSpanSW = " colSpan=\"" + columnSpan + "\"";
						// A "row" element with a non-empty description gets a caption row. Its
						// text block is named from Row, for example "MainCategoryText1", and Row
						// then advances.
						if((CurrentNode.Name == "row") && (PuntoExe.Patterns.PXTools.Helper.Global.NodeDescription(CurrentNode) != String.Empty))
						{
							Write(writer, "\t\t");
							Write(writer, "<row id=\"");
							Write(writer, System.Guid.NewGuid());
							Write(writer, "\" ");
							Write(writer, colsDependant.GetSDRowHeightAttribute());
							Write(writer, ">\r\n");
							Write(writer, "            <cell id=\"");
							Write(writer, System.Guid.NewGuid());
							Write(writer, "\" ");
							Write(writer, columnSpanSW);
							Write(writer, ">\r\n\t\t\t\t");
							Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.TextBlock(PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm, FormCaption + "CategoryText" + Row, PuntoExe.Patterns.PXTools.Helper.Global.NodeDescription(CurrentNode), PuntoExe.Patterns.PXTools.Helper.Global.CategoryClass(CurrentNode, InGrid, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm)));
							Write(writer, "\r\n            ");
							Write(writer, "</cell>\r\n        </row>\r\n");
							Row++;
						}
						// Any element other than "row" gets a content row, and so does a "row"
						// that has children. A "row" with only a description gets just the caption
						// row, and a bare empty "row" produces no output.
						if((CurrentNode.Name != "row") || (CurrentNode.ChildNodes.Count > 0))
						{
							Write(writer, "\t\t");
							Write(writer, "<row id=\"");
							Write(writer, System.Guid.NewGuid());
							Write(writer, "\" ");
							Write(writer, colsDependant.GetSDRowHeightAttribute());
							Write(writer, ">\r\n");
							if(CurrentNode.Name == "row")
							{
								// When this is true, the row's children become cells of the outer
								// row directly, each spanning ColumnsDependantUsed columns. When
								// false, they are wrapped in a single cell that holds a nested
								// one-row table.
								bool ColumnDependant = colsDependant.IsColumnDependant(CurrentNode);
								if(CurrentNode.ChildNodes.Count > 0)
								{
									if(ColumnDependant == false)
									{
										// The wrapping cell spans one column fewer than the
										// child's span: a span of 3 becomes colSpan="2", while 2
										// becomes 1 and the attribute is dropped.
										columnSpan-=1;
										if(columnSpan > 1)
											columnSpanSW = " colSpan=\"" + columnSpan + "\"";
										else
											columnSpanSW = "";
										tableName = "Table" + FormCaption + Table;
										Table++;
										Write(writer, "\t\t\t");
										Write(writer, "<cell id=\"");
										Write(writer, System.Guid.NewGuid());
										Write(writer, "\" ");
										Write(writer, columnSpanSW);
										Write(writer, ">\r\n\t\t\t\t<table id=\"");
										Write(writer, System.Guid.NewGuid());
										Write(writer, "\" controlName=\"");
										Write(writer, tableName);
										Write(writer, "\" ");
										Write(writer, colsDependant.GetSDTableColumnsStyleAttribute(CurrentNode));
										Write(writer, ">\r\n\t\t\t\t\t<row id=\"");
										Write(writer, System.Guid.NewGuid());
										Write(writer, "\" rowHeight=\"100%\">\r\n");
									}
									// The span is reset for each child cell; outside
									// column-dependant mode every cell spans exactly 1.
									foreach(System.Xml.XmlNode CurrentColNode in CurrentNode)
									{
										columnSpanSW = "";
										columnSpan = 1;
										if(ColumnDependant == true)
											columnSpan = colsDependant.ColumnsDependantUsed(CurrentColNode);
										if(columnSpan > 1)
											columnSpanSW = " colSpan=\"" + columnSpan + "\"";
										Write(writer, "\t\t\t\t\t\t");
										Write(writer, "<cell id=\"");
										Write(writer, System.Guid.NewGuid());
										Write(writer, "\" ");
										Write(writer, columnSpanSW);
										Write(writer, " ");
										Write(writer, colsDependant.GetSDCellAttributes(CurrentColNode));
										Write(writer, ">\r\n");
										// A label without a name gets "LabelText" plus caption
										// plus Row. Row is shared with the caption rows, so if a
										// caption row used 1, the next unnamed label is
										// "LabelTextMain2". A named label uses TextBlockName
										// instead.
										if(CurrentColNode.Name == "label")
										{
											string textBlockName = "";
											if(PuntoExe.Patterns.PXTools.Helper.Global.NodeName(CurrentColNode) == String.Empty)
											{
												textBlockName = "LabelText" + FormCaption + Row;
												Row++;
											}
											else
												textBlockName = PuntoExe.Patterns.PXTools.Helper.Global.TextBlockName(CurrentColNode);
											string labelCss = PuntoExe.Patterns.PXTools.Helper.Global.LabelClass(CurrentColNode, mainNode, InGrid, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm);
											Write(writer, "\t\t\t\t\t\t\t");
											Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.TextBlock(PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm, textBlockName, PuntoExe.Patterns.PXTools.Helper.Global.NodeDescription(CurrentColNode), labelCss));
											Write(writer, "\r\n");
										}
										else if((CurrentColNode.Name == "action") || (CurrentColNode.Name == "actionReference"))
										{
											Write(writer, "\t\t\t\t\t\t\t");
											Write(writer, PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWW.FormActionToForm(CurrentColNode, AllActionButtons));
											Write(writer, "\r\n");
										}
										else if(CurrentColNode.Name == "attribute")
										{
											// In filter mode an attribute is drawn as a variable
											// control, with false passed where InGrid goes
											// elsewhere; otherwise it is drawn as an attribute
											// control using InGrid and InView.
											if(InFilters == true)
											{
												Write(writer, "\t\t\t\t\t\t\t");
												Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.AttributeAsVariableInWebpanel(CurrentColNode, mainNode, false, KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm));
												Write(writer, "\r\n");
											}
											else
											{
												Write(writer, "\t\t\t\t\t\t\t");
												Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.AttributeInWebpanel(CurrentColNode, mainNode, InGrid, InView, KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm));
												Write(writer, "\r\n");
											}
										}
										else if((CurrentColNode.Name == "variable") || (CurrentColNode.Name == "variableReference"))
										{
											Write(writer, "\t\t\t\t\t\t\t");
											Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.VariableInWebpanel(CurrentColNode, mainNode, InGrid, KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm));
											Write(writer, "\r\n");
										}
										Write(writer, "\t\t\t\t\t\t");
										Write(writer, "</cell>\r\n");
									}
									// Closes the nested row, table and wrapping cell that were
									// opened only in the non-column-dependant case.
									if(ColumnDependant == false)
									{
										Write(writer, "\t\t\t\t\t");
										Write(writer, "</row>\r\n\t\t\t\t</table>\r\n\t\t\t</cell>\r\n");
									}
								}
							}
							else if(CurrentNode.Name == "columns")
							{
								// A "columns" element becomes one cell holding a full-size nested
								// table with a single row; each column child then fills its own
								// cell through a nested render.
								tableName = "Table" + FormCaption + Table;
								Table++;
								Write(writer, "\t\t\t");
								Write(writer, "<cell id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" ");
								Write(writer, columnSpanSW);
								Write(writer, ">\r\n\t\t\t\t<table id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" controlName=\"");
								Write(writer, tableName);
								Write(writer, "\" ");
								Write(writer, colsDependant.GetSDTableColumnsStyleAttributeFromColumnsNode(CurrentNode));
								Write(writer, " ");
								Write(writer, "width=\"100%\" height=\"100%\">\r\n\t\t\t\t\t<row id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" rowHeight=\"100%\">\r\n");
								foreach(System.Xml.XmlNode CurrentColNode in CurrentNode)
								{
									Write(writer, "\t\t\t\t\t\t");
									Write(writer, "<cell id=\"");
									Write(writer, System.Guid.NewGuid());
									Write(writer, "\">\r\n");
									// Each column child gets a caption such as "MainCol1",
									// "MainCol2"; a nested level builds on it, giving names such
									// as "TableMainCol11".
									string tableFixedAttributesName = FormCaption + "Col" + Column;
									Column++;
									// Rebuilt on every iteration, so each column starts with its
									// own clean property table.
									this.CompileSDWWFixedData();
									if(m_SDWWFixedData != null)
									{
										// Copies every setting except TableWidth and TableHeight,
										// and adds IndentLevel; the child node becomes the nested
										// FixedAttributesNode and the derived name becomes its
										// FormCaption.
										m_SDWWFixedData.SetProperty("IndentLevel", this.IndentLevel);
										m_SDWWFixedData.SetProperty("FixedAttributesNode", CurrentColNode);
										m_SDWWFixedData.SetProperty("mainNode", mainNode);
										m_SDWWFixedData.SetProperty("FormCaption", tableFixedAttributesName);
										m_SDWWFixedData.SetProperty("ParameterList", ParameterList);
										m_SDWWFixedData.SetProperty("AllActionButtons", AllActionButtons);
										m_SDWWFixedData.SetProperty("promptLists", promptLists);
										m_SDWWFixedData.SetProperty("InGrid", InGrid);
										m_SDWWFixedData.SetProperty("InView", InView);
										m_SDWWFixedData.SetProperty("InFilters", InFilters);
										m_SDWWFixedData.SetProperty("KBModel", KBModel);
										// The nested instance renders through its own Render
										// method, given this.Response with the m_NewLinePending
										// flag passed by reference.
										m_SDWWFixedData.Render(this.Response, ref m_NewLinePending);
									}
									Write(writer, "\t\t\t\t\t\t");
									Write(writer, "</cell>\r\n");
								}
								Write(writer, "\t\t\t\t\t");
								Write(writer, "</row>\r\n\t\t\t\t</table>\r\n\t\t\t</cell>\r\n");
							}
							else if(CurrentNode.Name == "rectangle")
							{
								// Rectangles are numbered apart from tables and columns, giving
								// captions such as "MainRec1".
								string tableFixedAttributesName = FormCaption + "Rec" + Rectangle;
								Rectangle++;
								Write(writer, "\t\t\t");
								Write(writer, "<cell id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" ");
								Write(writer, columnSpanSW);
								Write(writer, ">\r\n\t\t\t\t");
								// The markup from BeginRectangle and EndRectangle surrounds the
								// nested render.
								Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.BeginRectangle(PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm, CurrentNode));
								Write(writer, "\r\n");
								this.CompileSDWWFixedData();
								if(m_SDWWFixedData != null)
								{
									m_SDWWFixedData.SetProperty("IndentLevel", this.IndentLevel);
									// The rectangle node itself, not one of its children, becomes
									// the nested FixedAttributesNode, so the rectangle's children
									// are laid out as a table inside it.
									m_SDWWFixedData.SetProperty("FixedAttributesNode", CurrentNode);
									m_SDWWFixedData.SetProperty("mainNode", mainNode);
									m_SDWWFixedData.SetProperty("FormCaption", tableFixedAttributesName);
									m_SDWWFixedData.SetProperty("ParameterList", ParameterList);
									m_SDWWFixedData.SetProperty("AllActionButtons", AllActionButtons);
									m_SDWWFixedData.SetProperty("promptLists", promptLists);
									m_SDWWFixedData.SetProperty("InGrid", InGrid);
									m_SDWWFixedData.SetProperty("InView", InView);
									m_SDWWFixedData.SetProperty("InFilters", InFilters);
									m_SDWWFixedData.SetProperty("KBModel", KBModel);
									m_SDWWFixedData.Render(this.Response, ref m_NewLinePending);
								}
								Write(writer, "\t\t\t\t");
								Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.EndRectangle(PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm, CurrentNode));
								Write(writer, "\t\t\t\t\t\t\t\r\n\t\t\t");
								Write(writer, "</cell>\r\n");
							}
							else if(CurrentNode.Name == "label")
							{
								// Same naming rule as labels inside rows, and it draws on the same
								// Row counter.
								string textBlockName = "";
								if(PuntoExe.Patterns.PXTools.Helper.Global.NodeName(CurrentNode) == String.Empty)
								{
									textBlockName = "LabelText" + FormCaption + Row;
									Row++;
								}
								else
									textBlockName = PuntoExe.Patterns.PXTools.Helper.Global.TextBlockName(CurrentNode);
								string labelCss = PuntoExe.Patterns.PXTools.Helper.Global.LabelClass(CurrentNode, mainNode, InGrid, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm);
								Write(writer, "\t\t\t");
								Write(writer, "<cell id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" ");
								Write(writer, columnSpanSW);
								Write(writer, ">\r\n\t\t\t\t");
								Write(writer, PuntoExe.Patterns.PXTools.Helper.PXTForm.TextBlock(PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm, textBlockName, PuntoExe.Patterns.PXTools.Helper.Global.NodeDescription(CurrentNode), labelCss));
								Write(writer, "\r\n\t\t\t");
								Write(writer, "</cell>\r\n");
							}
							else if((CurrentNode.Name == "action") || (CurrentNode.Name == "actionReference"))
							{
								Write(writer, "\t\t\t");
								Write(writer, "<cell id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" ");
								Write(writer, columnSpanSW);
								Write(writer, ">\r\n\t\t\t\t");
								Write(writer, PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWW.FormActionToForm(CurrentNode, AllActionButtons));
								Write(writer, "\r\n\t\t\t");
								Write(writer, "</cell>\r\n");
							}
							else if(CurrentNode.Name == "sectionReference")
							{
								// A section reference becomes a oneContent placeholder named, for
								// example, "SectionMain1", whose content text is "Section: "
								// followed by the node's name.
								string tabName = "Section" + FormCaption + Section;
								Section++;
								Write(writer, "\t\t\t");
								Write(writer, "<cell id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" ");
								Write(writer, columnSpanSW);
								Write(writer, ">\r\n\t\t\t\t<oneContent controlName=\"");
								Write(writer, tabName);
								Write(writer, "\" content=\"Section: ");
								Write(writer, PuntoExe.Patterns.PXTools.Helper.Global.NodeName(CurrentNode));
								Write(writer, "\" />\r\n\t\t\t</cell>\r\n");
							}
							else if(CurrentNode.Name == "attribute")
							{
								Write(writer, "\t\t\t");
								Write(writer, "<cell id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" ");
								Write(writer, columnSpanSW);
								Write(writer, " ");
								Write(writer, colsDependant.GetSDCellAttributes(CurrentNode));
								Write(writer, ">\r\n");
								if(InFilters == true)
								{
									Write(writer, "\t\t\t\t");
									Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.AttributeAsVariableInWebpanel(CurrentNode, mainNode, false, KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm));
									Write(writer, "\r\n");
								}
								else
								{
									Write(writer, "\t\t\t\t");
									Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.AttributeInWebpanel(CurrentNode, mainNode, InGrid, InView, KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm));
									Write(writer, "\r\n");
								}
								Write(writer, "\t\t\t");
								Write(writer, "</cell>\r\n");
							}
							else if((CurrentNode.Name == "variable") || (CurrentNode.Name == "variableReference"))
							{
								Write(writer, "\t\t\t");
								Write(writer, "<cell id=\"");
								Write(writer, System.Guid.NewGuid());
								Write(writer, "\" ");
								Write(writer, columnSpanSW);
								Write(writer, " ");
								Write(writer, colsDependant.GetSDCellAttributes(CurrentNode));
								Write(writer, ">\r\n\t\t\t\t");
								Write(writer, PuntoExe.Patterns.PXTools.Helper.ControlInfo.VariableInWebpanel(CurrentNode, mainNode, InGrid, KBModel, PuntoExe.Patterns.PXTools.Helper.Global.Platform.PXTools_WinForm));
								Write(writer, "\r\n\t\t\t");
								Write(writer, "</cell>\r\n");
							}
							// Closes the content row opened for this child, whatever branch filled
							// it.
							Write(writer, "\t\t");
							Write(writer, "</row>\r\n");
						}
					}
					// Closes the outer table opened before the loop; this is reached only when
					// there was at least one child.
					Write(writer, "\t");
					Write(writer, "</table>\r\n");
				}
			}
		}
		/// <summary>
		/// Holds nothing to release, so calling it has no effect.
		/// </summary>
		public virtual void DisposeDomain()
		{
		}

		//Private methods---------------------------------------------
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable properties = new PropertyTable();
			PropertySpec spec;
			spec= new PropertySpec("FixedAttributesNode", typeof(System.Xml.XmlNode), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("mainNode", typeof(System.Xml.XmlNode), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("FormCaption", typeof(String), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("TableWidth", typeof(string), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("TableHeight", typeof(string), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("ParameterList", typeof(PuntoExe.Patterns.PXTools.Helper.ParameterList), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("AllActionButtons", typeof(PuntoExe.Patterns.PXWorkWith.Helpers.ActionButtons), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("promptLists", typeof(PuntoExe.Patterns.PXTools.Helper.PromptLists), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("InGrid", typeof(bool), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("InView", typeof(bool), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("InFilters", typeof(bool), "", "");
			properties.Properties.Add(spec);
			spec= new PropertySpec("KBModel", typeof(KBModel), "", "");
			properties.Properties.Add(spec);
			return properties;
		}

		/// <summary>
		/// Static values behind the instance properties DirectoryName, LanguageString, Description
		/// and TargetLanguage.
		/// </summary>
		private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for MelmeLia\\DktCompiler\\PXWorkWith\\";
		public static string myLanguageString = "C#";
		public static string myDescription = "View Template";
		public static string myTargetLanguage = "GX";

//PXWorkWith Constants		
		static class Constants
		{
			/// <summary>
			/// Named string constants, kept as compile-time constants so every use shares the same
			/// literal.
			/// </summary>
			public const string WCViewTabsName = "HWCViewTabs";
			public const string InsertVariablePrefix = "Insert_";
			public const string TransactionPrefix = "T";
			public const string WebpanelPrefix = "H";
			/// <summary>
			/// Keys grouped separately from the name prefixes above.
			/// </summary>
			internal static class SessionKey
			{
				public const string TrnContext = "TrnContext";
				public const string GridState = "GridState";
				public const string RecentLinks = "RecentLinks";
			}
			/// <summary>
			/// Suffixes grouped in their own nested class, next to the session keys.
			/// </summary>
			internal static class TooltipText
			{
				public const string Postfix = "_TTpTxt";
				public const string PostfixBug = "_TTTBug";
			}
			public const string PXWCViewTabsName = "HWCViewTabs";
		}
	  }
}
