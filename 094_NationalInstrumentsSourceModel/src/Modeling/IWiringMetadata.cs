/*
 * Pairs an ExportType string with an integer ComponentOrder.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	public interface IWiringMetadata
	{
		string ExportType { get; }
		
		int ComponentOrder { get; }
	}
}
