namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasIncludeHighPropertyUsage']/*"/>
    public interface IHasIncludeHighProperty
    {
        /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasIncludeHighPropertyUsage']/*"/>
        bool IncludeHigh {get; set;}
    } 
}
