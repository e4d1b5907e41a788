using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.Controls.Runtime.Tests
{
    /// <summary>
    /// The image decoration's SetImage checks the path on the caller's thread before loading anything: the
    /// "not a path" value and empty or relative paths give error 1430, invalid characters error 1.
    /// </summary>
    public class ImagePathTests
    {
        [Theory]
        [InlineData("<not a path>", 1430)]
        [InlineData("   ", 1430)]
        [InlineData("images/logo.png", 1430)]
        [InlineData("/images/lo\0go.png", 1)]
        public void SetImage_RejectsPathsThatNameNoImageFile(string path, int errorCode)
        {
            var error = Assert.Throws<NIErrorException>(() => new ImageProxy().SetImage(path));
            Assert.Equal(errorCode, error.ErrorCode);
        }
    }
}
