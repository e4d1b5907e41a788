using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasLV7xStylePropertyUsage']/*"/>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "x", Justification = "TODO")]
    public interface IHasLV7xStyleProperty
    {
		/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasLV7xStylePropertyUsage']/*"/>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "x", Justification = "TODO")]
        bool LV7xStyle { get; set; }
    } 
}
