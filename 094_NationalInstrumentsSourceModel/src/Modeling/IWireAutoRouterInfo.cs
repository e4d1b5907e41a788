/*
 * Exposes one read-only Name string and nothing else.
 */
namespace NationalInstruments.SourceModel.Modeling
{
	public interface IWireAutoRouterInfo
	{
		string Name { get; }
	}
}
