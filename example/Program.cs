using System;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.TemplateEngine;
using PuntoExe.Patterns.PXWorkWith;

namespace Example
{
	/// <summary>
	/// Does the host IDE's part: loads an instance file and renders each of its grids' smart-device
	/// layouts through SDGridLayouts to standard output.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- <instance.xml>");
				return 1;
			}
			XmlDocument instanceDocument = new XmlDocument();
			instanceDocument.Load(args[0]);
			RenderInstance(instanceDocument, Console.Out);
			return 0;
		}

		public static void RenderInstance(XmlDocument instanceDocument, TextWriter writer)
		{
			PatternInstance instance = new PatternInstance(new KBModel());
			bool newLinePending = false;
			foreach (XmlNode gridNode in instanceDocument.SelectNodes("//grid"))
			{
				SDGridLayouts gridLayouts = new SDGridLayouts();
				gridLayouts.SetProperty("gridElement", new UGridElement(instance));
				gridLayouts.SetProperty("gridNode", gridNode);
				gridLayouts.Render(writer, ref newLinePending);
			}
		}
	}
}
