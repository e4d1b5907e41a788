namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasRegularExpressionPropertyUsage']/*"/>
    public interface IHasRegularExpressionProperty
    {
        /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasRegularExpressionPropertyUsage']/*"/>
        bool RegularExpression {get; set;}
    } 
}
