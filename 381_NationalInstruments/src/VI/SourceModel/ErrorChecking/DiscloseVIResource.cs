namespace NationalInstruments.VI.SourceModel.ErrorChecking
{
	using System.ComponentModel.Design;

	using NationalInstruments;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SourceModel.Names;

	/// <summary>
	/// Envoy service to disclose a VI resources.
	/// </summary>
	#pragma warning disable EB1003 // 'IDiscloseUserResource' should not be explicitly implemented
	class DiscloseVIResource : DiscloseDocumentResource, IDiscloseUserResource
	#pragma warning restore EB1003
	{
	}
}
