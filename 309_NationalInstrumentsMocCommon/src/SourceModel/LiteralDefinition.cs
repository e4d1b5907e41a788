using NationalInstruments.SourceModel;


namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	///  Model for Literal Definition within SourceModel
	/// </summary>
	public class LiteralDefinition : Definition
	{
	}
}
