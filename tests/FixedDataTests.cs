using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Artech.Architecture.Common.Objects;
using Artech.TemplateEngine;
using PuntoExe.Patterns.PXTools.Helper;
using PuntoExe.Patterns.PXWorkWith.Helpers;
using Xunit;

namespace Tests
{
	public class FixedDataTests
	{
		/// <summary>
		/// Renders a section the way the host does: the section is the first child of a layout
		/// that also holds the grid's actions.
		/// </summary>
		static string Render(string section, string tableHeight = null, string tableWidth = null, bool inGrid = false, bool inView = false, bool inFilters = false)
		{
			XmlDocument document = new XmlDocument();
			// The actions come first so the section is ChildNodes[1]. The action list lets an
			// actionReference to Save find its caption and class.
			document.LoadXml("<grid><actions><action name=\"Save\" caption=\"Save it\" class=\"Button\"/></actions>" + section + "</grid>");
			ActionButtons buttons = new ActionButtons();
			buttons.AddRange(document.SelectNodes("grid/actions/action").Cast<XmlNode>());
			SDWWFixedData template = new SDWWFixedData();
			template.SetProperty("FixedAttributesNode", document.DocumentElement.ChildNodes[1]);
			template.SetProperty("mainNode", document.DocumentElement);
			template.SetProperty("FormCaption", "Main");
			template.SetProperty("TableHeight", tableHeight);
			template.SetProperty("TableWidth", tableWidth);
			template.SetProperty("ParameterList", new ParameterList(document.DocumentElement));
			template.SetProperty("AllActionButtons", buttons);
			template.SetProperty("promptLists", new PromptLists(document.DocumentElement));
			template.SetProperty("InGrid", inGrid);
			template.SetProperty("InView", inView);
			template.SetProperty("InFilters", inFilters);
			template.SetProperty("KBModel", new KBModel());
			StringWriter writer = new StringWriter();
			bool newLinePending = false;
			template.Render(writer, ref newLinePending);
			return Markup.Masked(writer.ToString());
		}

		[Fact]
		public void RendersSectionAsNestedTableRowCellMarkup()
		{
			XElement table = Markup.Parse(Render("<section><row><label name=\"Hello\" description=\"Hi\"/><attribute name=\"CustomerName\" description=\"Name\"/></row></section>")).Element("table");

			Assert.Equal("TableMain1", (string)table.Attribute("controlName"));
			XElement[] cells = table.Element("row").Elements("cell").ToArray();
			Assert.Equal("<textblock controlName=\"TextBlockHello\" caption=\"Hi\" class=\"Label\" />", cells[0].Elements().Single().ToString());
			Assert.Equal("<data attribute=\"CustomerName\" caption=\"Name\" labelPosition=\"Left\" readonly=\"False\" />", cells[1].Elements().Single().ToString());
		}

		[Fact]
		public void TableTakesHeightWidthClassAndBackgroundFromTheSection()
		{
			// A section with no children renders nothing, not even an empty table.
			Assert.Equal("", Render("<section class=\"Header\"/>"));

			string section = "<section class=\"Header\" background=\"Banner\"><label/></section>";
			// With no sizes given, the table fills 100% both ways. The background gets the
			// "Image-" prefix.
			Assert.Contains("width=\"100%\" height=\"100%\" class=\"Header\" background=\"Image-Banner\">", Render(section));
			// A height of "<default>" drops the attribute but keeps its separator, which is why
			// there is a double blank before class.
			Assert.Contains("width=\"80%\"  class=\"Header\"", Render(section, "<default>", "80%"));
			Assert.Contains("height=\"50dip\"", Render(section, "50dip"));
		}

		[Fact]
		public void CaptionRowsAndUnnamedLabelsShareOneCounter()
		{
			// Caption rows and unnamed labels share one counter. Details row is 1, its label is 2,
			// the loose label is 3 and the More row is 4. A named label uses its name instead.
			XElement root = Markup.Parse(Render("<section><row description=\"Details\"><label/></row><label/><row description=\"More\" class=\"Own\"><label name=\"Hint\"/></row></section>", inGrid: true));

			// In a grid, caption rows default to GridCategory and labels to GridLabel. A row's own
			// class overrides the default.
			Assert.Equal("GridCategory", (string)Markup.Named(root, "MainCategoryText1").Attribute("class"));
			Assert.Equal("GridLabel", (string)Markup.Named(root, "LabelTextMain2").Attribute("class"));
			Assert.NotNull(Markup.Named(root, "LabelTextMain3"));
			Assert.Equal("Own", (string)Markup.Named(root, "MainCategoryText4").Attribute("class"));
			Assert.NotNull(Markup.Named(root, "TextBlockHint"));
		}

		[Fact]
		public void ColumnDependantRowsFillTheTableCellsOtherRowsNestATable()
		{
			// The first row spans two columns, so a row with columnsDependant FALSE becomes one
			// cell over both columns. That cell holds a nested table with the row's own
			// columnsStyle.
			XElement table = Markup.Parse(Render("<section><row><label colSpan=\"2\"/><label hAlign=\"Right\"/></row><row columnsDependant=\"FALSE\" columnsStyle=\"40%;60%\"><label/><label/></row></section>")).Element("table");
			XElement[] rows = table.Elements("row").ToArray();

			XElement[] cells = rows[0].Elements("cell").ToArray();
			Assert.Equal("2", (string)cells[0].Attribute("colSpan"));
			Assert.Equal("Right", (string)cells[1].Attribute("hAlign"));

			XElement outerCell = rows[1].Elements("cell").Single();
			Assert.Equal("2", (string)outerCell.Attribute("colSpan"));
			XElement nested = outerCell.Element("table");
			// The nested table takes the next table number after TableMain1.
			Assert.Equal("TableMain2", (string)nested.Attribute("controlName"));
			Assert.Equal("40%;60%", (string)nested.Attribute("columnsStyle"));
			Assert.All(nested.Element("row").Elements("cell"), cell => Assert.Null(cell.Attribute("colSpan")));
		}

		[Fact]
		public void ColumnsAndRectanglesNestAsDeepAsTheXml()
		{
			XElement root = Markup.Parse(Render("<section><columns><column width=\"30%\"><rectangle description=\"Box\"><label/></rectangle></column><column><label/></column></columns></section>"));

			// Nested names append each level: Main, then Col1, then Rec1, then the counter. The
			// column with no width renders as 50%.
			Assert.Equal("30%;50%", (string)Markup.Named(root, "TableMain2").Attribute("columnsStyle"));
			XElement group = Markup.Named(root, "TableMainCol11").Descendants("group").Single();
			Assert.Equal("Box", (string)group.Attribute("caption"));
			Assert.NotNull(Markup.Named(group, "LabelTextMainCol1Rec11"));
			Assert.NotNull(Markup.Named(root, "LabelTextMainCol21"));
		}

		[Fact]
		public void ControlsFollowFiltersGridViewAndActions()
		{
			string section = "<section><attribute name=\"Id\" description=\"Id\"/><row><variableReference name=\"Today\" description=\"Date\"/></row><actionReference name=\"Save\"/><action name=\"Back\" caption=\"Back\" class=\"Button\"/><sectionReference name=\"Stats\"/></section>";

			// In grid filters, an attribute renders as the variable &Id with a left label. In a
			// grid view, it renders as read-only data with no label.
			Assert.Contains("<data variable=\"&amp;Id\" caption=\"Id\" labelPosition=\"Left\"/>", Render(section, inGrid: true, inFilters: true));
			Assert.Contains("<data attribute=\"Id\" caption=\"Id\" labelPosition=\"None\" readonly=\"True\"/>", Render(section, inGrid: true, inView: true));
			string rendered = Render(section);
			Assert.Contains("<data variable=\"&amp;Today\" caption=\"Date\" labelPosition=\"Left\"/>", rendered);
			// An actionReference takes its caption and class from the grid's action list. An
			// inline action uses its own attributes.
			Assert.Contains("<action controlName=\"ButtonSave\" actionElement=\"Save\" caption=\"Save it\" class=\"Button\"/>", rendered);
			Assert.Contains("<action controlName=\"ButtonBack\" actionElement=\"Back\" caption=\"Back\" class=\"Button\"/>", rendered);
			Assert.Contains("<oneContent controlName=\"SectionMain1\" content=\"Section: Stats\" />", rendered);
		}
	}
}
