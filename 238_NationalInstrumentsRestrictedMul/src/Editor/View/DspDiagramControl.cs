/*
 * Provides the editor view for a multirate dataflow diagram document, adding toolbar toggles,
 * context menus, context palette items, clipboard and drag-drop conversion and execution-status
 * alerts on top of DataflowDiagramControl. Creating a node from a terminal always follows one
 * path: a palette item or command carries a CreateFromTerminalCommandParameter, CanCreate checks
 * the terminal's data type, and a create method builds the node inside a merge callback that
 * PlaceCreatedNodeAsync hands to the designer's placement tool. Pasted or dropped content is
 * checked item by item against namespace filters and palette entries before a merge script is
 * accepted. Adorner sets are created in Initialize, kept in step with visuals by the handlers
 * added in OnApplyTemplate, and released in OnCleanup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.LabVIEW.DspDiagram;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Palette;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.Services;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.View
{
    /// <summary>
    /// DSP diagram editor view.
    /// </summary>
    public class DspDiagramControl : DataflowDiagramControl, IDocumentContextPaletteProvider, IClipboardDataConverter
    {
        /// <summary>
        /// The unique ID for the <see cref="DspDiagramControl"/>.
        /// </summary>
        public const string UniqueId = "NI.DspDiagram.DspDiagramEditor";

        /// <summary>
        /// The type name for the <see cref="DspDiagramControl"/>.
        /// </summary>
        public const string TypeName = "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl";
        /// <summary>
        /// The five label strings are read from the localized resources once for the type; the
        /// constructor joins _createLabel with one of the other four to build each create command's
        /// title, for example _createLabel followed by _constantLabel for the constant command.
        /// </summary>
        private static readonly string _createLabel = LocalizedStrings.DspDiagramControl_Create_Label;
        private static readonly string _constantLabel = LocalizedStrings.DspDiagramControl_Constant_Label;
        private static readonly string _inputPortLabel = LocalizedStrings.DspDiagramControl_InputPort_Label;
        private static readonly string _outputPortLabel = LocalizedStrings.DspDiagramControl_OutputPort_Label;
        private static readonly string _parameterPortLabel = LocalizedStrings.DspDiagramControl_ParameterPort_Label;

        /// <summary>
        /// Both alert images are loaded once and shared by every editor instance;
        /// UpdateExecutionStatus uses _errorImage for a fatal error and _warningImage when only
        /// warnings were reported, and the two probe commands also reuse _warningImage as their
        /// large image.
        /// </summary>
        private static readonly BitmapImage _warningImage = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/warning_orange_16x16.png");
        private static readonly BitmapImage _errorImage = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/error_red_16x16.png");

        /// <summary>
        /// Opens the DspDiagram editor on a method call with a macro expansion that uses 
        /// the DspDiagram editor.
        /// </summary>
        /// <seealso cref="VIDiagramControl"/>
        public static readonly ICommandEx OpenDspDiagramEditorCommand = VIMethodCallViewModel.CreateOpenEditorToDiagramCommand(typeof(DspDiagramControl), false);

        /// <summary>
        /// Each proxy toggles one checkable option keyed by a DspDiagramDocument dependency
        /// property name and starts unchecked; the same three names are handed to the adorner sets
        /// created in Initialize.
        /// </summary>
        private static readonly CheckableCommandProxy _showTerminalTokenCountsProxy = new CheckableCommandProxy(DspDiagramDocument.ShowTerminalTokenCountsDependencyPropertyName, false);
        private static readonly CheckableCommandProxy _showNodeExecutionPropertiesProxy = new CheckableCommandProxy(DspDiagramDocument.ShowNodeExecutionPropertiesDependencyPropertyName, false);
        private static readonly CheckableCommandProxy _showWireBufferDepthsProxy = new CheckableCommandProxy(DspDiagramDocument.ShowWireBufferDepthsDependencyPropertyName, false);

        /// <summary>
        /// The <see cref="ICommandEx"/> for toggling the execution properties on the diagram.
        /// </summary>
        public static readonly ICommandEx ShowNodeExecutionPropertiesCommand = new ShellRelayCommand(OnShowNodeExecutionProperties, CanShowNodeExecutionProperties)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(DspDiagramDocument.CommandPrefix, "ShowNodeExecutionProperties"),
            LabelTitle = LocalizedStrings.DspDiagramControl_ShowNodeExecutionProperties_Label,
            UIType = "checkBox"
        };

        /// <summary>
        /// The <see cref="ICommandEx"/> for toggling the token counts on the diagram terminals.
        /// </summary>
        public static readonly ICommandEx ShowTerminalTokenCountsCommand = new ShellRelayCommand(OnShowTerminalTokenCounts, CanShowTerminalTokenCounts)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(DspDiagramDocument.CommandPrefix, "ShowTerminalTokenCounts"),
            LabelTitle = LocalizedStrings.DspDiagramControl_ShowTerminalTokenCounts_Label,
            UIType = "checkBox"
        };

        /// <summary>
        /// The <see cref="ICommandEx"/> for toggling the wire buffer depths on the diagram wires.
        /// </summary>
        public static readonly ICommandEx ShowWireBufferDepthsCommand = new ShellRelayCommand(OnShowWireBufferDepthsCounts, CanShowWireBufferDepths)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(DspDiagramDocument.CommandPrefix, "ShowWireBufferDepths"),
            LabelTitle = LocalizedStrings.DspDiagramControl_ShowWireBufferDepths_Label,
            UIType = "checkBox"
        };

        #region CommandEnablePropertyIsToggled

        /// <summary>
        /// Each Can/On pair below only forwards to its proxy; host and site are ignored, and the
        /// command parameter is passed to CanExecute but not to Execute.
        /// </summary>
        private static bool CanShowNodeExecutionProperties(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            return _showNodeExecutionPropertiesProxy.CanExecute(parameter);
        }

        private static void OnShowNodeExecutionProperties(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            _showNodeExecutionPropertiesProxy.Execute();
        }

        private static bool CanShowTerminalTokenCounts(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            return _showTerminalTokenCountsProxy.CanExecute(parameter);
        }

        private static void OnShowTerminalTokenCounts(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            _showTerminalTokenCountsProxy.Execute();
        }

        private static bool CanShowWireBufferDepths(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            return _showWireBufferDepthsProxy.CanExecute(parameter);
        }

        private static void OnShowWireBufferDepthsCounts(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            _showWireBufferDepthsProxy.Execute();
        }
        #endregion

        /// <summary>
        /// Signature of the per-namespace filters in _mocNamespaces: it receives the host, the root
        /// element name of a pasted item and the palette id derived from them, and decides whether
        /// that item is accepted.
        /// </summary>
        private delegate bool IsSupportItemFilter(NationalInstruments.Composition.ICompositionHost host, string nodeName, string paletteId);
        /// <summary>
        /// Keys are namespace fragments that IsSupportedMergeItem matches case-insensitively by
        /// containment against the item's xmlns attribute; the first key found picks the filter,
        /// and an item whose namespace contains neither key is refused.
        /// </summary>
        private static readonly Dictionary<string, IsSupportItemFilter> _mocNamespaces = new Dictionary<string, IsSupportItemFilter>()
        {
            { LocalizationHelpers.NotLocalized("LabVIEW.VI"), IsSupportedViNode },
            { LocalizationHelpers.NotLocalized("MocCommon"), IsSupportedMocCommonNode }
        };

        /// <summary>
        /// Root element names accepted on paste whatever their namespace; they are checked before
        /// any namespace lookup.
        /// </summary>
        private static readonly List<string> _supportedMocAgnosticNodes = new List<string>()
        {
            LocalizationHelpers.NotLocalized("Wire"),
            LocalizationHelpers.NotLocalized("DataTypeReferenceTable"),
            LocalizationHelpers.NotLocalized("NodeLabel")
        };

        /// <summary>
        /// The six create commands are built per instance in the constructor; their execute handler
        /// is a no-op, and the real creation runs through _commandToNodeCreateMethodMap when a
        /// context palette item bound to the command is dragged.
        /// </summary>
        private readonly ICommandEx _createMultirateConstantCommand;
        private readonly ICommandEx _createInputPortCommand;
        private readonly ICommandEx _createOutputPortCommand;
        private readonly ICommandEx _createParameterPortCommand;
        private readonly ICommandEx _createNumericProbeCommand;
        private readonly ICommandEx _createGraphProbeCommand;

        /// <summary>
        /// Links each create command to the async method that builds its node;
        /// HandleCreateFromContextPaletteAsync throws NotSupportedException for a command missing
        /// from this map.
        /// </summary>
        private readonly IDictionary<ICommandEx, Func<object, System.Threading.Tasks.Task>> _commandToNodeCreateMethodMap;
        /// <summary>
        /// Id of the execution-status alert currently shown by this editor, or Guid.Empty when
        /// there is none; UpdateExecutionStatus removes the old alert through this id before adding
        /// a new one, so an editor holds at most one such alert.
        /// </summary>
        private Guid _alertId = Guid.Empty;
        /// <summary>
        /// Collects every adorner set added in Initialize; visuals get their adorners when added
        /// and lose them when removed, and the whole set is released in OnCleanup.
        /// </summary>
        private readonly AdornerSet _adorners = new AdornerSet();

        /// <summary>
        /// Initializes a new instance of the <see cref="DspDiagramControl"/> class.
        /// </summary>
        public DspDiagramControl()
        {
            // Every create command is enabled only when CanCreate finds a terminal with a
            // supported data type in the parameter; the parameter port command reuses the input
            // terminal images.
            _createInputPortCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, host, site) => CanCreate(parameter))
            {
                LabelTitle = _createLabel + _inputPortLabel,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_input_terminal32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_input_terminal16.png"),
            };

            _createMultirateConstantCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, host, site) => CanCreate(parameter))
            {
                LabelTitle = _createLabel + _constantLabel,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_constant32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_constant16x16.png")
            };

            _createOutputPortCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, host, site) => CanCreate(parameter))
            {
                LabelTitle = _createLabel + _outputPortLabel,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_output_terminal32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_output_terminal16.png")
            };

            _createParameterPortCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, host, site) => CanCreate(parameter))
            {
                LabelTitle = _createLabel + _parameterPortLabel,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_input_terminal32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/CommandGroup/create_input_terminal16.png")
            };

            _createNumericProbeCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, host, site) => CanCreate(parameter))
            {
                LabelTitle = LocalizedStrings.DspDiagramControl_CreateNumericProbe_Label,
                LargeImageSource = _warningImage,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/CreateNumericProbe_16x16.png")
            };

            _createGraphProbeCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, host, site) => CanCreate(parameter))
            {
                LabelTitle = LocalizedStrings.DspDiagramControl_CreateGraphProbe_Label,
                LargeImageSource = _warningImage,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/CreateGraphProbe_16x16.png")
            };

            // The keys are the instances built just above; the palette items made in
            // GetDocumentSpecificPaletteItemsForElement and GetDebugPalette carry these same
            // instances back, which is how HandleCreateFromContextPaletteAsync finds the matching
            // method.
            _commandToNodeCreateMethodMap = new Dictionary<ICommandEx, Func<object, System.Threading.Tasks.Task>>
            {
                { _createMultirateConstantCommand, CreateConstantAsync },
                { _createInputPortCommand, CreateInputAsync },
                { _createOutputPortCommand, CreateOutputAsync },
                { _createParameterPortCommand, CreateParameterPortAsync },
                { _createNumericProbeCommand, CreateNumericProbeAsync },
                { _createGraphProbeCommand, CreateGraphProbeAsync }
            };

            /**************Specific CommandsBindings for DataPort************/
            this.GetCommandBindings().Add(new CommandBinding(DspLiteralCommands.ChangeToInputPortCommand, OnChangeToInputPort, CanChangeToDataPort));
            // Conversion to input and to output share CanChangeToDataPort, so both are offered for
            // a selected Literal or StreamConstant; turning back into a constant needs a PortBase,
            // and turning into a stream constant needs a DataPort.
            this.GetCommandBindings().Add(new CommandBinding(DspLiteralCommands.ChangeToOutputPortCommand, OnChangeToOutputPort, CanChangeToDataPort));
            this.GetCommandBindings().Add(new CommandBinding(DspLiteralCommands.ChangeToConstantCommand, OnChangeToConstant, CanChangeToConstant));
            this.GetCommandBindings().Add(new CommandBinding(DspLiteralCommands.ChangeToStreamConstantCommand, OnChangeToStreamConstant, CanChangeToStreamConstant));
        }

        /// <summary>
        /// Only the first item of the active selection counts; the result is null when there is no
        /// edit site or nothing is selected, and then every CanChange handler below reports false.
        /// </summary>
        private object GetSelectedModel()
        {
            return EditSite?.ActiveSelection.FirstOrDefault()?.Model;
        }

        private void CanChangeToDataPort(object sender, CanExecuteRoutedEventArgs e)
        {
            var selectedModel = GetSelectedModel();
            e.CanExecute = selectedModel is Literal || selectedModel is StreamConstant;
        }

        /// <summary>
        /// The two branches call the same method name with different static types, so the type
        /// checks pick the Literal or the StreamConstant overload of ChangeNodeToDataPort; any
        /// other selection is ignored.
        /// </summary>
        private void OnChangeToInputPort(object sender, ExecutedRoutedEventArgs e)
        {
            var selectedModel = GetSelectedModel();

            if (selectedModel is Literal)
            {
                DataPort.ChangeNodeToDataPort(selectedModel as Literal, NationalInstruments.SourceModel.Direction.Input);
            }
            else if (selectedModel is StreamConstant)
            {
                DataPort.ChangeNodeToDataPort(selectedModel as StreamConstant, NationalInstruments.SourceModel.Direction.Input);
            }
        }

        /// <summary>
        /// Same as OnChangeToInputPort, but the new port gets Direction.Output.
        /// </summary>
        private void OnChangeToOutputPort(object sender, ExecutedRoutedEventArgs e)
        {
            var selectedModel = GetSelectedModel();

            if (selectedModel is Literal)
            {
                DataPort.ChangeNodeToDataPort(selectedModel as Literal, NationalInstruments.SourceModel.Direction.Output);
            }
            else if (selectedModel is StreamConstant)
            {
                DataPort.ChangeNodeToDataPort(selectedModel as StreamConstant, NationalInstruments.SourceModel.Direction.Output);
            }
        }
        /// <summary>
        /// Any PortBase can be turned back into a constant; DataPort and ParameterPort both count
        /// as PortBase here, since their create calls are returned as PortBase elsewhere in this
        /// class.
        /// </summary>
        private void CanChangeToConstant(object sender, CanExecuteRoutedEventArgs e)
        {
            var selectedModel = GetSelectedModel();
            e.CanExecute = selectedModel is PortBase;
        }
        private void OnChangeToConstant(object sender, ExecutedRoutedEventArgs e)
        {
            var selectedModel = GetSelectedModel();

            if (selectedModel is PortBase)
            {
                PortBase.ChangePortBaseToConstant(selectedModel as PortBase);
            }
        }

        /// <summary>
        /// Only a DataPort can become a stream constant; a PortBase of any other kind leaves the
        /// command disabled.
        /// </summary>
        private void CanChangeToStreamConstant(object sender, CanExecuteRoutedEventArgs e)
        {
            var selectedModel = GetSelectedModel();
            e.CanExecute = selectedModel is DataPort;
        }

        private void OnChangeToStreamConstant(object sender, ExecutedRoutedEventArgs e)
        {
            var selectedModel = GetSelectedModel();

            if (selectedModel is DataPort)
            {
                DataPort.ChangeDataPortToStreamConstant(selectedModel as DataPort);
            }
        }

        /// <summary>
        /// Places the given text as a comment on the canvas as the result of drag and drop or copy and paste.
        /// </summary>
        /// <param name="text">The text to be placed</param>
        /// <param name="position">The position within the edit panel</param>
        /// <param name="editText">If the editor will enter it's text editing mode</param>
        /// <returns>Whether or not text was placed on the canvas</returns>
        public override bool PlaceTextAsComment(string text, UIPosition position, bool editText)
        {
            // Passes the text, the position, the comment palette identifier, the fixed
            // "DspDiagram" string, this editor and its transaction manager to the shared comment
            // view model, which does the placing and reports the result.
            return CommentViewModel.PlaceTextAsComment(text, position, editText, CommentPaletteIdentifier, "DspDiagram", this, TransactionManager, this);
        }

        /// <inheritdoc/>
        protected override bool SupportsBreakpoints(Connectable connectable)
        {
            // Wires, input ports and disable structures never accept breakpoints in this editor;
            // every other connectable falls back to the base rule.
            if (connectable is Wire ||
                PortBase.IsInputPort(connectable) ||
                connectable is DisableStructure)
            {
                return false;
            }

            return base.SupportsBreakpoints(connectable);
        }

        /// <inheritdoc/>
        protected override NationalInstruments.MocCommon.SourceModel.Probe CreateProbe(Connectable connectable, NationalInstruments.Core.SMPoint position)
        {
            // Probes created through the base debugging support on this diagram are MultirateProbe
            // instances at the given position.
            return new MultirateProbe(connectable, position);
        }

        #region Drag & Drop

        /// <inheritdoc />
        public DataObjectConversionResult ConvertDataObject(NationalInstruments.Composition.ICompositionHost host, IDataObject dataObject)
        {
            // A drag carries its value and its type under two separate formats; without a value
            // nothing is converted and null is returned.
            var dataValue = dataObject.GetData(DataDragDropHelper.ValueFormatString);

            if (dataValue == null)
            {
                return null;
            }

            // The type is cast to ValriTor, and a type that is not supported (checked with the
            // same true flag as elsewhere in this class) also yields null.
            var dataType = (ValriTor)dataObject.GetData(DataDragDropHelper.TypeFormatString);

            if (!DataTypeHelpers.IsSupportedDataType(dataType, true))
            {
                return null;
            }

            // The literal is built on a throwaway diagram, and only its serialized merge script
            // leaves this method; the node is added inside a transaction on that diagram's own
            // manager, which is committed before serialization.
            var diagram = DspDiagramHelpers.GenerateTemporaryMultirateDiagram(Host);
            Literal literal;
            using (var txn = diagram.TransactionManager.BeginTransaction("Add constant", TransactionPurpose.ApplicationAction))
            {

                // A dragged array becomes a fixed-size array type whose length comes from the
                // actual value: a five-element array becomes a fixed array of five of the same
                // element type.
                if (dataType.IsArray())
                {
                    var arrayType = dataType.GetElementTypeIfArrayUsingEphemeral();
                    var length = ((Array)dataValue).Length;
                    dataType = arrayType.MakeFixedSizeArray(length);
                }

                // The value is wrapped lazily through the lambda together with the possibly
                // resized type, and CreateConstant builds the literal from the wrapper's type and
                // value on the root diagram.
                var nativeDataValue = new NativeDataElement(() => dataValue, string.Empty, string.Empty, false, dataType);
                literal = LiteralHelpers.CreateConstant(diagram.RootDiagram, nativeDataValue.DataType, nativeDataValue.Value);
                diagram.RootDiagram.AddNode(literal);
                txn.Commit();
            }

            // The literal is copied through a one-item selection into a merge-script string, which
            // is stored under DspDiagramModel.ClipboardDataFormat as the conversion result.
            var clipboardSelection = new ElementSelection();
            clipboardSelection.SelectedElements.Add(literal);
            var mergeScriptString = clipboardSelection.CopyMergeScript(Host, false);
            var dataObjectResult = new NationalInstruments.Core.DataObject();
            dataObjectResult.SetData(DspDiagramModel.ClipboardDataFormat, mergeScriptString);

            return new DataObjectConversionResult(dataObjectResult);
        }

        /// <inheritdoc />
        public ClipboardDataConversionResult ConvertClipboardData(NationalInstruments.Composition.ICompositionHost host, string targetClipboardDataFormat)
        {
            // The requested target format is not consulted; only a string under the fixed diagram
            // clipboard format is read, and no such string gives null.
            var dataFromClipboard = PlatformClipboard.GetData("NI_Diagram") as string;
            return dataFromClipboard == null ? null : CreateMergeScript(host, dataFromClipboard);
        }

        private static ClipboardDataConversionResult CreateMergeScript(NationalInstruments.Composition.ICompositionHost host, string clipboardData)
        {
            // All-or-nothing: one unsupported item discards the whole script and returns only the
            // incompatibility message; otherwise the script is returned with a null message.
            var mergeScript = MergeScript.FromString(clipboardData, host);

            string errorMessage = null;
            if (mergeScript.MergeItems.Any(item => !IsSupportedMergeItem(host, item)))
            {
                mergeScript = null;
                errorMessage = LocalizedStrings.DspDiagramControl_IncompatibleClipboardContentErrorMessage;
            }

            return new ClipboardDataConversionResult(mergeScript, errorMessage);
        }

        private static bool IsSupportedMergeItem(NationalInstruments.Composition.ICompositionHost host, MergeItemInfo mergeItem)
        {
            // Only the root element of each item's code is read, first its name and then its xmlns
            // and DataType attributes.
            var nodeReader = XmlReader.Create(new StringReader(mergeItem.MOCCode));
            nodeReader.Read();
            var nodeName = nodeReader.Name;
            // Wire, DataTypeReferenceTable and NodeLabel roots pass without any namespace or type
            // check.
            if (_supportedMocAgnosticNodes.Contains(nodeName))
            {
                return true;
            }

            var xmlNamespace = nodeReader.GetAttribute("xmlns");
            // When no namespace fragment matches, FirstOrDefault on the dictionary yields a
            // default pair whose key is null, which is what the next check detects.
            var entry = _mocNamespaces.FirstOrDefault(kvp => GeneralUtilities.Contains(xmlNamespace, kvp.Key, StringComparison.OrdinalIgnoreCase));
            if (entry.Key != null)
            {
                // The palette id is "NI." plus the key, a colon and the element name; for example,
                // a Literal root under the MocCommon key gives NI.MocCommon:Literal. Both the
                // namespace filter and the DataType attribute check must then pass.
                var namespacedUiUniqueId = LocalizationHelpers.NotLocalized("NI.") + entry.Key + LocalizationHelpers.NotLocalized(":") + nodeName;
                return entry.Value(host, nodeName, namespacedUiUniqueId) && IsSupportedDataType(nodeReader);
            }

            // Items in any other namespace are refused.
            return false;
        }

        /// <summary>
        /// Accepted only when the core palette contains the namespaced id.
        /// </summary>
        private static bool IsSupportedViNode(NationalInstruments.Composition.ICompositionHost host, string nodeName, string paletteId)
        {
            return CorePaletteLoader.ContainsElement(host, paletteId);
        }

        /// <summary>
        /// Literal and ArrayLiteral pass by name alone; any other node from this namespace needs a
        /// palette entry.
        /// </summary>
        private static bool IsSupportedMocCommonNode(NationalInstruments.Composition.ICompositionHost host, string nodeName, string paletteId)
        {
            return nodeName.Equals("Literal")
                || nodeName.Equals("ArrayLiteral")
                || CorePaletteLoader.ContainsElement(host, paletteId);
        }

        private static bool IsSupportedDataType(XmlReader nodeReader)
        {
            // A node without a DataType attribute counts as supported; otherwise the inline type
            // string is parsed and checked like every other type in this class.
            var dataTypeString = nodeReader.GetAttribute(LocalizationHelpers.NotLocalized("DataType"));
            return dataTypeString == null || DataTypeHelpers.IsSupportedDataType(DataTypeSerializationHelpers.ParseInlineTypeString(dataTypeString), true);
        }
        #endregion

        /// <summary>
        /// Updates document's execution state
        /// </summary>
        /// <param name="document">VI document</param>
        /// <param name="message">Status message to appear.</param>
        /// <param name="fatalError">Show error image in info bar.</param>
        /// <param name="warningCount">Show warning image in info bar.</param>
        /// <param name="iterationCount">Show iteration count with message.</param>
        public static void UpdateExecutionStatus(DspDiagramDocument document, string message, bool fatalError, int warningCount, int iterationCount)
        {
            // The first DspDiagramControl among the document's editors receives the alert; a null
            // document, or a document with no such editor, leaves nothing to update.
            var editor = document?.Editors.OfType<DspDiagramControl>().FirstOrDefault();
            if (editor != null)
            {
                // The previous alert is removed even when the new message is empty, so a call with
                // a null or empty message simply clears the status.
                if (editor._alertId != Guid.Empty)
                {
                    editor.RemoveAlert(editor._alertId);
                    editor._alertId = Guid.Empty;
                }

                var status = FormatExecutionStatus(message, fatalError, warningCount, iterationCount);
                if (!string.IsNullOrEmpty(status))
                {
                    // Severity: a fatal error gives the error image and Error category, warnings
                    // alone give the warning image and Warning category, and a plain status has no
                    // image, the Status category and an empty help topic.
                    var isError = fatalError || warningCount > 0;
                    var helpTopic = isError ? LocalizedStrings.DspDiagramControl_UpdateExecutionStatus_ReferToOutputPaneForFurtherDetails : string.Empty;
                    var severityImage = isError ? (fatalError ? _errorImage : _warningImage) : null;

                    if (fatalError)
                    {
                        // Open Output window if document has fatal error.
                        DocumentEditSite.GetEditSite(editor)?.ShowToolWindow(StandardToolWindowIDs.OutputWindowID, true);
                    }

                    // A fresh id is stored so the next call can remove this alert; Details is then
                    // set on the last entry of Alerts, which relies on AddAlert having appended
                    // the new alert at the end.
                    editor._alertId = Guid.NewGuid();
                    editor.AddAlert(severityImage, fatalError ? AlertCategory.Error : warningCount > 0 ? AlertCategory.Warning : AlertCategory.Status, status, editor._alertId);
                    editor.Alerts.Last().Details = helpTopic;
                }
            }
        }

        /// <summary>
        /// Builds the alert text; a null or empty message returns null, and UpdateExecutionStatus
        /// then shows no alert.
        /// </summary>
        private static string FormatExecutionStatus(string message, bool fatalError, int warningCount, int iterationCount)
        {
            if (string.IsNullOrEmpty(message))
            {
                return null;
            }

            // Example: "Run" with a fatal error, 2 warnings and 10 iterations becomes "Run (" +
            // OneFatalError + And + "2" + Warnings + Detected + " (10" + Iterations + ")". With
            // exactly one warning the singular Warning string is used instead, and with neither
            // errors nor warnings the first group is left out.
            var showWarning = warningCount > 0;
            if (fatalError || showWarning)
            {
                message += LocalizationHelpers.NotLocalized(" (");
                if (fatalError)
                {
                    message += LocalizedStrings.DspDiagramControl_FormatExecutionStatus_OneFatalError;
                    if (showWarning)
                    {
                        message += LocalizedStrings.DspDiagramControl_FormatExecutionStatus_And;
                    }
                }

                if (showWarning)
                {
                    var plural = warningCount == 1 ? LocalizedStrings.DspDiagramControl_FormatExecutionStatus_Warning : LocalizedStrings.DspDiagramControl_FormatExecutionStatus_Warnings;
                    message += warningCount + plural;
                }

                message += LocalizedStrings.DspDiagramControl_FormatExecutionStatus_Detected;
            }

            // When iteration count is -1 we cannot retrieve it from the execution data we have, we will only show that information for FPGA only.
            if (iterationCount != -1)
            {
                message += LocalizationHelpers.NotLocalized(" (") + iterationCount + LocalizedStrings.DspDiagramControl_FormatExecutionStatus_Iterations + LocalizationHelpers.NotLocalized(")");
            }

            return message;
        }

        // Without clearing DspDiagram editor always provoked an ObjectDisposedException
        // during App.Current.Shutdown.
        private void OnUnloaded(object sender, EventArgs e)
        {
            FindReplaceControlHost.Children.Clear();
        }

        /// <inheritdoc />
        protected override void OnCleanup()
        {
            // The adorners are released before the base cleanup runs.
            _adorners.OnOwnerDispose();
            base.OnCleanup();
        }

        /// <summary>
        /// Shared gate for every create command and create method: the parameter must provide a
        /// CreateFromTerminalCommandParameter whose terminal is non-null and has a supported data
        /// type.
        /// </summary>
        private static bool CanCreate(object parameter)
        {
            WireableTerminal terminal = GetTerminal(parameter);
            return terminal is not null && DataTypeHelpers.IsSupportedDataType(terminal.DataType, true);
        }

        /// <summary>
        /// Input and output data ports differ only in direction and base name; both go through
        /// CreatePortAsync with a new DataPort.
        /// </summary>
        private async Task CreateInputAsync(object parameter)
        {
            await CreatePortAsync(parameter, NationalInstruments.SourceModel.Direction.Input, LocalizedStrings.DataPortViewModel_ChangeToInput_Label, () => DataPort.Create(ElementCreateInfo.ForNew));
        }

        private async Task CreateOutputAsync(object parameter)
        {
            await CreatePortAsync(parameter, NationalInstruments.SourceModel.Direction.Output, LocalizedStrings.DataPortViewModel_ChangeToOutput_Label, () => DataPort.Create(ElementCreateInfo.ForNew));
        }
        private async Task CreateParameterPortAsync(object parameter)
        {
            // Parameter ports are created as inputs; the creator lambda does not run here but
            // later, inside the merge callback, when CreateNodeCore invokes it.
            await CreatePortAsync(parameter, NationalInstruments.SourceModel.Direction.Input, LocalizedStrings.ParameterPort_BaseName, () =>
            {
                var parameterPort = ParameterPort.Create(ElementCreateInfo.ForNew);
                if (CanCreate(parameter))
                {
                    var terminal = GetTerminal(parameter);
                    // Domain values are looked up only when the terminal belongs to a
                    // DspMethodCall whose MethodType is non-null and is a function; the terminal's
                    // Description is used as the lookup key.
                    if (terminal?.Owner is DspMethodCall { MethodType: { } methodType } && methodType.IsFunction())
                    {
                        var domainValues = DspSignatureCacheMethodType.GetParameterPortDomainValues(methodType, terminal.Description).ToList();
                        if (domainValues.Any())
                        {
                            // Example: domain values 8, 16 and 32 give a Domain of the three
                            // values joined with SharedConstants.DataDelimiter and initial data
                            // "8", formatted with the invariant culture; with no domain values the
                            // port keeps its defaults.
                            var domainString = string.Join(SharedConstants.DataDelimiter, domainValues);
                            parameterPort.Domain = domainString;
                            parameterPort.DataInitialization.Data = domainValues.First().ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }

                return parameterPort;
            });
        }

        /// <summary>
        /// Numeric and graph probes share CreateOnDiagramProbeAsync and differ only in view mode.
        /// </summary>
        private async Task CreateNumericProbeAsync(object parameter)
        {
            await CreateOnDiagramProbeAsync(parameter, DataProbeViewMode.Numeric);
        }

        private async Task CreateGraphProbeAsync(object parameter)
        {
            await CreateOnDiagramProbeAsync(parameter, DataProbeViewMode.Graph);
        }

        private async Task CreateConstantAsync(object parameter)
        {
            // The terminal is fetched before the CanCreate check but is used only once that check
            // passes.
            var terminal = GetTerminal(parameter);
            if (!CanCreate(parameter))
            {
                return;
            }
            
            // The first argument is the task that builds the constant's merge script from the
            // terminal's current value; the callback later merges that script into the terminal's
            // diagram and returns the elements to place.
            var createMergeScriptAndMergeResult = new CreateMergeScriptAndMergeResult(
                LiteralHelpers.CreateConstantFromTerminalAsync(terminal, terminal.CurrentValue, null, true, true),
                mergeScript =>
                {
                    var elements = new List<Element>();
                    if (mergeScript != null)
                    {
                        var mergeResult = new MergeScriptResolver(MergeScript.FromResult(mergeScript, terminal.Host), terminal.Host).Merge(terminal.Diagram);
                        elements.AddRange(mergeResult.ElementsAdded);
                        // The first Literal among the merged elements gets a hidden label and the
                        // terminal's type, and its label is added to the returned list so both are
                        // placed together; without a Literal, only the merged elements are
                        // returned.
                        var literal = (Literal)elements.FirstOrDefault(x => x is Literal);
                        if (literal != null)
                        {
                            LabelHelpers.SetLabelVisible(literal, false);
                            SetNodeTypeAndData(terminal, literal, terminal.DataType);
                            elements.Add(literal.Label);
                        }
                    }

                    return elements;
                });

            // ConfigureAwait(true) resumes on the captured context after placement completes.
            await PlaceCreatedNodeAsync(createMergeScriptAndMergeResult, terminal).ConfigureAwait(true);
        }

        /// <summary>
        /// Ports are not built from a merge script: the callback creates the node directly through
        /// CreateNodeCore with a visible label on the right, then names it, sets its direction and
        /// fixes up its initial data with FixupPortBaseNode.
        /// </summary>
        private async Task CreatePortAsync(object parameter, NationalInstruments.SourceModel.Direction portDirection, string baseName, Func<PortBase> portCreator)
        {
            var terminal = GetTerminal(parameter);
            if (!CanCreate(parameter))
            {
                return;
            }

            var createMergeScriptAndMergeResult = new CreateMergeScriptAndMergeResult(null, mergeScript =>
            {
                var node = CreateNodeCore(terminal, LabelPosition.Right, true, portCreator.Invoke, createdNode =>
                {
                    ((PortBase)createdNode).Name = baseName;
                    ((PortBase)createdNode).Direction = portDirection;
                }, FixupPortBaseNode);

                // The node and its label are returned as the two elements to place.
                return new NationalInstruments.Core.TwoItemEnumerable<Element>(node, node.Label);
            });

            await PlaceCreatedNodeAsync(createMergeScriptAndMergeResult, terminal).ConfigureAwait(true);
        }

        /// <summary>
        /// Probes get a hidden label on the left and no property or fixup step, so CreateNodeCore
        /// does not set their type.
        /// </summary>
        private async Task CreateOnDiagramProbeAsync(object parameter, DataProbeViewMode viewMode)
        {
            var terminal = GetTerminal(parameter);
            if (!CanCreate(parameter))
            {
                return;
            }

            var createMergeScriptAndMergeResult = new CreateMergeScriptAndMergeResult(null, mergeScript =>
            {
                var node = CreateNodeCore(
                    terminal,
                    LabelPosition.Left,
                    false,
                    () => DataProbe.CreateDataProbe(viewMode),
                    null,
                    null);

                return node.ToEnumerable();
            });

            await PlaceCreatedNodeAsync(createMergeScriptAndMergeResult, terminal).ConfigureAwait(true);
        }

        /// <summary>
        /// Shared node creation routine to make sure all the data types and labels are shared.
        /// </summary>
        private Node CreateNodeCore(WireableTerminal terminal, LabelPosition labelPosition, bool labelVisible, CreateNode createNode, SetNodeProperties setNodeProperties, FixupNode fixupNode)
        {
            // Order matters: the node is added to the root diagram and positioned before its
            // properties and label are set, and its type and data are set only when a fixup is
            // supplied, right before that fixup receives the type actually chosen.
            var createdNode = createNode();
            AddNodeToDiagram(createdNode);
            PositionNodeOnDiagram(createdNode);
            setNodeProperties?.Invoke(createdNode);
            LabelHelpers.SetLabelPosition(createdNode, labelPosition);
            createdNode.Label.Visible = labelVisible;
            if (fixupNode != null)
            {
                var typeToUseForNode = SetNodeTypeAndData(terminal, createdNode, terminal.DataType);
                fixupNode(createdNode, typeToUseForNode);
            }

            return createdNode;
        }

        /// <summary>
        /// Delegate types for the three steps of CreateNodeCore: build, set properties and fix up.
        /// </summary>
        private delegate Node CreateNode();

        private void AddNodeToDiagram(Node createdNode)
        {
            // The node is added to the root diagram of the document's model, not to
            // terminal.Diagram.
            DspDiagramModel dspDiagramModel = (DspDiagramModel)((DspDiagramDocument)EditorInfo.Document).DspDiagramModel;
            dspDiagramModel.RootDiagram.AddChild(createdNode);
        }

        private void PositionNodeOnDiagram(Node createdNode)
        {
            // The current mouse point in the edit panel, snapped to the grid, becomes the node's
            // Top and Left.
            var centerPoint = UIPosition.GetCurrentMousePosition(Designer.EditPanel).GetPosition(Designer.EditPanel);
            centerPoint = Designer.EditPanel.RoundToGrid(centerPoint);

            createdNode.Top = centerPoint.Y;
            createdNode.Left = centerPoint.X;
        }

        private delegate void SetNodeProperties(Node node);

        private async Task PlaceCreatedNodeAsync(CreateMergeScriptAndMergeResult createMergeScriptAndMergeResult, WireableTerminal terminal)
        {
            // When the designer view model has no placement tool, nothing is placed and the task
            // completes at once.
            var placementViewModel = NationalInstruments.Design.PlacementViewModel.GetPlacementTool(Designer.ViewModel);
            if (placementViewModel != null)
            {
                await placementViewModel.PlaceAndWireAsync(createMergeScriptAndMergeResult, terminal, null, true).ConfigureAwait(true);
            }
        }

        private delegate void FixupNode(Node node, ValriTor dataType);

        /// <summary>
        /// Used only for ports; the initialization data type is set to the type that
        /// SetNodeTypeAndData chose.
        /// </summary>
        private static void FixupPortBaseNode(Node node, ValriTor dataType)
        {
            var fixedNode = node as PortBase;
            if (fixedNode != null)
            {
                fixedNode.DataInitialization.DataType = dataType;

                // Fixed arrays cannot be default initialized with empty arrays ({}) on the method,
                // we need to set the data on the port to the proper size of the fixed array data that has been changed
                // on the drag and drop.
                if (dataType.IsArray())
                {
                    // Example: a fixed array of three elements gets three default element values
                    // joined with SharedConstants.DataDelimiter as its initial data.
                    var formattedArrayData = CreateDefaultValuesFixedArray(dataType);
                    var defaultData = string.Join(SharedConstants.DataDelimiter, formattedArrayData);
                    fixedNode.DataInitialization.Data = defaultData;
                }
            }
        }

        /// <summary>
        /// Returns null when the parameter provides no CreateFromTerminalCommandParameter.
        /// </summary>
        private static WireableTerminal GetTerminal(object commandParameter)
        {
            return commandParameter.QueryService<CreateFromTerminalCommandParameter>().FirstOrDefault()?.Terminal;
        }

        /// <summary>
        /// Ports and array literals may receive a converted fixed-size array type, which is
        /// returned; ArrayLiteral is tested before Literal, so an ArrayLiteral takes the array path
        /// even if it would also match Literal.
        /// </summary>
        private static ValriTor SetNodeTypeAndData(WireableTerminal terminal, Node createdNode, ValriTor newNodeDataType)
        {
            if (createdNode is PortBase portBaseNode)
            {
                return SetPortTypeAndData(terminal, portBaseNode, newNodeDataType);
            }

            if (createdNode is ArrayLiteral arrayLiteral)
            {
                return SetArrayLiteralTypeAndData(terminal, newNodeDataType, arrayLiteral);
            }

            if (createdNode is Literal literal)
            {
                SetLiteralTypeAndData(terminal, literal);
            }

            // Literals and all other nodes reach this line: the node's first terminal gets the
            // source terminal's type, and that type is also the return value.
            return createdNode.Terminals.First().DataType = terminal.DataType;
        }

        private static void SetLiteralTypeAndData(WireableTerminal terminal, Literal literal)
        {
            // Numeric literals are also switched to integer interpretation.
            literal.DataType = terminal.DataType;
            if (literal.ModelBehavior is INumericBehavior numericBehavior)
            {
                numericBehavior.Interpretation = LiteralInterpretation.Integer;
            }
        }

        private static ValriTor SetArrayLiteralTypeAndData(WireableTerminal terminal, ValriTor newNodeDataType, ArrayLiteral arrayLiteral)
        {
            // A type that is not a fixed-size array is replaced by one with the source terminal's
            // element type and a size derived from the literal's current type.
            if (!newNodeDataType.IsFixedSizeArray())
            {
                newNodeDataType = CreateFixedSizeArrayType(terminal, arrayLiteral.DataType);
            }

            UpdateArrayLiteralTypeAndData(arrayLiteral, newNodeDataType);
            return newNodeDataType;
        }

        private static ValriTor SetPortTypeAndData(WireableTerminal terminal, PortBase portBaseNode, ValriTor newNodeDataType)
        {
            // If the terminal is the debug graph or numeric terminal, just use the original data of the array.
            if (newNodeDataType.IsArray() && !newNodeDataType.IsFixedSizeArray())
            {
                // Only arrays that are not yet fixed-size are converted; scalars and fixed arrays
                // are used as given.
                newNodeDataType = CreateFixedSizeArrayType(terminal, newNodeDataType);
            }

            portBaseNode.DataType = newNodeDataType;
            return newNodeDataType;
        }

        private static void UpdateArrayLiteralTypeAndData(ArrayLiteral arrayLiteral, ValriTor newNodeDataType)
        {
            // The element type and the representation type are both taken from the same fixed-size
            // type.
            arrayLiteral.ArrayElement.DataType = newNodeDataType.GetElementTypeIfArrayUsingEphemeral();
            arrayLiteral.RepresentationType = newNodeDataType;
        }

        private static object[] CreateDefaultValuesFixedArray(ValriTor arrayDataType)
        {
            var innerType = arrayDataType.GetElementTypeIfArrayUsingEphemeral();
            // Example: a one-dimensional fixed array of size 4 yields four default values of its
            // element type; any other array type yields two.
            uint fixedArraySize = (uint)(arrayDataType.IsOneDimFixedSizeArray() ? arrayDataType.GetOneDimFixedSize() : 2);
            var formattedArrayData = new object[fixedArraySize];
            for (int i = 0; i < fixedArraySize; i++)
            {
                formattedArrayData.SetValue(innerType.CreateDefaultValue(), i);
            }

            return formattedArrayData;
        }

        private static ValriTor CreateFixedSizeArrayType(WireableTerminal terminalForInnerType, ValriTor arrayDataType)
        {
            // Example: a terminal of array type and a variable-size arrayDataType give a fixed
            // array of two elements; a one-dimensional fixed arrayDataType of size 6 gives six.
            // The element type always comes from the terminal, and the size from arrayDataType.
            long fixedArraySize = (uint)(arrayDataType.IsOneDimFixedSizeArray() ? arrayDataType.GetOneDimFixedSize() : 2);
            return terminalForInnerType.DataType.GetElementTypeIfArrayUsingEphemeral().MakeFixedSizeArray(fixedArraySize);
        }

        /// <summary>
        /// Creates the context menu for the specified model.
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="sourceVisual">The source visual.</param>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            // The context is cast to CreateContextMenuRoutedEventArgs; with no view model no menu
            // content is added.
            var createContextMenuArgs = (CreateContextMenuRoutedEventArgs)context;
            var viewModel = createContextMenuArgs.ViewModelSource;
            if (viewModel == null)
            {
                return;
            }

            var terminalRef = viewModel.Model as WireableTerminal;
            // A terminal with an unsupported data type gets no menu entries at all.
            if(terminalRef is not null && !DataTypeHelpers.IsSupportedDataType(terminalRef.DataType, true))
            {
                return;
            }

            // Diagram background commands; their weights order them within the menu.
            if (viewModel.Model is Diagram)
            {
                createContextMenuArgs.AddCommands(new ICommandEx[]
                {
                    new ShellCommandInstance(DataflowDocument.CreateNewSubdiagramAndMethodCallCommand) { Weight = .1 },
                    new ShellCommandInstance(DataflowDocument.CreateNewCommentCommand) { Weight = .2 },
                    new ShellCommandInstance(DocumentCommands.ShowErrors) { Weight = 1.1 },
                    new ShellCommandInstance(DocumentCommands.ShowGridlines) { Weight = 1.2 },
                    new ShellCommandInstance(DocumentCommands.ShowDocumentPropertiesCommand) { Weight = 2.1 }
                });
            }
            else if (viewModel.Model is Wire)
            {
                // Wires reuse the VI diagram wire menu plus the selection properties command.
                createContextMenuArgs.AddCommands(VIDiagramControl.CreateWireMenu(this));
                createContextMenuArgs.Add(new ShellCommandInstance(DocumentCommands.ShowSelectionPropertiesCommand));
            }
            else if (viewModel.Model is WireableTerminal terminal && DataTypeHelpers.IsSupportedDataType(terminal.DataType, true))
            {
                // Commands come only from a terminal owner that implements
                // ITerminalContextMenuNode, otherwise the list stays empty; each command is added
                // with the parameter's AssociatedVisual and weight 0.1.
                var createFromTerminalCommandParameter = new CreateFromTerminalCommandParameter(terminal);
                var commands = Enumerable.Empty<ICommandEx>();

                if (terminal.Owner is ITerminalContextMenuNode terminalOwner)
                {
                    commands = terminalOwner.EnumerateTerminalContextMenuCommands(terminal).ToArray();
                }

                commands.SafeForEach(command =>
                {
                    AddContextMenuCommand(createContextMenuArgs, command, createFromTerminalCommandParameter.AssociatedVisual, .1);
                });
            }
        }

        /// <summary>
        /// Carries the terminal that a create action works from; GetTerminal reads it back through
        /// QueryService.
        /// </summary>
        private class CreateFromTerminalCommandParameter : BaseCommandParameter
        {
            public CreateFromTerminalCommandParameter(WireableTerminal terminal)
            {
                Terminal = terminal;
            }

            public WireableTerminal Terminal { get; }
        }

        private static void AddContextMenuCommand(ICommandPresentationContext contextMenu, ICommandEx command, object commandParameter, double weight)
        {
            // Wraps the command with its parameter and weight as one menu entry.
            var item = new ShellCommandInstance(command, commandParameter) { Weight = weight };
            contextMenu.Add(item);
        }

        #region Base Overrides

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            var document = (DspDiagramDocument)EditorInfo.Document;
            // The data context is set to the view model found or created for the model's root
            // diagram; when none is returned, the data context is left unchanged.
            var diagramViewModel = this.Designer.ViewModel.FindOrCreateViewModelForModel(ViewModel, document.DspDiagramModel.RootDiagram);
            if (diagramViewModel != null)
            {
                NationalInstruments.Core.DataContext.SetDataContext((FrameworkElement)this, diagramViewModel);
            }

            document.AddCommandBindings(this);

            // Node execution properties and terminal token counts adorners are always added; wire
            // buffer depth adorners are added only for FPGA targets, as is the matching toolbar
            // command in CreateCommandContentForDocument.
            var nodeExecutionPropertiesAdornerSet = new NodeExecutionPropertiesAdornerSet(AdornerManager,
                Designer, DspDiagramDocument.ShowNodeExecutionPropertiesDependencyPropertyName);
            _adorners.Add(nodeExecutionPropertiesAdornerSet);

            var tokenAdornerSet = new TerminalTokenCountAdornerSet(AdornerManager, Designer,
                DspDiagramDocument.ShowTerminalTokenCountsDependencyPropertyName);
            _adorners.Add(tokenAdornerSet);

            if (document.Definition.IsFpgaTarget())
            {
                var adornerSet = new WireBufferDepthAdornerSet(AdornerManager, Designer, DspDiagramDocument.ShowWireBufferDepthsDependencyPropertyName);
                _adorners.Add(adornerSet);
            }

            // Visuals already present get adorners now, from a copied list; visuals added later
            // are handled by the handlers subscribed in OnApplyTemplate.
            foreach (var childElementViewModel in Designer.ViewModel.ViewModels.ToList())
            {
                _adorners.AddAdornersToVisual(childElementViewModel.View);
            }

            Unloaded += OnUnloaded;
        }

        private void DspDiagramModelVisualAdded(object sender, RoutedEventArgs e)
        {
            var args = (ModelVisualAddedEventArgs)e;
            _adorners.AddAdornersToVisual(args.ViewModel.View);
        }

        private void DspDiagramModelVisualRemoving(IViewModel viewModel)
        {
            _adorners.RemoveAdornersFromVisual(viewModel.View);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Keeps adorners in step with the designer: added visuals receive them, and removed
            // view models have theirs taken off.
            DesignerEditControl.AddModelVisualAddedHandler(Designer, DspDiagramModelVisualAdded);
            Designer.ViewModel.ViewModelRemoved += DspDiagramModelVisualRemoving;
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // Run, Pause and Abort are routed through the designer; Run and Abort use the
                    // NoMask visual factory.
                    context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(DebuggingCommands.Run, this), ShellToolBarButtonVisualFactory.NoMask);
                    context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(DebuggingCommands.Pause, this));
                    context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(DebuggingCommands.Abort, this), ShellToolBarButtonVisualFactory.NoMask);
                }

                // Highlight execution is taken out of the toolbar content added by the base call.
                context.Remove(DebuggingCommands.HighlightExecution);

                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                using (context.AddGroup(ShellCommands.AnnotationsGroupCommand, DropDownButtonLayoutFactory.ForToolBarDropDownStaysOpen))
                {
                    if (FixedPointConversionCommands.IsFloatToFixedActivated(Host))
                    {
                        context.Add(FixedPointConversionCommands.ShowNumericTypeCommand);
                    }

                    // The weight starts from ShowNumericTypeCommand's weight whether or not that
                    // command was added, so the options below follow its position.
                    var weight = FixedPointConversionCommands.ShowNumericTypeCommand.Weight;
                    AddCommand(context, ShowNodeExecutionPropertiesCommand, ref weight);
                    AddCommand(context, ShowTerminalTokenCountsCommand, ref weight);

                    if (((DspDiagramDocument)EditorInfo.Document).Definition.IsFpgaTarget())
                    {
                        AddCommand(context, ShowWireBufferDepthsCommand, ref weight);
                    }

                    context.Add(CommandHelpers.CreateAdjacentSeparator(DocumentCommands.ShowErrors, false));
                    context.Add(DocumentCommands.ShowErrors);
                    context.Add(DocumentCommands.ShowCompileWarnings);
                    context.Add(DocumentCommands.ShowDeploymentWarnings);
                }
            }
        }

        private static void AddCommand(ICommandPresentationContext context, ICommandEx command, ref double weight)
        {
            // Example: starting from weight w, the three options get w + 0.01, w + 0.02 and w +
            // 0.03.
            weight += 1 * 10.0 / 1000.0;
            context.Add(command.SetWeight(weight));
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // A WindowZoom change is passed on to every adorner set.
            if (e.Property.Name.Equals(LocalizationHelpers.NotLocalized("WindowZoom")))
            {
                try
                {
                    _adorners.Zoom((double)e.NewValue);
                }
                catch (InvalidCastException)
                {
                    // Ignore exception when value is not a double.
                }
            }
        }

        /// <inheritdoc />
        protected override NationalInstruments.Design.IDesignerToolViewModel CreateDefaultTool()
        {
            // The default tool combines navigation with panning on a modifier, placement, wiring,
            // text, selection and debugging tools, plus a fixed-point conversion tool created
            // through the host.
            return new NationalInstruments.Design.AutoToolViewModel(
                new Collection<NationalInstruments.Design.IDesignerToolViewModel>()
                {
                    new NationalInstruments.Design.NavigateToolViewModel() { PanOnModifier = true },
                    new NationalInstruments.Design.PlacementViewModel(),
                    new NationalInstruments.Design.WiringToolViewModel(),
                    new NationalInstruments.Design.TextToolViewModel(),
                    new NationalInstruments.Design.SelectionToolViewModel(),
                    new DebuggingToolViewModel(),
                    Host.CreateInstance<FixedPointConversionToolViewModel>()
                });
        }
        #endregion

        /// <summary>
        /// The designer view model's adorner manager, shared by every adorner set built in
        /// Initialize.
        /// </summary>
        private NationalInstruments.Design.AdornerManager AdornerManager
        {
            get
            {
                return this.Designer.ViewModel.AdornerManager;
            }
        }

        #region Context Palette
        /// <summary>
        /// Returns the palette items of each of the context palette types asked for, in order.
        /// </summary>
        IEnumerable<NationalInstruments.Design.IPaletteItemViewModel> IDocumentContextPaletteProvider.GetDocumentSpecificPaletteItemsForElement(IEnumerable<ContextPaletteType> contextPaletteTypes, NationalInstruments.Design.IElementViewModel viewModel)
        {
            // Results for each palette type are concatenated in the order requested and
            // materialized into a list.
            return contextPaletteTypes.SelectMany(type => GetDocumentSpecificPaletteItemsForElement(type, viewModel)).ToList();
        }

        /// <summary>
        /// Returns a collection of crossDocument common palette items.
        /// </summary>
        public IEnumerable<NationalInstruments.Design.IPaletteItemViewModel> GetDocumentSpecificPaletteItemsForElement(ContextPaletteType contextPaletteType, NationalInstruments.Design.IElementViewModel viewModel)
        {
            // Three images, for constant, input terminal and output terminal in that order, loaded
            // from the VIDiagramControl resources.
            IEnumerable<ImageSource> listOfImages = new[] { "CreateConstants", "CreateInputTerminal", "CreateOutputTerminal" }
                .Select(x => $"{x}.png")
                .Select(name => ResourceHelpers.LoadBitmapImage(typeof(VIDiagramControl), LongPath.Combine("Design/Resources/", name)))
                .ToList();
            // Zip pairs commands and images by position; for parameter terminals only the first
            // two images are used, so the parameter port command shows the input terminal image.
            var commandImagesOut = EnumerableHelper.Zip(new[] { _createMultirateConstantCommand, _createInputPortCommand, _createOutputPortCommand }, listOfImages);
            var commandImagesParameter = listOfImages.Take(2);
            var commandImagesParameterPortOnly = EnumerableHelper.Zip(new[] { _createMultirateConstantCommand, _createParameterPortCommand }, commandImagesParameter);
            // The wire is either the element itself or its owner when the element is part of a
            // wire.
            var wire = viewModel.Element as Wire ?? viewModel.Element?.Owner as Wire;
            // For a wire, the check passes if any connected terminal is a parameter terminal;
            // without a wire it applies to the element itself.
            var isParameterPortConnectedTerminal = wire?.ConnectedWireableTerminals.Any(terminal => DspDiagramHelpers.IsParameterTerminal(terminal)) ?? DspDiagramHelpers.IsParameterTerminal(viewModel.Element);

            Func<KeyValuePair<ICommandEx, ImageSource>, NationalInstruments.Design.IPaletteItemViewModel> createPaletteItemViewModelSelector = pair => CreatePaletteItemViewModel(viewModel, pair.Key, pair.Value);

            switch (contextPaletteType)
            {
                // Callout: a wire with an invalid type gives nothing; a parameter connection gives
                // the constant and parameter port items; otherwise the constant, input, output and
                // debug items are offered.
                case ContextPaletteType.Callout:
                    if (wire != null && !DataTypeIsValidForContextPalette(wire.DataType))
                    {
                        return Enumerable.Empty<NationalInstruments.Design.IPaletteItemViewModel>();
                    }

                    if (isParameterPortConnectedTerminal)
                    {
                        return commandImagesParameterPortOnly.Select(createPaletteItemViewModelSelector);
                    }

                    return commandImagesOut.Select(createPaletteItemViewModelSelector).Append(GetDebugPalette(viewModel));
                case ContextPaletteType.Open:
                    {
                        // Open checks the type of the element when it is a terminal, instead of a
                        // wire's type.
                        var terminalElement = viewModel.Element as Terminal;
                        if (terminalElement != null && !DataTypeIsValidForContextPalette(terminalElement.DataType))
                        {
                            return Enumerable.Empty<NationalInstruments.Design.IPaletteItemViewModel>();
                        }

                        if (isParameterPortConnectedTerminal)
                        {
                            return commandImagesParameterPortOnly.Select(createPaletteItemViewModelSelector);
                        }

                        return commandImagesOut.Select(createPaletteItemViewModelSelector).Append(GetDebugPalette(viewModel));
                    }
            }

            // Any other palette type produces no items.
            return Enumerable.Empty<NationalInstruments.Design.IPaletteItemViewModel>();
        }

        private bool DataTypeIsValidForContextPalette(ValriTor type)
        {
            // A type must be supported and must not be malformed.
            return DataTypeHelpers.IsSupportedDataType(type, true) && !type.IsMalformedType();
        }

        private NationalInstruments.Design.IPaletteItemViewModel CreatePaletteItemViewModel(NationalInstruments.Design.IElementViewModel viewModel, ICommandEx command, ImageSource image)
        {
            // Dragging this leaf runs the creation for its command against the same view model;
            // both drag arguments are ignored.
            return new NationalInstruments.Design.CustomPaletteItemViewModel
            {
                Image = image,
                Name = command.LabelTitle,
                IsLeaf = true,
                AsyncDraggingAction = (b, p) => HandleCreateFromContextPaletteAsync(viewModel, command)
            };
        }

        private System.Threading.Tasks.Task HandleCreateFromContextPaletteAsync(NationalInstruments.Design.IElementViewModel viewModel, ICommandEx command)
        {
            WireableTerminal wireableTerminal = null;
            // On a wire the output-direction terminal is preferred, falling back to an
            // input-direction one; with neither, or an element that is not a wireable terminal,
            // the terminal stays null and the create method stops at its CanCreate check.
            if (viewModel is NationalInstruments.Design.WireViewModel wireViewModel)
            {
                wireableTerminal = wireViewModel.Wire.ConnectedWireableTerminals.FirstOrDefault(x => x.Direction == NationalInstruments.SourceModel.Direction.Output);
                if (wireableTerminal == null)
                {
                    wireableTerminal = wireViewModel.Wire.ConnectedWireableTerminals.FirstOrDefault(x => x.Direction == NationalInstruments.SourceModel.Direction.Input);
                }
            }
            else
            {
                if (viewModel.Element is WireableTerminal wireableTerminalElement)
                {
                    wireableTerminal = wireableTerminalElement;
                }
            }

            var option = new CreateFromTerminalCommandParameter(wireableTerminal);

            // A command with no entry in the map raises NotSupportedException.
            if (!_commandToNodeCreateMethodMap.ContainsKey(command))
            {
                throw new NotSupportedException($"The '{command.LabelTitle}' command is not supported.");
            }

            return _commandToNodeCreateMethodMap[command]?.Invoke(option);
        }
        private NationalInstruments.Design.IPaletteItemViewModel GetDebugPalette(NationalInstruments.Design.IElementViewModel viewModel)
        {
            // The debug category is looked up by id, and its children are rebuilt so that only the
            // children named "Numeric Probe" and "Graph Probe" remain, each rebound to this
            // editor's probe command with its original image.
            var debugPaletteItem = ContextPaletteHelper.GetIdToPaletteItemConverter(this)("NI.LabVIEW.DspDiagram:PaletteCategory.Debug");
            ObservableCollection<NationalInstruments.Design.IPaletteItemViewModel> collection = new ObservableCollection<NationalInstruments.Design.IPaletteItemViewModel>();
            foreach (NationalInstruments.Design.IPaletteItemViewModel child in debugPaletteItem.Children)
            {
                switch (child.Name)
                {
                    case "Numeric Probe":
                        collection.Add(CreatePaletteItemViewModel(viewModel, _createNumericProbeCommand, child.Image));
                        break;
                    case "Graph Probe":
                        collection.Add(CreatePaletteItemViewModel(viewModel, _createGraphProbeCommand, child.Image));
                        break;
                }
            }

            // The replacements are collected first and swapped in afterwards, because the loop
            // reads Children while building them.
            debugPaletteItem.Children.Clear();
            debugPaletteItem.Children.AddRange(collection);
            return debugPaletteItem;
        }
        #endregion
    }
}
