namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A shared node in the path cache.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	internal class PathNode
	{
	}
}
