/*
 * Tests building errors from runtime codes, and checks that a null error acts as no error when
 * unbundled, compared with ==, converted to bool and ordered with <.
 */
using Xunit;

namespace NationalInstruments.LabVIEW.CoreRuntime.Tests
{
    public class ErrorTests
    {
        [Fact]
        public void CreateErrorFromCode_NamesTheNodeAndVI_AndKeepsTheCode()
        {
            var error = Error.CreateErrorFromCode(RuntimeErrorCode.ArgumentError, "Add", "Main");

            Assert.True(error.Status);
            Assert.Equal(1, error.Code);
            // The source text joins the node name, the VI name and the message for the code.
            Assert.Equal("Add in Main: An input parameter is invalid.", error.Source);
            Assert.Equal((int)RuntimeErrorCode.FormatScanError, Error.CreateErrorFromCode(RuntimeErrorCode.FormatScanError, "Scan", "Main").Code);
            // The None code yields an error equal to a default one, that is, no error at all.
            Assert.Equal(new Error(), Error.CreateErrorFromCode(RuntimeErrorCode.None, "Add", "Main"));
        }

        [Fact]
        public void NullCountsAsNoError_InUnbundling_ComparingAndTesting()
        {
            bool status;
            int code;
            string source;
            Error.GetError(null, out status, out code, out source);
            Assert.False(status);
            Assert.Equal(0, code);
            Assert.Equal(string.Empty, source);

            Assert.True((Error)null == new Error());
            // Conversion to bool follows Status alone: a warning with a nonzero code still
            // converts to false.
            Assert.False(new Error(false, 5, "warning"));
            Assert.True(Error.SetError(true, 5, "failed"));
            Assert.True(new Error() < new Error(true, 1, "a"));
            // Null orders below a warning, just as a default error orders below a real error.
            Assert.True(null < new Error(false, 1, "warning"));
        }
    }
}
