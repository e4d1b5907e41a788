/*
 * Checks how TemplateDataAttribute compares and what counts as its default. Two marks are equal
 * only when both the template id and the MXB file name match, ignoring case.
 */
using Xunit;

namespace NationalInstruments.DAQmx.ComponentModel.Tests
{
    /// <summary>The template mark that the designer reads off a component class.</summary>
    public class TemplateDataTests
    {
        [Fact]
        public void TemplatesMatchOnIdAndFile_IgnoringCase_AndOnlyTheEmptyOneIsTheDefault()
        {
            var template = new TemplateDataAttribute("FiniteInput") { MxbFile = "Task.mxb" };

            Assert.True(template.Equals(new TemplateDataAttribute("FINITEINPUT") { MxbFile = "task.MXB" }));
            Assert.False(template.Equals(new TemplateDataAttribute("FiniteInput") { MxbFile = "Other.mxb" }));
            Assert.False(template.Equals(new TemplateDataAttribute("ContinuousInput") { MxbFile = "Task.mxb" }));
            Assert.False(template.IsDefaultAttribute());
            // Only a mark built with an empty id reports itself as the default.
            Assert.True(new TemplateDataAttribute("").IsDefaultAttribute());
        }
    }
}
