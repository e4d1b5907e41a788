/*
 * Turns error-reporter calls into DFIR messages. The four public overloads differ only in severity
 * and in whether an attribute name and value are passed, and all of them go through
 * SetMessageCore. That method creates a frame on the root's block diagram, tags it with the
 * content name built from the reported item's identifier, and attaches a message in the
 * "SystemDiagramSourceModelSemanticAnalysis" category. The same category string is the one
 * ErrorDetectorRunner marks as changed before any detector reports.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Compiler
{
	internal sealed class DfirGenerationErrorReporter : IErrorReporter
	{
		private DfirRoot Root { get; }

		public DfirGenerationErrorReporter(DfirRoot root)
		{
			Root = root;
		}

		public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
		{
			SetMessageCore(MessageSeverity.Error, systemModelContent, messageDescriptor);
		}

		public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
		{
			SetMessageCore(MessageSeverity.Warning, systemModelContent, messageDescriptor);
		}

		public void SetErrorOnResource(
			ISystemModelContent systemModelContent,
			MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
		{
			SetMessageCore(MessageSeverity.Error, systemModelContent, messageDescriptor, attributeName, attributeValue);
		}

		public void SetWarningOnResource(
			ISystemModelContent systemModelContent,
			MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
		{
			SetMessageCore(MessageSeverity.Warning, systemModelContent, messageDescriptor, attributeName, attributeValue);
		}

		private void SetMessageCore(MessageSeverity severity, ISystemModelContent systemModelContent, MessageDescriptor descriptor, string attributeName = null, object attributeValue = null)
		{
			// Each message gets its own frame from Frame.Create, so two reports on one item
			// produce two frames.
			var frame = Frame.Create(Root.BlockDiagram);
			// The id joins the root's qualified name with the item's identifier, which is how the
			// message is tied back to that source model item.
			frame.SetSourceModelIds(Root.Name.CreateExtendedQualifiedName().CreateContentName(systemModelContent.Identifier));
			// A null attribute name selects the constructor without attributes, and any attribute
			// value passed is then not used.
			var dfirMessage = (attributeName == null)
				? new DfirMessage(severity, "SystemDiagramSourceModelSemanticAnalysis", descriptor)
				: new DfirMessage(severity, "SystemDiagramSourceModelSemanticAnalysis", descriptor, attributeName, attributeValue);

			DfirMessageHelper.SetDfirMessage(frame, dfirMessage);
		}
	}
}
