using System;
using System.ComponentModel;
using System.Drawing.Design;
using NationalInstruments.Net;
using Xunit;

namespace NationalInstruments.Net.Tests
{
    /// <summary>
    /// Each DataSocket component checks its license before it touches the native DataSocket; no license is found, so
    /// each job stops at that check (a binding makes its DataSocket through the public, checking constructor). Data
    /// checks none, and stops at the missing native DataSocket.
    /// </summary>
    public class DataSocketLicenseTests
    {
        [Fact]
        public void ADataSocketIsRefusedWithoutALicense()
        {
            LicenseException e = Assert.Throws<LicenseException>(() => new DataSocket());
            Assert.Equal(typeof(DataSocket), e.LicensedType);
            Assert.Contains("DataSocket", e.Message);
        }

        [Fact]
        public void ADataSocketSourceAndABindingAreRefusedWithoutALicense()
        {
            Assert.Throws<LicenseException>(() => new DataSocketSource());
            Assert.Throws<LicenseException>(() => new DataSocketBinding());
        }

        [Fact]
        public void ADataSocketServerIsRefusedBeforeItStarts()
        {
            Assert.Throws<LicenseException>(() => new DataSocketServer(true));
        }

        [Fact]
        public void DataNeedsTheNativeDataSocket()
        {
            // It checks no license itself; without the native components (no COM at all under Mono) it is not made.
            Exception e = Record.Exception(() => new DataSocketData());
            Assert.True(e is DataSocketException || e is DllNotFoundException, e?.ToString());
        }

        [Fact]
        public void AQuietLicenseCheckAnswersNotLicensed()
        {
            Assert.False(LicenseManager.IsValid(typeof(DataSocketSource)));
        }

        [Fact]
        public void TheUrlEditorOpensNoSelectionDialogWithoutALicense()
        {
            var editor = (UITypeEditor)TypeDescriptor.GetProperties(typeof(DataSocketBinding))["Url"].GetEditor(typeof(UITypeEditor));
            Assert.Equal(UITypeEditorEditStyle.None, editor.GetEditStyle(null));
            Assert.Throws<LicenseException>(() => editor.EditValue(null, null, "dstp://localhost/wave"));
        }
    }
}
