using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's in-place element array index/replace nodes: checking the model of one half whose other half is missing.
    /// </summary>
    public class Issue107Share3Tests
    {
        [Fact]
        public void AWriteNodeWithoutItsReadNodeReportsTheMissingNode()
        {
            var writeNode = ArrayIndexReplaceWritePoser.Create(ElementCreateInfo.ForNew);
            var context = new ValidationContext(ValidationState.Consistent);

            writeNode.CheckModel(context);

            Assert.Contains("no matching write poser", context.Failures);
        }

        [Fact]
        public void AReadNodeWithoutItsWriteNodeReportsTheMissingNode()
        {
            var readNode = ArrayIndexReplaceReadPoser.Create(ElementCreateInfo.ForNew);
            var context = new ValidationContext(ValidationState.FullVerify);

            readNode.CheckModel(context);

            Assert.Contains("no matching write poser", context.Failures);
        }
    }
}
