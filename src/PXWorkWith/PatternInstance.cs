using Artech.Architecture.Common.Objects;

namespace PuntoExe.Patterns.PXWorkWith
{
	/// <summary>
	/// One instance of the pattern, in the knowledge-base model it belongs to.
	/// </summary>
	public class PatternInstance
	{
		public PatternInstance(KBModel model)
		{
			Model = model;
		}

		public KBModel Model { get; }
	}

	/// <summary>
	/// A grid of the instance, as the host hands it to SDGridLayouts.
	/// </summary>
	public class UGridElement
	{
		public UGridElement(PatternInstance instance)
		{
			Instance = instance;
		}

		public PatternInstance Instance { get; }
	}
}
