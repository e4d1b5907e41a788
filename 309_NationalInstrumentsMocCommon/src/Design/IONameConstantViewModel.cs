using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using TransactedTextBox = NationalInstruments.Design.TransactedTextBox;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for I/O name constants (written new: in no part; CommonViewModelProvider and
    /// CommonDiagramFacadeViewModelProvider create it for "IONameConstant" literals). Shows the resource name,
    /// under its type and namespace when the constant's ShowType and ShowNamespace are set, one per line, as the
    /// variant constant shows its type and data; the two switches are offered in the configuration pane and the
    /// context menu (LiteralCommands.ShowTypeCommand / ShowNamespaceCommand).
    /// </summary>
    public class IONameConstantViewModel : LiteralViewModel
    {
        private TransactedTextBox _textBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="IONameConstantViewModel"/> class.
        /// </summary>
        /// <param name="literal">The I/O name constant.</param>
        public IONameConstantViewModel(ILiteralModel literal)
            : base(literal)
        {
        }

        private IONameConstant NameConstant => Model as IONameConstant;

        /// <summary>Gets the constant's instance data (as 362's IO name control view model gives its control's).</summary>
        public InstanceDataDictionary InstanceData => NameConstant?.InstanceData;

        /// <summary>Gets the name control provider of the constant (as 362's IO name control view model finds it).</summary>
        public INameControlProvider Provider => NameConstant?.FindINameControlProvider();

        /// <summary>Gets the name of the selected resource: the constant's text.</summary>
        public string SelectedResource => NameConstant?.Text;

        /// <summary>
        /// Gets the text shown: the type (ShowType), the namespace (ShowNamespace) and the resource name, one per line.
        /// </summary>
        public string Text
        {
            get
            {
                var constant = NameConstant;
                var lines = new List<string>();
                if (constant != null && constant.ShowType && !string.IsNullOrEmpty(constant.UdrClass))
                {
                    lines.Add(constant.UdrClass);
                }
                if (constant != null && constant.ShowNamespace && !string.IsNullOrEmpty(constant.UdrNamespace))
                {
                    lines.Add(constant.UdrNamespace);
                }
                lines.Add(Literal.Data?.ToString() ?? string.Empty);
                return string.Join("\n", lines);
            }
        }

        /// <summary>
        /// Gets the read-only text box that shows <see cref="Text"/>.
        /// </summary>
        public override object Content
        {
            get
            {
                if (_textBox == null)
                {
                    _textBox = new TransactedTextBox
                    {
                        IsReadOnly = true,
                        Margin = LiteralLayoutData.NumericTextContentMargin,
                        TextBrush = PlatformBrushes.Text
                    };
                    _textBox.SetBinding(TextBox.TextProperty, new Binding(nameof(Text)));
                }
                return _textBox;
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == IONameConstant.ShowTypeName || propertyName == IONameConstant.ShowNamespaceName
                || propertyName == nameof(Literal.Data) || propertyName == nameof(Literal.DataType))
            {
                NotifyPropertyChanged(nameof(Text));
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(LiteralCommands.ShowTypeCommand);
                    context.Add(LiteralCommands.ShowNamespaceCommand);
                }
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            args.Add(LiteralCommands.ShowTypeCommand);
            args.Add(LiteralCommands.ShowNamespaceCommand);
            base.OnCreateContextMenu(args);
        }
    }
}
