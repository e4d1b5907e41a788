namespace NationalInstruments.MocCommon.Design
{
    using Compiler;
    using NationalInstruments.Compiler;
    using DataManagement.Design;
    using DataManagement.SourceModel;
    using SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.Design;
    using MocCommon.Execution;
    using NationalInstruments.Core;
    using Shell;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;
    using DataTypes;
    using ExecutionFramework;

    /// <summary>
    /// This class contains the DiagramFlag as well as the source envoy associated with the flag.
    /// It also maintains the datatype and index of the flag, and the visualization information for the item.
    /// </summary>
    public class DebugItemViewModel : ElementViewModel, IDebugItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the DebugItemViewModel class.
        /// </summary>
        /// <param name="element">The DiagramFlag of this viewmodel</param>
        public DebugItemViewModel(DiagramFlag element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets or sets whether the parent container is shown for this debug item
        /// </summary>
        public bool ShouldShowParentContainer { get; set; } = true;

        /// <summary>
        /// Gets the diagram flag of this viewmodel
        /// </summary>
        public DiagramFlag DiagramFlag
        {
            get
            {
                // The cast throws if Element is not a DiagramFlag; the constructor only accepts a
                // DiagramFlag, so this holds unless Element is replaced later.
                return (DiagramFlag)Element;
            }
        }

        /// <summary>
        /// Gets the item being displayed on this viewmodel (i.e., a diagram flag)
        /// </summary>
        public object DebugItem
        {
            get
            {
                return Element;
            }
        }

        /// <summary>
        /// Gets the model that this viewmodel references
        /// </summary>
        public Element AssociatedElement
        {
            // Can be null; ElementName and TextDataType check for that, but Index, Envoy and the
            // other pass-through properties do not guard DiagramFlag itself.
            get { return DiagramFlag.Element; }
        }

        /// <summary>
        /// Gets whether this viewmodel can have a value
        /// </summary>
        /// <returns>Whether this viewmodel can have a value</returns>
        public virtual bool CanHaveValue
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets whether there is a value beign shown on this viewmodel
        /// </summary>
        public virtual bool HasValue
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets the brush, color, or paint to use when drawing this view element.
        /// </summary>
        public virtual ProbeBrush ProbeBrush
        {
            get { return ProbeBrush.SingleValueProbeBrush; }
        }

        /// <summary>
        /// Gets the name of the model that this viewmodel is associated with
        /// </summary>
        public string ElementName
        {
            get
            {
                // An empty name is returned rather than throwing when the flag or its target
                // element is gone, so list views can still bind while the element is being
                // removed.
                if (DiagramFlag == null || DiagramFlag.Element == null)
                {
                    return string.Empty;
                }

                return DiagramFlag.Element.Documentation.Name;
            }
        }

        /// <summary>
        /// Gets or sets whether the object is enabled
        /// </summary>
        public virtual bool Enabled { get; set; }

        /// <summary>
        /// Gets the flat index of debugitem
        /// </summary>
        public int Index
        {
            get
            {
                return DiagramFlag.Index;
            }
        }

        /// <summary>
        /// Gets or sets the ClonePath of this debugitem
        /// </summary>
        public virtual ClonePath ClonePath { get; set; }

        /// <summary>
        /// Gets the envoy of the diagram flag
        /// </summary>
        public Envoy Envoy
        {
            get { return DiagramFlag.Envoy; }
        }

        /// <summary>
        /// Gets the group location of this DebugItem.
        /// </summary>
        public virtual DebugItemGroupLocation GroupLocation
        {
            get { return DebugItemGroupLocation.None; }
        }

        /// <summary>
        /// Gets the ParentContainerDisplayName
        /// </summary>
        public string ParentContainerDisplayName
        {
            get
            {
                // Only auto-connected flags use the envoy's qualified name; others fall back to
                // the name stored on the flag itself.
                if (DiagramFlag.AutoConnectToModel)
                {
                    string containerDisplayName = Envoy.MakeAbsoluteQualifiedName().ToUserVisibleString();

                    // When a clone path is set, the window identifier is appended after a colon,
                    // for example "Main.gvi:3", so clones of the same container can be told apart.
                    if (ClonePath is not null)
                    {
                        // Only the concrete FunctionExecutionService can map a clone path to a
                        // window; any other implementation leaves the name without a suffix.
                        var functionExecutionService = Envoy.QueryService<IFunctionExecutionService>().FirstOrDefault() as FunctionExecutionService;

                        if (functionExecutionService != null)
                        {
                            int? windowIdentifier = functionExecutionService.GetWindowIdentifierFromClonePath(this.ClonePath);

                            if (windowIdentifier.HasValue)
                            {
                                // Invariant culture keeps the suffix free of culture-specific
                                // digit formatting.
                                containerDisplayName += ":" + windowIdentifier.Value.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                    }

                    return containerDisplayName;
                }

                return this.DiagramFlag.EnvoyName.ToUserVisibleString();
            }
        }

        /// <summary>
        /// Gets the location of the diagram flag
        /// </summary>
        public string Location
        {
            get { return this.DiagramFlag.Location; }
        }

        /// <summary>
        /// Gets the position of the diagram flag
        /// </summary>
        public SMPoint Position
        {
            get { return this.DiagramFlag.Position; }
        }

        /// <summary>
        /// Gets whether the debug item targets the definition or not
        /// </summary>
        public virtual bool TargetsDefinition
        {
            get { return this.DiagramFlag.TargetsDefinition; }
        }

        /// <summary>
        /// Gets the data type of this viewmodel
        /// </summary>
        public virtual ValriTor DataType
        {
            get
            {
                // Only wires carry a data type here; every other element reports ValriTor.Unset, and
                // derived classes may override.
                var wire = this.DiagramFlag.Element as Wire;
                if (wire != null)
                {
                    return wire.DataType;
                }

                return ValriTor.Unset;
            }
        }

        /// <summary>
        /// Gets the flat data view of this viewmodel
        /// </summary>
        public virtual IDataView DataView
        {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the data view identifier of this view model
        /// </summary>
        public virtual string DataViewIdentifier
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Gets the visual for represetning the data view on a panel
        /// </summary>
        public virtual FrameworkElement DataViewVisual
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the last update time as a formatted string.
        /// </summary>
        public virtual string LastUpdateTimeText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the formatted data type of the item being shown on this viewmodel
        /// </summary>
        public virtual string TextDataType
        {
            get
            {
                Element element = this.AssociatedElement;
                // Elements that are not rooted yield an empty string, so no read lock is taken on
                // a detached model.
                if (element == null || !element.Rooted)
                {
                    return string.Empty;
                }

                // The model read lock is held while the wire type, data element name or instance
                // name is read.
                using (var readLock = element.AcquireModelReadLock())
                {
                    // The type text is only shown for items that can hold a value; otherwise the
                    // element's instance name is used.
                    if (CanHaveValue)
                    {
                        if (element is Wire wire)
                        {
                            ValriTor type = wire.DataType;
                            return type.ToString();
                        }

                        var arrayElement = element as IDataElementInfo;
                        if (arrayElement != null)
                        {
                            return arrayElement.Name;
                        }
                    }

                    return element.Documentation.InstanceName;
                }
            }
        }

        /// <summary>
        /// Gets the image source used to show the type of the element
        /// </summary>
        public virtual ImageSource TypeIcon
        {
            get
            {
                // Only auto-connected flags have a model element to pick an icon from; others show
                // no icon.
                if (DiagramFlag.AutoConnectToModel)
                {
                    return Host.GetSharedExportedValue<StockDiagramUIResources>().GetImageSource(AssociatedElement, DataType);
                }

                return null;
            }
        }

        /// <summary>
        /// A diagram flag's item has no dynamic sub probes.
        /// </summary>
        public virtual System.Collections.ObjectModel.ObservableCollection<IDebugItemViewModel> DynamicSubProbes => null;

        /// <summary>
        /// Gets a textual representation of the value of the debug item, where appropriate.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "string.Empty does not need to be localized")]
        public virtual string TextValue
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Delete this viewmodel
        /// </summary>
        public virtual void Delete()
        {
            Element.Delete();
        }

        /// <summary>
        /// Highlight the model that this viewmodel represents
        /// </summary>
        /// <param name="editSite">the edit site to find the view model for</param>
        /// <returns>A task for you to track progress of this call</returns>
        public virtual Task HighlightLocationAsync(DocumentEditSite editSite)
        {
            // Without an edit site or an auto-connected model there is nothing to navigate to, so
            // an already completed task is returned.
            if (this.DiagramFlag.AutoConnectToModel && editSite != null)
            {
                var options = new FindViewModelOptions(true, true, true);
                // The flag is attached as a service to the find options, so the search can see
                // which debug item started it.
                options.AttachService(this.DiagramFlag);
                QualifiedName databaseName = Envoy.MakeAbsoluteQualifiedName();

                return editSite.FindViewModelForModelElementAsync(Envoy.Project, databaseName, env => this.DiagramFlag.Element, options);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Whether or not we can create a breakpoint for this debug item
        /// </summary>
        /// <returns>True if we can create a breakpoint; flase otherwise</returns>
        public bool CanCreateBreakpoint()
        {
            return CanCreateBreakpointCore();
        }

        /// <summary>
        /// Create a breakpoint for this debug item, if possible
        /// </summary>
        public void CreateBreakpoint()
        {
            // CreateBreakpointCore is only reached after CanCreateBreakpointCore returned true;
            // callers are expected to check CanCreateBreakpoint first.
            if (!CanCreateBreakpoint())
            {
                throw new InvalidOperationException("Attempting to create a breakpoint when CanCreateBreakpoint() returns false");
            }

            var breakpoint = CreateBreakpointCore();

            var breakpointManager = BreakpointManager.GetBreakpointManager(this.DiagramFlag.Envoy.Project);

            // The breakpoint is added inside a user transaction on the breakpoint manager, so it
            // becomes one undoable step.
            using (var transaction = breakpointManager.TransactionManager.BeginTransaction("Adding breakpoint", TransactionPurpose.User))
            {
                breakpointManager.AddBreakpoint(breakpoint);
                transaction.Commit();
            }

            // Usage is logged only after the commit, so a failed add is not recorded.
            BreakpointUsageEvent.LogAddBreakpoint(breakpoint);
        }

        /// <summary>
        /// Performs the work of <see cref="M:CanCreateBreakpoint()"/>.
        /// NOTE: This base method should not be called by the viewmodel's derived class directly.
        /// </summary>
        /// <returns>True, if a breakpoint can be created false otherwise</returns>
        protected virtual bool CanCreateBreakpointCore()
        {
            return false;
        }

        /// <summary>
        /// Performs the work of <see cref="M:CreateBreakpoint()"/>.
        /// NOTE: This base method should not be called by the viewmodel's derived class directly.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// Why are we being asked to create a breakpoint when <see cref="M:CreateBreakpointCore()"/> is not overrided?
        /// </exception>
        /// <returns>The <see cref="Breakpoint"/> that was created</returns>
        protected virtual Breakpoint CreateBreakpointCore()
        {
            throw new NotSupportedException("Why are we being asked to create a breakpoint when CreateBreakpointCore is not overrided?");
        }

        /// <summary>
        /// Whether or not we can create a probe for this debug item
        /// </summary>
        /// <returns>True if we can create a probe; flase otherwise</returns>
        public bool CanCreateProbe()
        {
            return CanCreateProbeCore();
        }

        /// <summary>
        /// Create a probe for this debug item, if possible
        /// </summary>
        public void CreateProbe()
        {
            // Unlike CreateBreakpoint, this does not check CanCreateProbe first, so the base
            // implementation throws when it is not overridden.
            CreateProbeCore();
        }

        /// <summary>
        /// Performs the work of <see cref="M:CanCreateProbe()"/>.
        /// NOTE: This base method should not be called by the viewmodel's derived class directly.
        /// </summary>
        /// <returns>True, if a probe can be created false otherwise</returns>
        protected virtual bool CanCreateProbeCore()
        {
            return false;
        }

        /// <summary>
        /// Performs the work of <see cref="M:CreateProbe()"/>.
        /// NOTE: This base method should not be called by the viewmodel's derived class directly.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// Why are we being asked to create a probe when <see cref="M:CreateProbeCore()"/> is not overrided?
        /// </exception>
        protected virtual void CreateProbeCore()
        {
            throw new NotSupportedException("Why are we being asked to create a probe when CreateProbeCore is not overrided?");
        }

        /// <summary>
        /// Called when a model property within the adapted model element changes.
        /// </summary>
        /// <param name="modelElement">The element broadcasting the change. Null if the broadcaster is an allModels broadcaster</param>
        /// <param name="propertyName">What property is changing.</param>
        /// <param name="transactionItem">The transaction item describing the original change</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Model property names are mapped to the view model properties that depend on them; a
            // change to DataType or Element both change TextDataType.
            switch (propertyName)
            {
                case "DataType":
                case "Element":
                    NotifyPropertyChanged("TextDataType");
                    break;
                case "Location":
                    NotifyPropertyChanged("Location");
                    break;
                case "TypeAppearanceProperty":
                    NotifyPropertyChanged("TypeAppearanceProperty");
                    break;
                case "AutoConnectToModel":
                    NotifyPropertyChanged("AutoConnectToModel");
                    break;
            }
        }
    }
}
