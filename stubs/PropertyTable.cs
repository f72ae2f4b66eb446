// Stand-in for the host IDE's template engine: the property bag a template's properties read and
// SetProperty writes, and the spec of one declared property.
using System;
using System.Collections.Generic;

namespace Artech.Helper
{
	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
		}
	}

	public class PropertyTable
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

		public object this[string name]
		{
			get { return m_Values.TryGetValue(name, out object value) ? value : null; }
			set { m_Values[name] = value; }
		}
	}
}
