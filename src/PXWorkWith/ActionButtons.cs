using System;
using System.Collections.Generic;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	/// <summary>
	/// A list of a grid's action nodes.
	/// </summary>
	public class ActionButtons : List<XmlNode>
	{
		/// <summary>
		/// Each action's markup on a line of its own.
		/// </summary>
		public string ToMenuOptions()
		{
			List<string> lines = new List<string>();
			foreach (XmlNode action in this)
				lines.Add("\t\t" + GlobalWW.FormActionToForm(action, this));
			return String.Join("\r\n", lines);
		}
	}

	public class GlobalWW
	{
		/// <summary>
		/// An action's markup; an actionReference takes the action of its name from the buttons.
		/// </summary>
		public static string FormActionToForm(XmlNode node, ActionButtons buttons)
		{
			XmlNode action = node;
			if (node.Name == "actionReference" && buttons != null)
			{
				XmlNode referenced = buttons.Find(button => Global.NodeName(button) == Global.NodeName(node));
				if (referenced != null)
					action = referenced;
			}
			string name = Global.NodeName(action);
			return "<action controlName=\"Button" + name + "\" actionElement=\"" + name + "\" caption=\"" + Global.Escape(Global.AttributeValue(action, "caption")) + "\" class=\"" + Global.AttributeValue(action, "class") + "\"/>";
		}
	}
}
