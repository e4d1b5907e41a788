/*
 * Metadata view exposing a read-only string UniqueID; it matches ISimpleDataTypeMetaData's member
 * but is a separate interface, so neither stands in for the other.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "MetaData", Justification = "TODO")]
    public interface ISimpleControlTypeMetaData
    {
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        string UniqueID { get; }
    }
}
