namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
	public enum PrimitiveProc
    {
        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		UnaryMathAndLogic,

        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		NaryMathAndLogic,
        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		Comparison,
        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		String,
        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		Array,
        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		ClassAndReference,
        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		InputOutput,
        /// <include file="DocExamples.xml" path="DocExample/Enum[@name='PrimitiveProcUsage']/*"/>
		Miscellaneous
    } 
}
