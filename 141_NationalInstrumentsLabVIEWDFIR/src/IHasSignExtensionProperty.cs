namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasSignExtensionPropertyUsage']/*"/>
    public interface IHasSignExtensionProperty
    {
        /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasSignExtensionPropertyUsage']/*"/>
        int SignExtension {get; set;}
    } 
}
