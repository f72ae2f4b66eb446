// Stand-in for the host IDE's knowledge-base model: the templates only pass it on.
namespace Artech.Architecture.Common.Objects
{
	public class KBModel
	{
	}
}
