using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using FillRule = System.Windows.Media.FillRule;
using RotateTransform = System.Windows.Media.RotateTransform;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel for a constant that his docked to a node
    /// </summary>
    public class DockedConstantViewModel : ViewElementViewModel, ICustomizeTerminalAdornerProvider
    {
        /// <summary>
        /// Resource names below are joined onto the folder path by BuildResourcePath, so each must
        /// match an image file name under that folder.
        /// </summary>
        internal const string DockedConstantBackgroundResourceName = "DockedConstantBackground";
        internal const string DockedConstantDefaultForegroundResourceName = "DockedConstantDefaultValForeground";
        internal const string DockedConstantEditedForegroundResourceName = "DockedConstantEditedValForeground";
        internal const string DockedConstantTypedefOverlayResourceName = "DockedConstantTypedefOverlay";

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="constant">The constant</param>
        public DockedConstantViewModel(Wireable constant)
            : base(constant)
        {
            // The constant observes its node terminal and that terminal's owner so that side or
            // template changes on the node reach ModelPropertyChanged and can re-rotate the
            // visual. When the constant is not wired to a node input at construction, nothing is
            // observed.
            var terminal = ConnectedNodeTerminal;
            if (terminal != null)
            {
                NotificationManager.AddObserver(terminal, this);
                var owner = terminal.Owner;
                if (owner != null)
                    NotificationManager.AddObserver(owner, this);
            }
        }

        /// <summary>
        /// Gets the input terminal on the node model for which we are docked
        /// </summary>
        public WireableTerminal ConnectedNodeTerminal
        {
            get { return LiteralHelpers.GetNodeInputTerminal(OutputTerminal); }
        }

        /// <summary>
        /// Gets this model typed as a constant
        /// </summary>
        public IConfiguredValueProvider Constant
        {
            get { return (IConfiguredValueProvider)Element; }
        }

        private IEnumerable<IConfiguredValueProvider> Constants
        {
            get { return Elements.Cast<IConfiguredValueProvider>(); }
        }

        /// <summary>
        /// Gets the singular data type for this constant (or ValriTor.Unset when not unique)
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                if (Constant != null)
                {
                    var firstType = Constant.DataType;
                    // With a multi-selection, the type is returned only when every selected
                    // constant shares it. One mismatch yields ValriTor.Unset, which then drives the
                    // mask brush and the default-value comparison.
                    if (Constants != null && !Constants.Any(model => !model.DataType.Equals(firstType)))
                        return firstType;
                }

                return ValriTor.Unset;
            }
        }

        /// <summary>
        /// Prevent the constant from being selected
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public override bool IsSelectable(PlatformVisual source)
        {
            return false;
        }

        /// <summary>
        /// True only when the constant's value equals the default of the node input at the far end
        /// of its wire. Any missing link (no wire, no other terminal, type mismatch, null value or
        /// null default) gives false, which selects the "edited" foreground.
        /// </summary>
        public bool HasConnectedTerminalDefaultValue
        {
            get
            {
                if (OutputTerminal.ConnectedTerminal != null)
                {
                    // The constant is attached to a wire terminal.
                    //  Check to see if the wire is connected to any other terminals and if those terminals have default values
                    var wire = OutputTerminal.ConnectedTerminal.Connectable as Wire;
                    if (wire != null)
                    {
                        // The wire's own terminal that is not attached to this constant is the end
                        // leading to the node input. Only the first such terminal is checked.
                        var otherTerminal = wire.WireTerminals.FirstOrDefault(terminal => terminal.ConnectedTerminal != (NationalInstruments.SourceModel.Terminal)OutputTerminal);
                        if (otherTerminal != null)
                        {
                            var connectedTerminal = otherTerminal.ConnectedWireableTerminal;
                            if (connectedTerminal != null)
                            {
                                if (Constant != null)
                                {
                                    var dataType = DataType;
                                    // The type comparison ignores modifiers, so a constant and an
                                    // input that differ only in modifiers still compare their
                                    // values.
                                    if (dataType.EqualsWithoutModifiers(connectedTerminal.DataType))
                                    {
                                        if (Constant.Value != null && connectedTerminal.DefaultValue != null)
                                        {
                                            try
                                            {
                                                return DataServices.AreDataValuesComparableAndEquivalent(dataType, Constant.Value, connectedTerminal.DefaultValue, out var result) && result;
                                            }
                                            catch (Exception ex)
                                            {
                                                // Comparing values can throw for some types.
                                                // Exceptions the helper allows are reported as "not
                                                // default" so rendering keeps going, and all others
                                                // are rethrown.
                                                if (ExceptionHelper.ShouldExceptionBeCaught(ex))
                                                {
                                                    return false;
                                                }

                                                throw;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the model element typed specifically as a docked contant
        /// </summary>
        public Literal Model
        {
            get { return (Literal)Element; }
        }

        private WireableTerminal OutputTerminal
        {
            get { return Model.OutputTerminal; }
        }

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Layer order matters. The background is drawn first, then the type-coloured
                // foreground, then the typedef overlay on top when the constant is linked to a
                // type definition.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource),
                        BuildResourcePath(DockedConstantBackgroundResourceName))
                };

                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), ForegroundResourcePath),
                    MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType)
                };

                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommonResource),
                            BuildResourcePath(DockedConstantTypedefOverlayResourceName))
                    };
                }
            }
        }

        /// <summary>
        /// This property returns the string for the resource path for the rendered node.
        /// </summary>
        private string ForegroundResourcePath
        {
            get
            {
                if (HasConnectedTerminalDefaultValue)
                {
                    return BuildResourcePath(DockedConstantDefaultForegroundResourceName);
                }
                else
                {
                    return BuildResourcePath(DockedConstantEditedForegroundResourceName);
                }
            }
        }

        /// <summary>
        /// This property returns the string for the resource path for the rendered node.
        /// </summary>
        private static string BuildResourcePath(string resourceName)
        {
            return $"Resources/Diagram/DockedConstants/{resourceName}";
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "DataType"
                || propertyName == "Data"
                || propertyName == "SelectedMethodCallTarget")
            {
                // DataSource is raised only once a visual exists. Before that there is no binding
                // to refresh.
                if (View != PlatformVisual.NullVisual)
                {
                    NotifyPropertyChanged("DataSource");
                }
            }
            else if (propertyName == "Template")
            {
                // A template change can move the node terminal to another side, so the rotation is
                // recomputed.
                UpdateRotationAngle();
            }
        }
    
        /// <summary>
        /// Creates a visual control to display this element
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <returns>A platform special visual class</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new DockedConstantControl();
        }

        protected override void OnBoundsChanged()
        {
            base.OnBoundsChanged();
            // A bounds change may follow a terminal side change, so the rotation is refreshed here
            // too.
            UpdateRotationAngle();
        }

        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            args.Add(TerminalConstantsCommands.UndockConstantCommand);
        }

        /// <summary>
        /// Starts at 0, the Left-side angle, which matches the initial RotateTransform(0). That is
        /// why a Left terminal raises no change notification at first.
        /// </summary>
        private double _angle;

        /// <summary>
        /// The current angle for the visual
        /// </summary>
        public double RotateAngle => _angle;

        /// <summary>
        /// Re-calculate the rotation angle.
        /// </summary>
        public void UpdateRotationAngle()
        {
            var terminal = ConnectedNodeTerminal;
            if (terminal != null)
                UpdateRotationAngle(terminal);
        }

        protected override void VisualTransformsConstructed()
        {
            // The shared rotation is added before the base class finishes building the transforms,
            // and later angle updates mutate this same instance.
            VisualTransforms.Children.Add(RotateTransform);
            base.VisualTransformsConstructed();
        }

        private void UpdateRotationAngle(WireableTerminal terminal)
        {
            // The angles turn a left-facing glyph toward the terminal side, for example Bottom
            // gives 90 and Right gives 180. Any other side keeps 0.
            var angle = 0.0;
            switch (terminal.Side)
            {
                case TerminalSide.Left:
                    angle = 0;
                    break;
                case TerminalSide.Bottom:
                    angle = 90;
                    break;
                case TerminalSide.Top:
                    angle = -90;
                    break;
                case TerminalSide.Right:
                    angle = 180;
                    break;
            }

            // The transform is written and the notification raised only when the angle actually
            // changes, which avoids redundant layout on each bounds change.
            if (_angle != angle)
            {
                _angle = angle;
                RotateTransform.Angle = _angle;
                NotifyPropertyChanged("RotateAngle");
            }
        }

        private RotateTransform _rotateTransform;

        private RotateTransform RotateTransform
        {
            get
            {
                // Created lazily, because VisualTransformsConstructed or UpdateRotationAngle may
                // run first, and both must see the same instance.
                if (_rotateTransform == null)
                {
                    _rotateTransform = new RotateTransform(0);
                }

                return _rotateTransform;
            }
        }

        /// <summary>
        /// Resolves a literal from the view model itself. Failing that, it tries a terminal's
        /// owning literal, then the value provider wired to that terminal. It returns null when
        /// none is a Literal.
        /// </summary>
        private static Literal GetDockableConstant(IViewModel viewModel)
        {
            var constant = viewModel.Model as Literal;

            if (constant == null)
            {
                if (viewModel.Model is WireableTerminal terminal)
                {
                    constant = terminal.Wireable as Literal;

                    if (constant == null)
                    {
                        constant = terminal.GetConnectedValueProvider() as Literal;
                    }
                }
            }

            return constant;
        }

        /// <summary>
        /// Returns an enumeration of all the wired input terminals
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public static IEnumerable<WireableTerminal> GetWiredInputTerminals(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                if (viewModel.Model is Wireable element)
                {
                    return element.GetWiredInputTerminals();
                }
            }

            return Enumerable.Empty<WireableTerminal>();
        }

        /// <summary>
        /// Returns a value indicating whether this view model can have constants docked to it
        /// </summary>
        /// <param name="viewModel">The view model</param>
        /// <returns><see langword="true" /> if this instance can have constants docked to it</returns>
        public static bool CanDockConstant(IViewModel viewModel)
        {
            // A null view model, or one with no literal to resolve, gives false.
            return viewModel != null ? CanDockConstant(GetDockableConstant(viewModel)) : false;
        }

        /// <summary>
        /// Returns a value indicating whether this view model can have constants docked to it
        /// </summary>
        /// <returns><see langword="true" /> if this instance can have constants docked to it</returns>
        public static bool CanDockConstant(Literal constant)
        {
            if (constant == null)
                return false;

            var terminal = constant.OutputTerminal;
            var input = LiteralHelpers.GetNodeInputTerminal(terminal);
            // The constant's output terminal and the node input it feeds are both passed, and the
            // final false argument is the same in every docking check here.
            return LiteralHelpers.CanDockConstantToNode(terminal, input, false);
        }

        /// <summary>
        /// Gets a value if the wired terminals of the given view model can have a constant docked to them
        /// </summary>
        public static bool CanDockConstants(IViewModel viewModel)
        {
            foreach (var terminal in GetWiredInputTerminals(viewModel))
            {
                // True as soon as any wired input has a value provider that can be docked, so this
                // does not require that all of them can.
                if (LiteralHelpers.CanDockConstantToNode(terminal.GetConnectedValueProvidersTerminal(), terminal, false))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Docks a constant on a node
        /// </summary>
        /// <param name="viewModel"></param>
        public static void DockConstant(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                var constant = GetDockableConstant(viewModel);
                // Make sure the constant is not already a docked constant
                if (constant != null && constant.Facade != "DockedConstantFacade")
                {
                    // The helper performs the change inside a transaction, so it is undoable as
                    // one step.
                    LiteralHelpers.DockConstantTransacted(constant);
                }
            }
        }

        public static void DockConstants(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                LiteralHelpers.DockConstantsTransacted(viewModel.Model as Wireable);
            }
        }

        /// <summary>
        /// Determines whether the constant can be undocked.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>System.Boolean.</returns>
        public static bool CanUndockConstant(IViewModel viewModel)
        {
            return viewModel != null ? CanUndockConstant(GetDockableConstant(viewModel)) : false;
        }

        /// <summary>
        /// Determines whether the constant can be undocked.
        /// </summary>
        /// <param name="constant">The constant model.</param>
        /// <returns>
        ///   <c>true</c> if the specified view model is certain type of constant can be undocked; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanUndockConstant(Wireable constant)
        {
            return constant is IConfiguredValueProvider && constant.Facade == "DockedConstantFacade";
        }

        /// <summary>
        /// Determines whether any of the constants connected to the view model's input terminals can be undocked.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>
        ///   <c>true</c> if a docked constant is connected; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanUndockConstants(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                if (viewModel.Model is Wireable element)
                {
                    foreach (var input in element.InputTerminals)
                    {
                        var connectedWireable = input.GetConnectedValueProvider() as Wireable;
                        if (connectedWireable != null && connectedWireable.Facade == "DockedConstantFacade")
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Undocks a constant on a node
        /// </summary>
        /// <param name="viewModel"></param>
        public static void UndockConstant(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                // GetDockableConstant may return null here, and that null is handed straight to
                // the helper.
                LiteralHelpers.UndockConstantTransacted(GetDockableConstant(viewModel));
            }
        }

        /// <summary>
        /// Undocks all the constants on a node
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public static void UndockConstants(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                // For a node view model, the view model's SortedInputTerminals order is used.
                // Other wireables use their wired input terminals from the model.
                if (viewModel is NodeViewModel nodeViewModel)
                {
                    var terminals = nodeViewModel.SortedInputTerminals;
                    LiteralHelpers.UndockConstantsTransacted(nodeViewModel.Model, terminals);
                }
                else if (viewModel.Model is Wireable element)
                {
                    LiteralHelpers.UndockConstantsTransacted(element, element.GetWiredInputTerminals());
                }
            }
        }

        /// <summary>
        /// Overrides the base method and sets the context help services, if there is a connected node terminal.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Help is borrowed from the node terminal's view model, so hovering the docked
            // constant shows the input's help. First() throws if that view model lacks any of the
            // three services.
            var terminalViewModel = EditControl.TryGetViewModelForModel(ConnectedNodeTerminal);
            if (terminalViewModel != null)
            {
                SetService(terminalViewModel.QueryService<ContextualHelp.IContextHelpInfoService>().First());
                SetService(terminalViewModel.QueryService<ContextualHelp.IContextHelpHtmlService>().First());
                SetService(terminalViewModel.QueryService<ContextualHelp.IContextHelpNodeVisualService>().First());
            }
        }

        /// <summary>
        /// Gets the custom wiring terminal adorner
        /// </summary>
        /// <param name="adornedElement">The model element for the adorner</param>
        /// <param name="tool">The wiring tool</param>
        /// <param name="mousePosition">The dubious "HACK" position</param>
        /// <returns>The custom wiring terminal adorner</returns>
        public WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
        {
            return new DockedLiteralWiringTerminalAdorner(adornedElement, tool, mousePosition);
        }
    }
}
