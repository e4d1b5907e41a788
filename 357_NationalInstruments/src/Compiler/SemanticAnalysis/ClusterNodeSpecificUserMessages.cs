using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// User messages for cluster nodes.
    /// </summary>
    public static class ClusterNodeSpecificUserMessages
    {
        /// <summary>
        /// User message for a cluster element that has a duplicate name.
        /// </summary>
        public static DfirMessage ElementsHaveDuplicateNames(string duplicateName)
        {
            // A new message is built on each call, unlike the shared static messages below,
            // because each one carries its own duplicate name attribute.
            DfirMessage message = new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.ClusterElementsHaveDuplicateNames);
            // The attribute value is attached as given, so the caller decides how the duplicate
            // name appears in the message.
            message.AddAttribute("Duplicate Name", duplicateName);
            return message;
        }

        /// <summary>
        /// User message for the case where an element in a cluster has an invalid type.
        /// </summary>
        public static readonly DfirMessage InvalidType =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.TypeCannotGoIntoCluster);

        /// <summary>
        /// User message for when a cluster constant is empty.
        /// </summary>
        public static readonly DfirMessage EmptyClusterConstant =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.EmptyClusterType);

        /// <summary>
        /// User message for when a cluster control is empty.
        /// </summary>
        public static readonly DfirMessage EmptyClusterControl =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.EmptyClusterControlType);

        /// <summary>
        /// User message for when a cluster element has an empty name.
        /// </summary>
        public static readonly DfirMessage ElementHasEmptyName =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.ClusterElementHasEmptyName);
    }
}
