using NationalInstruments.X3.Base.View;
using Xunit;

namespace NationalInstruments.X3.Base.Tests
{
    /// <summary>The print preview (PrintActivityHelper) without a context to capture the pages from.</summary>
    public sealed class PrintPreviewTests
    {
        [Fact]
        public void APreviewWithoutAContextOrAPageImageIsNull()
        {
            Assert.Null(PrintActivityHelper.Preview(null, null, "robot", new PrintOptions(), true, null, PrintLayout.Single, 100, 100, null, false));
        }
    }
}
