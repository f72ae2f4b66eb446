using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public enum TemplateElementType { SDKModel, Filters, StatesData, TopFixedData, GridData, BottomFixedData, CodeBehind }

	public class TemplateHelperFormResult
	{
		public TemplateElementType ElementType;
		public string FormPrevious;
	}

	/// <summary>
	/// A smart-device panel template, read from "{templateName}.xml" in the program's folder: a
	/// template element of layouts whose markup holds templateElement placeholders. A layout's
	/// markup is handed out piece by piece, one placeholder at a time.
	/// </summary>
	public class TemplateHelper
	{
		private const string PlaceholderMark = "templateElement";
		private XmlDocument m_Template = new XmlDocument();
		private List<XmlElement> m_Elements;
		private string[] m_Pieces;
		private int m_Current;

		public TemplateHelper(string templateName)
		{
			m_Template.PreserveWhitespace = true;
			m_Template.Load(Path.Combine(AppContext.BaseDirectory, templateName + ".xml"));
		}

		/// <summary>
		/// Takes the template layout of the layout node's platform, else the first one, and cuts its
		/// markup at each placeholder.
		/// </summary>
		public void OpenSDLayoutForm(XmlNode layoutNode)
		{
			string platform = Global.AttributeValue(layoutNode, "platform");
			XmlNode layout = null;
			foreach (XmlNode candidate in m_Template.SelectNodes("template/layout"))
			{
				if (Global.AttributeValue(candidate, "platform") == platform)
				{
					layout = candidate;
					break;
				}
			}
			if (layout == null)
				layout = m_Template.SelectSingleNode("template/layout");
			layout = layout.CloneNode(true);

			m_Elements = layout.SelectNodes(".//templateElement").Cast<XmlElement>().ToList();
			foreach (XmlElement element in m_Elements)
				element.ParentNode.ReplaceChild(m_Template.CreateComment(PlaceholderMark), element);
			m_Pieces = layout.InnerXml.Split(new string[] { "<!--" + PlaceholderMark + "-->" }, StringSplitOptions.None);
			m_Current = -1;
		}

		/// <summary>
		/// The next placeholder with the markup before it; after the last one, SDKModel with the
		/// markup that is left.
		/// </summary>
		public TemplateHelperFormResult NextFormElement()
		{
			m_Current++;
			TemplateHelperFormResult result = new TemplateHelperFormResult();
			result.FormPrevious = m_Pieces[m_Current];
			result.ElementType = m_Current < m_Elements.Count
				? (TemplateElementType)Enum.Parse(typeof(TemplateElementType), m_Elements[m_Current].GetAttribute("type"))
				: TemplateElementType.SDKModel;
			return result;
		}

		public string AttributeValue(string name)
		{
			return Global.AttributeValue(m_Elements[m_Current], name);
		}
	}
}
