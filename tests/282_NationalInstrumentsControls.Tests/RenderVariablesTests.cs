using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// The hardware renderer's per-draw shader variables: a plot drawn with a phosphor effect is drawn again from a copy
    /// of its pixel variables, with the phosphor colours in place of the data colours, on every draw.
    /// </summary>
    public class RenderVariablesTests
    {
        [Fact]
        public void ThePhosphorCopyOfALaterDrawHoldsAllItsPixelVariables()
        {
            // One colour slot and, after it, a dashed line's inverse pattern length, as a line draw sets them.
            var variables = new ShaderGroupVariables().SetColorCount(1);
            variables.PixelVariables.Add(0.25f);
            Assert.Equal(variables.PixelVariables.Count, variables.GetPhosphorClone().PixelVariables.Count);

            // The next draw reuses the variables after a reset.
            variables.Reset();
            variables.SetColorCount(1).PixelVariables.Add(0.25f);
            Assert.Equal(variables.PixelVariables.Count, variables.GetPhosphorClone().PixelVariables.Count);
        }
    }
}
