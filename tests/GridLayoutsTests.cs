using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
	public class GridLayoutsTests
	{
		/// <summary>
		/// The example's rendering of an instance, wrapped in a root element.
		/// </summary>
		static XElement Render(XmlDocument instance)
		{
			StringWriter writer = new StringWriter();
			Example.Program.RenderInstance(instance, writer);
			return Markup.Parse(writer.ToString());
		}

		static XElement[] SampleLayouts()
		{
			XmlDocument instance = new XmlDocument();
			instance.Load(Path.Combine(AppContext.BaseDirectory, "Customer.xml"));
			// Customer.xml is read from the test output directory, and all the tests below share
			// its two layouts.
			return Render(instance).Elements("layout").ToArray();
		}

		[Fact]
		public void ExampleRendersTheSampleSmartDeviceLayouts()
		{
			XElement[] layouts = SampleLayouts();

			Assert.Equal(2, layouts.Length);
			Assert.All(layouts, layout => Assert.Equal("Any", (string)layout.Attribute("platform")));
			Assert.All(layouts, layout => Assert.Equal("actionBar", layout.Elements().Last().Name.LocalName));
		}

		[Fact]
		public void EachPlaceholderMarkupComesBeforeItsSection()
		{
			XElement[] cells = Markup.Named(SampleLayouts()[0], "MainTable").Elements("row").Select(row => row.Element("cell")).ToArray();

			// MainTable has one row per placeholder, in this order: filters, section header, top
			// fixed data, grid, bottom fixed data.
			Assert.Equal(new[] { "TableFilters1", "TableFixedDataSectionHeader1", "TableTopFixedData1", "GridTable", "TableBottomFixedData1" },
				cells.Select(cell => (string)cell.Elements().Single().Attribute("controlName")));
		}

		[Fact]
		public void FixedDataSectionOfThePlaceholderTypeOthersMissingOrEmptyWriteNothing()
		{
			XmlDocument instance = new XmlDocument();
			instance.LoadXml("<grid name=\"G\"><layouts><layout platform=\"Any\" customRender=\"&lt;none&gt;\"><fixedData>"
				+ "<fixedDataSection type=\"UserDefined\" name=\"Header\"><label name=\"Other\"/></fixedDataSection>"
				+ "<fixedDataSection type=\"Header\"><attribute name=\"Id\"/></fixedDataSection><topFixedData/></fixedData>"
				+ "<attributes><row/></attributes></layout></layouts></grid>");
			XElement layout = Render(instance).Element("layout");

			// Only the fixedDataSection whose type matches renders. The UserDefined one is skipped
			// even though its name is Header.
			Assert.Equal("False", (string)Markup.Named(layout, "TableFixedDataSectionHeader1").Descendants("data").Single().Attribute("readonly"));
			Assert.Null(Markup.Named(layout, "TextBlockOther"));
			// Placeholders that are missing, or present but empty like topFixedData, produce no
			// table.
			Assert.Null(Markup.Named(layout, "TableFilters1"));
			Assert.Null(Markup.Named(layout, "TableTopFixedData1"));
			Assert.Null(Markup.Named(layout, "TableBottomFixedData1"));
		}

		[Fact]
		public void GridTakesItsAttributesCustomRenderAndHeight()
		{
			XElement[] layouts = SampleLayouts();

			XElement grid = layouts[0].Descendants("grid").Single();
			Assert.Equal("CustomerGrid", (string)grid.Attribute("class"));
			Assert.Equal("10", (string)grid.Attribute("rows"));
			Assert.Equal("Update", (string)grid.Attribute("defaultAction"));
			Assert.Equal("True", (string)grid.Attribute("showSelector"));
			// The first layout sets no ControlType. The second renders as SDMap and passes its
			// custom properties through.
			Assert.Null(grid.Attribute("ControlType"));
			Assert.Null(grid.Element("table").Attribute("height"));

			grid = layouts[1].Descendants("grid").Single();
			Assert.Null(grid.Attribute("class"));
			Assert.Null(grid.Attribute("defaultAction"));
			Assert.Equal("SDMap", (string)grid.Attribute("ControlType"));
			Assert.Equal("Zoom=5;Type=Road", (string)grid.Attribute("PATTERN_ELEMENT_CUSTOM_PROPERTIES"));
			Assert.Equal("200dip", (string)grid.Element("table").Attribute("height"));
			Assert.Equal("True", (string)Markup.Named(layouts[1], "TableTopFixedData1").Descendants("data").Single().Attribute("readonly"));
		}

		[Fact]
		public void TitlesWrapTheGridWithACellPerAttribute()
		{
			XElement[] layouts = SampleLayouts();

			XElement[] titleCells = Markup.Named(layouts[0], "GridTitleTable").Element("row").Elements("cell").ToArray();
			Assert.Equal(2, titleCells.Length);
			Assert.Equal("TitleCustomerName", (string)titleCells[0].Element("textblock").Attribute("controlName"));
			// An attribute with no title still gets an empty title cell.
			Assert.Empty(titleCells[1].Elements());
			Assert.Null(Markup.Named(layouts[1], "GridTable"));
		}

		[Fact]
		public void ActionBarHoldsTheMarkedActionsOrIsEmpty()
		{
			XElement[] layouts = SampleLayouts();

			Assert.Equal(new[] { "ButtonInsert" }, layouts[0].Element("actionBar").Elements("action").Select(action => (string)action.Attribute("controlName")));
			// A layout with no inActionBar actions still writes an empty actionBar.
			Assert.True(layouts[1].Element("actionBar").IsEmpty);
		}
	}
}
