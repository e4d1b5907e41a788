namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Enum[@name='TunnelIndexingModeUsage']/*"/>
    public enum TunnelIndexingMode
    {
		/// <include file="DocExamples.xml" path="DocExample/Enum[@name='TunnelIndexingModeUsage']/*"/>
		NonIndexing,

		/// <include file="DocExamples.xml" path="DocExample/Enum[@name='TunnelIndexingModeUsage']/*"/>
		Indexing,
    } 
}
