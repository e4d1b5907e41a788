using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// If a feedback node has its <see cref="FeedbackNode.InitializationStyle"/> set to <see cref="InitializationStyle.ClusterOrDefault"/>,
    /// then wire a default value constant to the feedback node's initial value terminal.
    /// </summary>
    internal class WireFeedbackNodeInitializer : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var feedbackNodesUsingDefaultInitialValue = dfirRoot.BlockDiagram.GetAllNodes().OfType<FeedbackInputNode>().Where(
                n => n.InitializationStyle == InitializationStyle.ClusterOrDefault && !n.OutputNode.InitialValueInTerminal.IsConnected).ToArray();

            foreach (var feedbackNode in feedbackNodesUsingDefaultInitialValue)
            {
                var dataType = feedbackNode.OutputNode.InitialValueInTerminal.DataType;
                var constant = Constant.Create(feedbackNode.ParentDiagram, dataType.CreateDefaultValue(), dataType);
                constant.SetSourceModelIdsForNodeAndTerminals(feedbackNode);
                WiringHelpers.WireTogether(feedbackNode.OutputNode.InitialValueInTerminal, constant.OutputTerminal, feedbackNode.SourceModelIds);
            }
        }
    }
}
