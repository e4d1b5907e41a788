/*
 * Turns semantic-analysis findings about system-model content into DFIR messages on a DFIR root.
 * The four public overloads differ only in severity and in whether an attribute name and value
 * come along, and all of them go through SetMessageCore. Each call creates a frame on the root's
 * block diagram and stamps it with a source-model id built from the root's name and the content's
 * identifier. It then attaches one message in the fixed SystemDiagramSourceModelSemanticAnalysis
 * category.
 */
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    internal class DfirGenerationErrorReporter : IErrorReporter
    {
        /// <summary>
        /// The root is kept for the reporter's lifetime, and every reported message lands on a
        /// frame of this root's block diagram.
        /// </summary>
        public DfirGenerationErrorReporter(DfirRoot root)
        {
            Root = root;
        }

        private DfirRoot Root { get; }

        public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            SetMessageCore(MessageSeverity.Error, systemModelContent, messageDescriptor, null, null);
        }

        public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            SetMessageCore(MessageSeverity.Warning, systemModelContent, messageDescriptor, null, null);
        }

        public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName,
            object attributeValue)
        {
            SetMessageCore(MessageSeverity.Error, systemModelContent, messageDescriptor, attributeName, attributeValue);
        }

        public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName,
            object attributeValue)
        {
            SetMessageCore(MessageSeverity.Warning, systemModelContent, messageDescriptor, attributeName, attributeValue);
        }

        private void SetMessageCore(MessageSeverity severity, ISystemModelContent systemModelContent, MessageDescriptor descriptor,
            string attributeName, object attributeValue)
        {
            Frame milestoneFrame = Frame.Create(Root.BlockDiagram);
            milestoneFrame.SetSourceModelId(Root.Name.CreateContentName(systemModelContent.Identifier));

            // A null attribute name selects the constructor without attributes, so an attribute
            // value passed with a null name is not used. The category string must match the one
            // ErrorDetectorRunner clears.
            DfirMessage errorMessage = attributeName != null
                ? new DfirMessage(severity, "SystemDiagramSourceModelSemanticAnalysis", descriptor, attributeName, attributeValue)
                : new DfirMessage(severity, "SystemDiagramSourceModelSemanticAnalysis", descriptor);

            DfirMessageHelper.SetDfirMessage(milestoneFrame, errorMessage);
        }
    }
}
