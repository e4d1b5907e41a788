namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasCompareAggregatesPropertyUsage']/*"/>
    public interface IHasCompareAggregatesProperty
    {
        /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasCompareAggregatesPropertyUsage']/*"/>
        bool CompareAggregates {get; set;}
    } 
}
