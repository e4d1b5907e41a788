using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Base class for push command content that applies to distribution documents
    /// whose distribution output type matches the given binding keywords.
    /// </summary>
    public abstract class DistributionOutputTypeContentProvider : PushCommandContent
    {
        /// <summary>
        /// Binding keywords required to activate push command content.
        /// </summary>
        public abstract IEnumerable<BindingKeyword> BindingKeywords { get; }

        /// <summary>
        /// Determines if PushCommandContent should be applied to a document's commands.
        /// </summary>
        /// <param name="document">The document context for commands.</param>
        /// <returns>True if PushCommandContent should be applied. Otherwise, false.</returns>
        protected virtual bool ShouldPushCommandContent(Document document)
        {
            // Non-distribution documents and outputs without type info get no pushed content.
            var outputType = (document as DistributionDocument)?.DistributionDefinition.DistributionOutput.OutputTypeInfo;
            if (outputType != null)
            {
                // This binds only when the provider keywords match the keywords of the output
                // type.
                return BindingKeyword.ShouldBind(BindingKeywords, null, outputType.BindingKeywords, null);
            }

            return false;
        }

        /// <summary>
        /// Helper for creating a ShellCommandInstance with the view model parameter set to be used when added to the CommandPresentationContext.
        /// </summary>
        protected static void AddViewModelCommandContent(Document document, ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory factory)
        {
            // Content is added only for distribution documents that have an output view model;
            // otherwise nothing is added.
            DistributionOutputViewModel dovm = (document as DistributionDocument)?.DistributionEditorViewModel.DistributionViewModel.DistributionOutputViewModel;
            if (dovm != null)
            {
                ShellCommandInstance shellCommandInstance = new ShellCommandInstance(command);
                // The view model becomes the parameter that the DistributionOutputCommand helpers
                // cast from Parameter.
                shellCommandInstance.SetParameter(dovm);
                context.Add(shellCommandInstance, factory);
            }
        }

    }
}
