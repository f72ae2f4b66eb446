// Stand-in for the host IDE's template engine: the base class, the two interfaces and the empty
// namespaces that the templates in src/ use. Only the members the templates call are here.
using System;
using System.IO;

namespace Artech.Template { }

namespace Artech.Helper.Code { }

namespace Artech.TemplateEngine
{
	using Artech.Helper;

	public interface ITemplateInterface
	{
		PropertyTable PropertiesObject { get; set; }
		void CreateEmptyPropertiesTable();
		void RenderCode(TextWriter writer);
		void DisposeDomain();
	}

	public interface ITemplateInfoInterface
	{
		string DirectoryName { get; set; }
		string LanguageString { get; set; }
		string Description { get; set; }
		string TargetLanguage { get; set; }
	}

	[Serializable()]
	public abstract class Template
	{
		protected bool m_NewLinePending;
		public int IndentLevel { get; set; }
		protected TextWriter Response;

		public void SetProperty(string name, object value)
		{
			((ITemplateInterface)this).PropertiesObject[name] = value;
		}

		public void Render(TextWriter writer, ref bool newLinePending)
		{
			Response = writer;
			m_NewLinePending = newLinePending;
			((ITemplateInterface)this).RenderCode(writer);
			newLinePending = m_NewLinePending;
		}

		protected void Write(TextWriter writer, object value)
		{
			string text = Convert.ToString(value);
			if (text == null || text.Length == 0)
				return;
			writer.Write(text);
			m_NewLinePending = text.EndsWith("\n");
		}
	}
}
