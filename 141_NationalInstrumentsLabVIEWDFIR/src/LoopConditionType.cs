namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Enum[@name='LoopConditionTypeUsage']/*"/>
    public enum LoopConditionType
    {
		/// <include file="DocExamples.xml" path="DocExample/Enum[@name='LoopConditionTypeUsage']/*"/>
		StopIfTrue,
		/// <include file="DocExamples.xml" path="DocExample/Enum[@name='LoopConditionTypeUsage']/*"/>
		ContinueIfTrue,
    } 
}
