/*
 * Declares a source that turns a set of package references into conversion messages, returned as a
 * sequence that may be empty.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.Conversion.Classic.Runner
{
    public interface IConversionPackageMessageProvider
    {
        IEnumerable<ConversionMessage> GetMessagesForPackageReferences(IEnumerable<AbstractedPackageReference> packageReferences);
    }
}
