using System;
using System.IO;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	/// <summary>
	/// The pattern's settings, read once from WorkWithSettings.xml in the program's folder: the grid
	/// settings, the theme classes of each platform and the user controls.
	/// </summary>
	public class GlobalWorkWithConfig
	{
		public static readonly GlobalWorkWithConfig Config = new GlobalWorkWithConfig();

		private XmlDocument m_Settings = new XmlDocument();

		private GlobalWorkWithConfig()
		{
			m_Settings.Load(Path.Combine(AppContext.BaseDirectory, "WorkWithSettings.xml"));
		}

		public string Grid(string name)
		{
			return Global.AttributeValue(m_Settings.SelectSingleNode("settings/grid"), name);
		}

		public string Theme(string name, Global.Platform platform)
		{
			return Global.AttributeValue(m_Settings.SelectSingleNode("settings/theme[@platform='" + platform + "']"), name);
		}

		/// <summary>
		/// The name of the user control listed with this description, "" when none is.
		/// </summary>
		public string UserControlName(string description)
		{
			foreach (XmlNode userControl in m_Settings.SelectNodes("settings/userControl"))
			{
				if (Global.NodeDescription(userControl) == description)
					return Global.NodeName(userControl);
			}
			return "";
		}
	}
}
