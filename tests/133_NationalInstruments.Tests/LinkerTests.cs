using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // The link references' own reading of the names they are given.
    public class LinkerTests
    {
        // A class API usage whose last name holds only its kind character: the kind is read, no part name follows.
        [Fact]
        public void AClassAPINameOfTheKindAloneGivesNoPartName()
        {
            var linkref = new VIToUDClassAPILinkRef { QualifiedName = new QualifiedName("Owner", ((char)ClassAPIUsageKind.Exists).ToString()) };

            linkref.ParseLastNameIntoAPIUsage();

            Assert.Equal(ClassAPIUsageKind.Exists, linkref.Usage.UsageKind);
            Assert.Null(linkref.Usage.APIPartName);
            Assert.Equal(new QualifiedName("Owner"), linkref.QualifiedName);
        }
    }
}
