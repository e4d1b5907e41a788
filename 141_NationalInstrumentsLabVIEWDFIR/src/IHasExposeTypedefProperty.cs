using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasExposeTypedefPropertyUsage']/*"/>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typedef", Justification = "TODO")]
    public interface IHasExposeTypedefProperty
    {
		/// <include file="DocExamples.xml" path="DocExample/Interface[@name='IHasExposeTypedefPropertyUsage']/*"/>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typedef", Justification = "TODO")]
        bool ExposeTypedef { get; set; }
    } 
}
