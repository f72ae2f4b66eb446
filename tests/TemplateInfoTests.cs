/*
 * Checks, for two template types, that instances of one type share language strings and
 * Description, while SetProperty values stay in each instance's own properties table until
 * CreateEmptyPropertiesTable resets it.
 */
using System.Xml;
using Artech.TemplateEngine;
using Xunit;

namespace Tests
{
	public class TemplateInfoTests
	{
		[Fact]
		public void HostReadsSharedInfoAndHandsPropertiesThroughTheInterfaces()
		{
			XmlNode node = new XmlDocument().CreateElement("grid");
			foreach (Template[] pair in new[] { new Template[] { new SDGridLayouts(), new SDGridLayouts() }, new Template[] { new SDWWFixedData(), new SDWWFixedData() } })
			{
				ITemplateInfoInterface first = (ITemplateInfoInterface)pair[0];
				ITemplateInfoInterface second = (ITemplateInfoInterface)pair[1];
				Assert.Equal("C#", first.LanguageString);
				Assert.Equal("GX", first.TargetLanguage);
				string description = first.Description;
				first.Description = "Changed";
				// Setting Description on one instance shows on its sibling, so the value is
				// shared.
				Assert.Equal("Changed", second.Description);
				// Restores the shared text so later checks see it unchanged.
				first.Description = description;

				ITemplateInterface template = (ITemplateInterface)pair[0];
				pair[0].SetProperty("mainNode", node);
				Assert.Same(node, template.PropertiesObject["mainNode"]);
				// The sibling lacks the key, so properties are per instance.
				Assert.Null(((ITemplateInterface)pair[1]).PropertiesObject["mainNode"]);
				template.CreateEmptyPropertiesTable();
				Assert.Null(template.PropertiesObject["mainNode"]);
				template.DisposeDomain();
			}
		}
	}
}
