namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasMatchSingleCharacterPropertyUsage']/*"/>
    public interface IHasMatchSingleCharacterProperty
    {
        /// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasMatchSingleCharacterPropertyUsage']/*"/>
        bool MatchSingleCharacter {get; set;}
    } 
}
