/*
 * The native image library is not installed here: a call that reaches it raises
 * DllNotFoundException. A null argument is rejected first with an ArgumentNullException that names
 * the parameter, so argument checks run before any native call.
 */
using System;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Analysis;
using Xunit;

namespace NationalInstruments.Vision.Analysis.Tests
{
    /// <summary>The image operations where the native image library is not installed.</summary>
    public class NativeLibraryTests
    {
        [Fact]
        public void ReadingFileInformationWithoutTheLibraryReportsTheMissingLibrary()
        {
            // "part.png" does not need to exist, because the failure arises when the native
            // library is called.
            Assert.Throws<DllNotFoundException>(() => CommonAlgorithms.GetFileInformation("part.png"));
        }

        [Fact]
        public void ArgumentsAreCheckedBeforeTheLibraryIsAsked()
        {
            Assert.Equal("fileName", Assert.Throws<ArgumentNullException>(() => CommonAlgorithms.GetFileInformation(null)).ParamName);
            Assert.Equal("source", Assert.Throws<ArgumentNullException>(() => CommonAlgorithms.Copy(null, null)).ParamName);
        }
    }
}
