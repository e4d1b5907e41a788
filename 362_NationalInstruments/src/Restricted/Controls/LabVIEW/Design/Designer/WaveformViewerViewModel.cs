/*
 * Connects the LabVIEW Waveform Viewer control on the front panel designer to its
 * WaveformViewerModel. Model changes reach the view through SetProperty and ModelPropertyChanged,
 * and edits made in the view's UI are written back to the model inside a NonUser transaction. Each
 * time the data type, read-only flag, font or design info changes, the view's ArrayElementTemplate
 * is rebuilt. It does this by generating DataTemplate XAML around a NumericTextBox type whose name
 * comes from the data type's kind, then parsing that XAML. The data type gallery members let the
 * user pick a type, or pick the option that adapts to the diagram type, as one undoable step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using MarkupExtension = NationalInstruments.SourceModel.MarkupExtension;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Represents a LabVIEW Waveform Viewer view in the LabVIEW Front Panel designer.
    /// </summary>
    public class WaveformViewerViewModel : PanelControlViewModel, IDataTypeGalleryEditor
    {
        /// <summary>
        /// XML namespace of ColorTable; it is the key used to look up a prefix when building the
        /// palette binding path, and it is the namespace of the generated ColorTable.Palette
        /// attribute.
        /// </summary>
        private static readonly string _themeColorPaletteNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(ColorTable));
        /// <summary>
        /// XML namespace of WaveformViewer; it is the key used to look up a prefix for the
        /// RelativeSource AncestorType in generated templates.
        /// </summary>
        private static readonly string _waveformViewerNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(WaveformViewer));

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformViewerViewModel"/> class.
        /// </summary>
        /// <param name="model">The model instance associated with this view model.</param>
        public WaveformViewerViewModel(Element model) : base(model)
        {
        }

        /// <inheritdoc/>
        public override bool Resizable => false;

        /// <inheritdoc/>
        public override object CreateView()
        {
            var view = new WaveformViewer();
            // Only changes whose source is the user interface are pushed to the model, so
            // model-driven updates that SetProperty writes into the view are not echoed back.
            view.WaveformDataChanged += (sender, args) =>
            {
                if (args.Source == PropertyChangeSource.UserInterface)
                    OnWaveformDataChanged(args.NewValue);
            };
            // Binds the viewer's grid scale factor to the editor's WindowZoom, so the element grid
            // scales with the document zoom.
            view.SetBinding(NationalInstruments.Controls.Primitives.Tables.VirtualizedGrid.ScaleFactorProperty, new Binding("WindowZoom") { Source = DocumentEditor });
            return view;
        }                      

        private WaveformViewerModel WaveformViewerModel => (WaveformViewerModel)Model;

        private void OnWaveformDataChanged(object newValue)
        {
            if (WaveformViewerModel != null)
            {
                // NonUser purpose: a value typed into the viewer is recorded as a data update, not
                // as a user edit to the control's configuration.
                using (var transaction = WaveformViewerModel.TransactionManager.BeginTransaction("Update value", TransactionPurpose.NonUser))
                {
                    WaveformViewerModel.WaveformData = newValue;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Type> SkinTypes
        {
            get
            {
                // The skin type that matches the current waveform data type is yielded first,
                // ahead of the base skin types.
                yield return GetSampleNumericTextBoxType(WaveformViewerModel.WaveformDataType);
                foreach (var type in base.SkinTypes)
                    yield return type;
            }
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(WaveformViewerViewModel), "Resources/FrontPanel/NeutralWaveformControl");

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var waveformViewer = (WaveformViewer)ProxiedElement;
            switch (identifier.Name)
            {
                case "WaveformData":
                    waveformViewer.WaveformData = value;
                    break;
                case "IsReadOnly":
                    // The viewer is always set editable here. The model's read-only state is
                    // carried instead by the rebuilt element template, which reads the model's
                    // IsReadOnly, and by the render indicator set from the incoming value.
                    waveformViewer.IsReadOnly = false;
                    var currentWaveformDataType = WaveformViewerModel.WaveformDataType;
                    SetArrayElementDataTemplate(this, currentWaveformDataType);
                    ViewAppearance.SetRenderIndicator(waveformViewer, (bool)value);
                    break;
                case "WaveformDataType":
                    // The incoming value is used rather than the model's property, and the
                    // template is rebuilt for that type.
                    ValriTor newWaveformDataType = (ValriTor)value;
                    SetArrayElementDataTemplate(this, newWaveformDataType);
                    break;
                case "ControlDesignInfo":
                    // Base handling runs first, and the template is then rebuilt from the model's
                    // current data type.
                    base.SetProperty(identifier, value);
                    var newDataType = WaveformViewerModel.WaveformDataType;
                    SetArrayElementDataTemplate(this, newDataType);
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Returns the resulting <see cref="TypelessXamlElement"/> of called XamlTemplate and null if unable to create data template for the new data type.
        /// </summary>
        /// <param name="viewer">The WaveformViewerModel whose data template to create</param>
        /// <param name="newType">The new data type of the waveform viewer.</param>
        /// <param name="forDesignTime">signifies whether it is used for in-memory preview or for code generation</param>
        /// <returns>a created data template for the Waveform Viewer according to the new data type.</returns>
        public static TypelessXamlElement GetDataTemplateXaml(WaveformViewerModel viewer, ValriTor newType, bool forDesignTime)
        {
            // A null type means no NumericTextBox class exists for this kind; the method then
            // returns null and the viewer gets no element template.
            var sampleValueType = GetSampleNumericTextBoxType(newType);
            if (sampleValueType != null)
            {
                var xamlDataTemplate = new TypelessXamlElement(new NameWithNamespace("DataTemplate", ReflectionHelpers.GetXmlnsFromType(typeof(DataTemplate))));
                var txbInDataTemplate = XamlGenerationHelper.CreateTypelessElementForType(sampleValueType);

                var valuePropertyName = new NameWithNamespace("Value", string.Empty);
                // Each generated text box binds its Value to the Value of its data item in the
                // array.
                var dataBindingExtension = XamlGenerationHelper.CreateDataBindingExtension("Value");

                txbInDataTemplate.AttributePropertyValues.Add(valuePropertyName, dataBindingExtension);
                // A null viewer is treated as not read-only, so no InteractionMode attribute is
                // emitted.
                if (viewer != null && viewer.IsReadOnly)
                {
                    if (forDesignTime)
                    {
                        // The in-memory designer preview keeps text input enabled and shows the
                        // read-only state with the render indicator. Generated code instead gets
                        // InteractionMode None.
                        txbInDataTemplate.AttributePropertyValues.Add(new NameWithNamespace("InteractionMode", string.Empty), NumericTextBoxInteractionModes.TextInput);
                        txbInDataTemplate.AttributePropertyValues.Add(new NameWithNamespace("ViewAppearance.RenderIndicator", ReflectionHelpers.GetXmlnsFromType(typeof(ViewAppearance))), true);
                    }
                    else
                    {
                        txbInDataTemplate.AttributePropertyValues.Add(new NameWithNamespace("InteractionMode", string.Empty), NumericTextBoxInteractionModes.None);
                    }
                }
                // Every element text box gets the same fixed size, whatever the data type.
                txbInDataTemplate.AttributePropertyValues.Add(new NameWithNamespace("Width", string.Empty), 69);
                txbInDataTemplate.AttributePropertyValues.Add(new NameWithNamespace("Height", string.Empty), 22);

                var colorTableBindingExtension = XamlGenerationHelper.CreateDataBindingExtension(string.Empty);
                // The path is computed lazily from the prefixes in use at serialization time. For
                // example, if the palette namespace maps to prefix "p", the path is
                // "(p:ColorTable.Palette)". With no mapping it is "(ColorTable.Palette)". The
                // closing parenthesis comes from the literal appended below.
                colorTableBindingExtension.Properties[(NameWithNamespace)"Path"] = NamespaceQualifiedValue.Create(
                    namespacePrefixes =>
                    {
                        var path = new StringBuilder();
                        path.Append("(");

                        if (namespacePrefixes != null && namespacePrefixes.TryGetValue(_themeColorPaletteNamespace, out var newThemeColorPaletteNamespace))
                        {
                            path.Append(newThemeColorPaletteNamespace);
                            path.Append(":");
                        }

                        path.Append(LocalizationHelpers.NotLocalized("ColorTable.Palette)"));

                        return path.ToString();
                    },
                    _themeColorPaletteNamespace);
                // One-way, so the text box follows the viewer's palette but never writes the
                // palette back.
                colorTableBindingExtension.Properties[(NameWithNamespace)"Mode"] = "OneWay";

                var relativeSourceExtension = new MarkupExtension { Name = new NameWithNamespace("RelativeSource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
                // FindAncestor has no value: it is emitted as the mode word of the RelativeSource
                // extension.
                relativeSourceExtension.Properties[(NameWithNamespace)"FindAncestor"] = null;
                // The ancestor type is prefixed in the same way as the path. An unmapped namespace
                // yields the bare "WaveformViewer".
                relativeSourceExtension.Properties[(NameWithNamespace)"AncestorType"] = NamespaceQualifiedValue.Create(
                    namespacePrefixes =>
                    {
                        var ancestorType = new StringBuilder();

                        if (namespacePrefixes != null && namespacePrefixes.TryGetValue(_waveformViewerNamespace, out var newWaveformViewerNamespace))
                        {
                            ancestorType.Append(newWaveformViewerNamespace);
                            ancestorType.Append(":");
                        }

                        ancestorType.Append(LocalizationHelpers.NotLocalized("WaveformViewer"));

                        return ancestorType.ToString();
                    },
                    _waveformViewerNamespace);
                colorTableBindingExtension.Properties[(NameWithNamespace)"RelativeSource"] = relativeSourceExtension;

                // Together with the RelativeSource, each element text box inherits the ColorTable
                // palette of its nearest enclosing WaveformViewer.
                txbInDataTemplate.AttributePropertyValues.Add(new NameWithNamespace("ColorTable.Palette", _themeColorPaletteNamespace), colorTableBindingExtension);

                xamlDataTemplate.ContentObjects.Add(txbInDataTemplate);
                return xamlDataTemplate;
            }

            return null;
        }

        /// <summary>
        /// Returns a graph <see cref="DataTemplate"/> object matching the new data type.
        /// </summary>        
        private static DataTemplate GetDataTemplate(WaveformViewerModel viewer, ValriTor newType)
        {
            // Always builds the design-time variant, because the parsed template is shown live in
            // the designer.
            var dataTemplateXaml = GetDataTemplateXaml(viewer, newType, true);

            // The XAML is serialized to text and parsed into a real DataTemplate; no parse is
            // attempted when no template was produced.
            return dataTemplateXaml != null ? (DataTemplate)XamlReader.Parse(dataTemplateXaml.ToString()) : null;
        }

        /// <summary>
        /// Sets the 'ArrayElementTemplate' property of the graph based on the newly selected data type from the data type gallery.
        /// </summary>        
        private static void SetArrayElementDataTemplate(WaveformViewerViewModel viewModel, ValriTor newType)
        {
            if (viewModel != null)
            {
                var view = (WaveformViewer)viewModel.ProxiedElement;
                // May assign null when the data type has no matching text box, which clears any
                // earlier template.
                var dataTemplate = GetDataTemplate((WaveformViewerModel)viewModel.Model, newType);
                view.ArrayElementTemplate = dataTemplate;

                // Required skins are added after each rebuild, so the skin for the new text box
                // type gets registered.
                NationalInstruments.PanelCommon.SourceModel.SkinHelpers.AddRequiredSkins(viewModel);
            }
        }

        internal static Type GetSampleNumericTextBoxType(ValriTor dataType)
        {
            // The kind is appended to a fixed type name. If GetKind gives Double, this looks up
            // "NationalInstruments.Controls.NumericTextBoxDouble". Assembly.GetType returns null
            // when no such type exists in the assembly that holds NumericTextBoxDouble.
            string numericTypeName = string.Format(CultureInfo.InvariantCulture,
                                                    LocalizationHelpers.NotLocalized("NationalInstruments.Controls.NumericTextBox{0}"),
                                                    dataType.GetKind());
            return typeof(NumericTextBoxDouble).Assembly.GetType(numericTypeName);
        }

        #region IDataTypeGalleryEditor Members

        /// <inheritdoc/>
        public ValriTor SelectedDataType => WaveformViewerModel.WaveformDataType;

        /// <inheritdoc/>
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // Configurator options are always offered. Any other option is offered only when its
            // data type is one of the fixed-point types.
            return (dataTypeOption is ConfiguratorDataTypeOption || dataTypeOption.DataType.IsAnyFixedPoint()
                    ? PropertyTypeCompatibility.Compatible
                    : PropertyTypeCompatibility.IncompatibleTypes);
        }

        /// <inheritdoc/>
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <inheritdoc/>
        public DataTypeOption SelectedDataOption
        {
            get
            {
                // Returns the first registered option that accepts the current waveform data type,
                // or null when none does.
                return RegisteredOptions
                                                     .FirstOrDefault(option => option.IsCompatibleType(SelectedDataType));
            }
        }

        /// <inheritdoc/>
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            // Setting the adapt flag and the data type share one user transaction, so the pair
            // undoes as one step.
            using (var transaction = TransactionManager.BeginTransaction("Set property", TransactionPurpose.User))
            {
                bool adaptToDiagramType = dataTypeOption is AutoDataTypeOption;
                SetAdaptToDiagramType(adaptToDiagramType);

                // Choosing the auto option only turns on adapt-to-diagram and leaves the stored
                // data type unchanged. Any other option clears the flag and stores its type.
                if (!adaptToDiagramType)
                {
                    WaveformViewerModel.WaveformDataType = dataTypeOption.DataType;
                }

                transaction.Commit();
            }
        }

        private void SetAdaptToDiagramType(bool adaptToDiagramType)
        {
            // The flag is set on the bindable root of the model, not on the viewer model itself.
            WaveformViewerModel.ToBindable().SetAdaptToDiagramTypeOnRoot(adaptToDiagramType);
        }

        /// <inheritdoc/>
        public Terminal TerminalToConfigure => null;

        #endregion IDataTypeGalleryEditor Members

        /// <inheritdoc/>
        public IViewModel ViewModel => this;

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                    // Weight 0.1 sets where the type picker sits in the representation group. The
                    // same command also backs the header drop-down picker.
                    TypePickerHelpers.AddTypePicker(context, WaveformViewerCommands.DataTypeCommand.SetWeight(0.1));
                    TypePickerHelpers.AddDropDownHeaderTypePicker(context, WaveformViewerCommands.DataTypeCommand);
                }
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            if (this.CanShowControlConfigurationCommands(args))
            {
                // The context menu type picker uses the same DataTypeCommand as the configuration
                // pane.
                TypePickerHelpers.AddContextMenuTypePicker(args, WaveformViewerCommands.DataTypeCommand, EditSite);
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Lets gallery bindings on SelectedDataType, and SelectedDataOption which is derived
            // from it, refresh after the type changes through undo, redo or code.
            if (propertyName == "WaveformDataType")
            {
                this.NotifyPropertyChanged(nameof(SelectedDataType));
            }

            // A font change rebuilds the element template from the current data type, which also
            // adds the required skins again.
            if (propertyName == "Font")
            {
                var newDataType = WaveformViewerModel.WaveformDataType;
                SetArrayElementDataTemplate(this, newDataType);
            }

            if (propertyName == "WaveformDataType")
            {
                NationalInstruments.PanelCommon.SourceModel.SkinHelpers.AddRequiredSkins(this);
            }
        }
    }
}
