using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System.Text;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// IContextHelpContentProvider implementation that displays special information in the 
    /// help UI when a node is under the cursor in the RTSE document edit window
    /// </summary>
    [Export(typeof(IContextHelpContentProvider))]
    internal sealed class ContextHelpDynamicContentProvider : IContextHelpContentProvider
    {
        private readonly TextBlock _textBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextHelpDynamicContentProvider"/> class.
        /// </summary>
        public ContextHelpDynamicContentProvider()
        {
            // The weight and static size are fixed at construction and never change afterwards.
            Weight = 0.1;
            IsContentSizeStatic = true;
            _textBlock = new TextBlock
            {
                Margin = new Thickness(15, 5, 5, 5)
            };
            ContentVisual = _textBlock;
        }

        /// <inheritdoc />
        public double Weight { get; private set; }

        /// <inheritdoc />
        public IEnumerable<string> EditorContexts
        {
            // This provider is used only for this editor context.
            get { yield return "NationalInstruments.SharedResourceCollections.Design.SharedResourceCollectionDocumentEditControl"; }
        }

        /// <inheritdoc />
        public PlatformVisual ContentVisual { get; private set; }

        /// <inheritdoc />
        public bool IsContentSizeStatic { get; private set; }

        /// <inheritdoc />
        public void PreviewChangeSourceVisual(object serviceProvider)
        {
        }

        /// <inheritdoc/>
        public Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition)
        {
            // The text is cleared first so that the previous hover's properties never carry over
            // when no service or properties are found.
            _textBlock.Text = string.Empty;
            var contextHelpDynamicContentService = serviceProvider.QueryService<IContextHelpDynamicContentService>().FirstOrDefault();
            if (contextHelpDynamicContentService != null &&
                contextHelpDynamicContentService.ResourceProperties != null)
            {
                var counter = 0;
                var stringBuilder = new StringBuilder();
                foreach (var resourceProperty in contextHelpDynamicContentService.ResourceProperties)
                {
                    // Lines are separated, not terminated, so the text has no trailing newline.
                    // For example, [(A, 1), (B, "")] gives "A : 1" and "B" on two lines.
                    if (counter != 0)
                    {
                        stringBuilder.AppendLine();
                    }

                    stringBuilder.Append(resourceProperty.Item1);
                    // Item2 must not be null, because ToString is called on it directly.
                    var propertyValue = resourceProperty.Item2.ToString();
                    if (!string.IsNullOrEmpty(propertyValue))
                    {
                        stringBuilder.Append(" : ");
                        stringBuilder.Append(propertyValue);
                    }

                    counter++;
                }

                _textBlock.Text = stringBuilder.ToString();
            }

            // The block collapses when there is nothing to show, which includes an empty property
            // list.
            _textBlock.Visibility = string.IsNullOrEmpty(_textBlock.Text) ? Visibility.Collapsed : Visibility.Visible;
            // We don't need to check if it's still in place after the task returned, as we are not async operation in the async method.
            return Task.FromResult<object>(null);
        }
    }
}
