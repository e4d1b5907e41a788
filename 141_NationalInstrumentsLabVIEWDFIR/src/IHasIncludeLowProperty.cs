namespace NationalInstruments.LabVIEW.DFIR
{
    /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasIncludeLowPropertyUsage']/*"/>
    public interface IHasIncludeLowProperty
    {
		/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasIncludeLowPropertyUsage']/*"/>
		bool IncludeLow { get; set; }
    } 
}
