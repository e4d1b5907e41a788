namespace NationalInstruments.LabVIEW.DFIR
{
    /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasConvert40PropertyUsage']/*"/>
    public interface IHasConvert40Property
    {
        /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasConvert40PropertyUsage']/*"/>
        bool Convert40 {get; set;}
    } 
}
