using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Provides a view of a decorator of a Matlab Parameter for use within a Matlab node's configuration pane. This view of the Matlab Parameter simply exposes
    /// configuration of the associated Matlab Parameter, as it is defined within an existing Matlab Node's definition.
    /// </summary>
    public class MatlabParameterViewModel : SharedLibraryParameterViewModel, IDataTypeGalleryEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatlabParameterViewModel"/> class.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public MatlabParameterViewModel(MatlabParameter parameter)
            : base(parameter)
        {
        } 

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "This check is handled in the base implementation")]
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // create headers (some of those commands are defined in base!)
            using (context.AddConfigurationPaneHeaderContent())
            { 
                // The icon and type-name commands are defined in the base class; only the name
                // command is given this parameter's name.
                context.AddConfigurationHeaderContent(SharedLibraryParameterIconCommand, ParameterNameCommand.SetParameter(Name), SharedLibraryParameterTypeNameCommand);

            }

            // the content:
            using (context.AddConfigurationPaneContent()) // no tab per parameter, so we create the content directly.
            {
                using (context.AddGroup(ExternalLibraryCommands.DataTypeGroupCommand))
                {
                    context.AddTypePicker(MatlabParameterCommands.ChooseDataTypeCommand);
                    context.Add(MatlabParameterCommands.ChooseShapeCommand);
                    // Dimension is edited as an unsigned 32-bit number, so negative values cannot
                    // be entered.
                    context.Add(MatlabParameterCommands.ChooseDimensionCommand, new NumericTextBoxFactory(new ValriTorFactory().UInt32));
                    context.Add(MatlabParameterCommands.ChooseOrientationCommand);
                }

                using (context.AddGroup(MatlabParameterCommands.InputOutputGroupCommand))
                {
                    // The three radio buttons share the input/output group and represent one
                    // choice among input, output, or both.
                    context.Add(MatlabParameterCommands.RadioButtonInputCommand, RadioButtonFactory.ForConfigurationPane);
                    context.Add(MatlabParameterCommands.RadioButtonOutputCommand, RadioButtonFactory.ForConfigurationPane);
                    context.Add(MatlabParameterCommands.RadioButtonInputAndOutputCommand, RadioButtonFactory.ForConfigurationPane);
                }
            }
        }

        /// <inheritdoc />
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);

            // Since Matlab parameters are onscreen, they have an image showing their type.
            // We will customize this image for Matlab-style parameters.
            var typeImage = VisualTreeWalker.FindVisualChild<System.Windows.Controls.Image>(view);
            // The custom type block is added beside the image in its parent grid; without an image
            // inside a Grid the standard view is left unchanged.
            var grid = typeImage?.Parent as System.Windows.Controls.Grid;
            if (grid == null)
                return;

            // Hide the standard image.
            typeImage.Visibility = System.Windows.Visibility.Collapsed;

            // Add a tooltip to show the type.
            var typeBinding = new System.Windows.Data.Binding("Parameter") {Converter = new MatlabDataTypeToTextConverter()};
            // The hidden image still carries the type tooltip.
            typeImage.SetBinding(System.Windows.FrameworkElement.ToolTipProperty, typeBinding);

            // Create a block like those used by Matlab Script Nodes
            var typeLabel = new System.Windows.Controls.TextBlock
            {
                Margin = new System.Windows.Thickness(20, 0, 0, 0),
                FontSize = 10,
                Foreground = System.Windows.Media.Brushes.White,
                UseLayoutRounding = true,
                TextAlignment = System.Windows.TextAlignment.Center,
                TextTrimming = System.Windows.TextTrimming.CharacterEllipsis,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                Padding = new System.Windows.Thickness(3, 0, 3, 0),
                ClipToBounds = false,
                Width=150,
                Height=16
            };
            // The label is added after the image, so it sits above it in the same grid cell; the
            // 20-unit left margin offsets it from the start of the cell.
            grid.Children.Add(typeLabel);

            // Bind the text/label in the middle of the block to the type of the parameter.
            typeLabel.SetBinding(System.Windows.Controls.TextBlock.TextProperty, typeBinding);
            typeLabel.SetBinding(System.Windows.FrameworkElement.ToolTipProperty, typeBinding);

            // Bind the block's background color to the type's color.
            var typeColorBinding = new System.Windows.Data.Binding("Parameter") {Converter = new MatlabParameterDataTypeToColorConverter()};
            // The background comes from the colour converter, so white text sits on the type's
            // colour.
            typeLabel.SetBinding(System.Windows.Controls.TextBlock.BackgroundProperty, typeColorBinding);
        }

        /// <summary>
        /// Indicates the datatype, if any, of this parameter.
        /// </summary>
        public ValriTor DataType => ((MatlabParameter)Parameter).DataType;

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Notice when the data type changes, and notify that the  effective data type has changed as well.
            if (propertyName != nameof(MatlabParameter.DataType))
                return;
            // DataType is a computed property, so it must be raised by hand when the model's
            // DataType changes.
            NotifyPropertyChanged(nameof(DataType));
            // Reselecting refreshes the selection-driven configuration pane so it shows the new
            // type.
            Reselect();
        }

        #region IDataTypeGalleryEditor Members

        /// <inheritdoc />
        public ValriTor SelectedDataType => DataType.GetElementTypeIfArray();

        /// <inheritdoc />
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // Only the automatic option is offered as compatible, and only softly; every concrete
            // option is reported incompatible.
            return dataTypeOption is AutoDataTypeOption
                ? PropertyTypeCompatibility.Compatible
                : PropertyTypeCompatibility.IncompatibleTypes;
        }

        /// <inheritdoc />
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <inheritdoc />
        public DataTypeOption SelectedDataOption
            => RegisteredOptions.FirstOrDefault(option => (!(option is AutoDataTypeOption)) && option.IsCompatibleType(SelectedDataType));

        /// <inheritdoc />
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            var p = (MatlabParameter)Parameter;
            ValriTor desiredType = dataTypeOption.DataType;
            using (var tx = p.TransactionManager.BeginTransaction("Set Parameter Type"))
            {
                // The existing array rank is kept when the element type changes, e.g. a rank-2
                // array changed to a numeric type stays rank 2. A string type is given rank 0, so
                // it becomes a scalar string.
                p.SetDataType(desiredType.MakeArray((desiredType.IsString()) ? 0 : p.DataType.GetRankIfArray()), true);
                tx.Commit();
            }
        }

        /// <inheritdoc />
        public Terminal TerminalToConfigure => null;

        /// <inheritdoc />
        public new IViewModel ViewModel => this;

        #endregion
    }
}
