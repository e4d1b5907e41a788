using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Represents a base class for entry into a library
    /// </summary>
    public abstract class LibraryEntryPoint
        : Definition, ICacheableDiagramMethod
    {
        private string _symbol;
        private bool? _overridingIsReentrant;
        private OwnerComponentCollection _components;
        private string _overloadGroup;
        private ThrallMap _thrallMap;

        /// <summary>
        ///     The name of a <see cref="LibraryEntryPoint"/> as exposed to calls on a diagram.
        /// </summary>
        public string UserFacingName
        {
            get { return Name.Last; }
            set
            {
                // Whitespace-only names are ignored, and without a referencing envoy the setter
                // does nothing, so the name can only change through the envoy.
                if (!string.IsNullOrWhiteSpace(value) &&
                    ReferencingEnvoy != null)
                {
                    // Enlisted before the envoy is renamed, so the change notification for this
                    // property belongs to the same transaction as the rename.
                    TransactionRecruiter.EnlistPropertyChanged(this, "UserFacingName");

                    // A name already taken anywhere is made unique, so the stored name may differ
                    // from the value assigned.
                    var uniqueName = EnvoyExtensions.MakeUniqueName(ReferencingEnvoy, new QualifiedName(value), NameUniqueness.GloballyUnique);
                    ReferencingEnvoy.Name = uniqueName;
                }
            }
        }

        /// <summary>
        ///     The name of a <see cref="LibraryEntryPoint"/> as exposed in memory.
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set
            {
                // Null, empty or whitespace symbols are ignored, so an entry point never loses its
                // symbol through this setter; reassigning the same value records nothing.
                if (_symbol != value && !string.IsNullOrWhiteSpace(value))
                {
                    // The undo callback writes the field directly, so undo and redo bypass these
                    // checks.
                    TransactionRecruiter.EnlistPropertyItem(this, "Symbol", _symbol,
                        value, (f, _) => _symbol = f, TransactionHints.Semantic);
                    _symbol = value;
                }
            }
        }

        /// <summary>
        /// An enumeration of all the <see cref="LibraryParameter"/> instances on this <see cref="LibraryEntryPoint"/>.
        /// </summary>
        public IEnumerable<LibraryParameter> Parameters
        {
            get { return Components.OfType<LibraryParameter>(); }
        }

        IEnumerable<IDiagramParameter> IDiagramMethod.Parameters
        {
            get { return DiagramParameters; }
        }

        /// <summary>
        /// The <see cref="LibraryParameter"/> on this <see cref="LibraryEntryPoint"/> that holds the return value.
        /// </summary>
        public LibraryParameter ReturnParameter
        {
            get { return Parameters.FirstOrDefault(p => p.IsReturnParameter); }
        }

        /// <summary>
        ///     An enumeration of the <see cref="LibraryDiagramParameter"/> instances associated with this
        ///     library entry point instance.
        /// </summary>
        public IEnumerable<LibraryDiagramParameter> DiagramParameters
        {
            get
            {
                // Order is the diagram parameters of each library parameter in parameter order,
                // followed by those owned directly, such as the error wires.
                var list = new List<LibraryDiagramParameter>();
                foreach (LibraryParameter libraryParameter in Parameters)
                {
                    list.AddRange(libraryParameter.DiagramParameters);
                }
                list.AddRange(Components.OfType<LibraryDiagramParameter>());
                return list;
            }
        }

        /// <summary>
        ///     The <see cref="LibraryDefinition"/> that owns this <see cref="LibraryEntryPoint"/>.
        /// </summary>
        public LibraryDefinition LibraryDefinition
        {
            // Null when the entry point is not in a file or the file's main definition is not a
            // library definition.
            get { return File?.MainDefinition as LibraryDefinition; }
        }

        /// <summary>
        /// This <see cref="LibraryEntryPoint"/>'s <see cref="LibraryDiagramParameter"/> that stands for an
        /// error wire being passed into the <see cref="NationalInstruments.ExternalCode.ExecutionFramework.CLFunction"/>.
        /// </summary>
        public LibraryDiagramParameter ErrorIn
        {
            // Only diagram parameters owned directly by the entry point are searched, not those
            // under library parameters.
            get { return Components.OfType<LibraryDiagramParameter>().FirstOrDefault(p => p.IsError && p.CallDirection == ParameterCallDirection.Input); }
        }

        /// <summary>
        /// This <see cref="LibraryEntryPoint"/>'s <see cref="LibraryDiagramParameter"/> that stands for an
        /// error wire being returned from the ExternalCode.
        /// </summary>
        public LibraryDiagramParameter ErrorOut
        {
            get { return Components.OfType<LibraryDiagramParameter>().FirstOrDefault(p => p.IsError && p.CallDirection == ParameterCallDirection.Output); }
        }

        /// <summary>
        ///     Override of the Components getter to use OwnerComponentCollection.
        /// <see cref="Element.Owner"/>
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Created on first access, so the collection exists even when Components is read
            // during construction.
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        ///     The <see cref="NationalInstruments.SourceModel.Icon"/> associated with this Library Entry Point.
        /// </summary>
        public Icon Icon
        {
            get
            {
                // The icon is kept at component slot 0; null when that slot is missing or holds
                // something else.
                TryGetComponent(0, out Icon icon);
                return icon;
            }
            protected set
            {
                var oldIcon = Icon;
                // Remove before insert, so the new icon takes slot 0 rather than pushing the old
                // one down.
                if (oldIcon != value)
                {
                    if (oldIcon != null)
                        RemoveComponent(oldIcon);
                    if (value != null)
                        InsertComponent(0, value);
                }
            }
        }

        /// <summary>
        ///     Gets the IQualifiedScope for this element.
        /// </summary>
        public IQualifiedScope Scope
        {
            get { return ElementServices.Scope; }
        }

        /// <summary>
        /// Gets a value indicating whether this Library Entry Point's code is reentrant as specified by their library definition.
        /// </summary>
        public bool IsReentrant
        {
            // A null override falls back to the library definition; this throws when
            // LibraryDefinition is null.
            get { return OverridingIsReentrant ?? LibraryDefinition.IsReentrant; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Library Entry Point's code should override is reentrant option in the Configuration Dialog.
        /// </summary>
        public bool? OverridingIsReentrant
        {
            get { return _overridingIsReentrant; }
            set
            {
                // Three states: null means inherit, true or false forces the value.
                if (_overridingIsReentrant != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "OverridingIsReentrant", _overridingIsReentrant, value, (f, _) => _overridingIsReentrant = f, TransactionHints.None);
                    _overridingIsReentrant = value;
                    // IsReentrant depends on this value, so analysis is triggered for that
                    // property rather than this one.
                    TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, "IsReentrant");
                }
            }
        }

        /// <summary>
        ///     The overload group that this <see cref="LibraryEntryPoint"/> belongs to.
        /// </summary>
        public string OverloadGroup
        {
            get { return _overloadGroup; }
            set
            {
                if (_overloadGroup != value)
                {
                    // The field is set before enlisting, the reverse of Symbol; the old value is
                    // captured first for undo.
                    var oldValue = _overloadGroup;
                    _overloadGroup = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "OverloadGroup", oldValue, value, (f, _) => _overloadGroup = f, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        ///     The <see cref="ThrallMap"/> for this <see cref="LibraryEntryPoint"/>.
        /// </summary>
        public ThrallMap ThrallMap
        {
            get { return _thrallMap; }
            set
            {
                // Compared by content, not by reference, so assigning an equal map records no
                // transaction.
                if (!ThrallMapHelper.AreThrallMapsEqual(_thrallMap, value))
                {
                    var oldValue = _thrallMap;
                    _thrallMap = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "ThrallMap", oldValue, _thrallMap, (c, _) => _thrallMap = c, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        ///     The <see cref="NationalInstruments.SourceModel.ConnectorPane"/> for this
        ///     <see cref="NationalInstruments.MocCommon.SourceModel.ISourceModelFile"/>.
        /// </summary>
        public ConnectorPane ConnectorPane
        {
            get
            {
                // The connector pane is kept at component slot 1, after the icon.
                TryGetComponent(1, out ConnectorPane pane);
                return pane;
            }
            protected set
            {
                var oldPane = ConnectorPane;
                if (oldPane != value)
                {
                    if (oldPane != null)
                        RemoveComponent(oldPane);
                    if (value != null)
                        InsertComponent(1, value);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the LibraryEntryPointConnectorPaneAutoLayoutHelper associated with this method
        /// </summary>
        public LibraryEntryPointConnectorPaneAutoLayoutHelper ConnectorPaneAutoLayoutHelper { get; protected set; }

        /// <summary>
        /// Initializes the element with the specified create info
        /// </summary>
        /// <param name="info">The element create info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Empty, not null, so Symbol comparisons and serialization have a value even before
            // parsing sets it.
            _symbol = string.Empty;
            // During parse the icon, pane and error parameter come from the file through
            // AddParsedComponent, so creating defaults here would make duplicates.
            if (info.ForParse)
                return;

            Icon = Icon.Create(info);
            ConnectorPane = ConnectorPane.CreateDefault(info);
            // The icon is sized to the default pane, so the icon must be created first and the
            // pane second to keep slots 0 and 1.
            Icon.Model.Width = ConnectorPane.Width;
            Icon.Model.Height = ConnectorPane.Height;

            // Runs last, after the icon and pane occupy their fixed slots.
            AddErrorDiagramParameter();
        }

        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">The component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Parsed icons and panes go through the setters so they land in their fixed slots
            // whatever order the file lists them in.
            if (component is Icon icon)
            {
                Icon = icon;
                return;
            }
            if (component is ConnectorPane cp)
            {
                ConnectorPane = cp;
                return;
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Adds the specified parameter to this <see cref="LibraryEntryPoint"/>.
        /// </summary>
        /// <param name="parameter">The parameter to be added.</param>
        public void AddParameter(LibraryParameter parameter)
        {
            // Wrapped so the connector pane layout can react to the change; the helper must be
            // set, or this throws.
            ConnectorPaneAutoLayoutHelper.Invoke(() => AddComponent(parameter));
        }

        /// <summary>
        /// Removes the specified parameter from this <see cref="LibraryEntryPoint"/>.
        /// </summary>
        /// <param name="parameter">The parameter to be removed.</param>
        public bool RemoveParameter(LibraryParameter parameter)
        {
            bool result = false;
            // The result is captured by the closure because Invoke returns nothing.
            ConnectorPaneAutoLayoutHelper.Invoke(() => result = RemoveComponent(parameter));
            return result;
        }

        /// <summary>
        /// Moves the specified parameter to a new <see cref="LibraryEntryPoint"/>.
        /// </summary>
        /// <param name="index">The new <see cref="LibraryEntryPoint"/> index for this parameter</param>
        /// <param name="parameter">The parameter to be added.</param>
        public void MoveParameter(int index, LibraryParameter parameter)
        {
            ConnectorPaneAutoLayoutHelper.Invoke(() => MoveComponent(index, parameter));
        }

        /// <summary>
        /// Gets a parameter by passing along the name.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>The parameter corresponding to the name.</returns>
        public LibraryParameter GetParameterByName(string name)
        {
            return Parameters.FirstOrDefault(parameter => parameter.Name == name);
        }

        /// <summary>
        /// Given a diagram parameter, returns all the allowed usages for that parameter
        /// </summary>
        /// <param name="parameter">the parameter.</param>
        /// <returns>all the allowed usages for that parameter, according to the proper rule sets</returns>
        public IEnumerable<ParameterCallUsage> GetAllowedParameterCallUsages(IDiagramParameter parameter)
        {
            // The same three usages are offered for every parameter; the argument is not
            // consulted.
            yield return ParameterCallUsage.ReadOnly;
            yield return ParameterCallUsage.Write;
            yield return ParameterCallUsage.ReadWrite;
        }

        /// <summary>
        ///     This is the entry point when queried for a service. If you would like to add a service for code generation
        ///     or analysis, you need to override the QueryService function and add or insert a Qualifier for the service.
        /// </summary>
        /// <typeparam name="T">The type of service requested</typeparam>
        /// <returns>An object of type T, if we can provide this service, otherwise the base class will handle it. </returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // An existing searchable from the base is extended rather than replaced, so other
                // settings it carries are kept.
                var result = base.QueryService<ISearchable>().FirstOrDefault()
                          ?? new DefaultSearchableService(this);

                if (AreParametersSearchable)
                {
                    // Only library parameters are offered as children; directly owned diagram
                    // parameters such as error wires are not searched.
                    result.ChildElements = Components.OfType<LibraryParameter>();
                    result.ReplaceFunction = replaceInfo =>
                    {
                        string newUserFacingName = UserFacingName;
                        // Replacement goes through UserFacingName, which may make the name unique
                        // and ignores a result that is whitespace only.
                        if (!string.IsNullOrEmpty(newUserFacingName))
                        {
                            newUserFacingName = SearchableHelper.ReplaceTextInField(newUserFacingName, replaceInfo.OldText, replaceInfo.NewText);
                            UserFacingName = newUserFacingName;
                        }
                    };
                }
                else
                {
                    result.Searchable = false;
                }
                return new QueryResult<T>(result as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        ///     The PropertySymbol exposing the Symbol value.
        /// </summary>
        public static readonly PropertySymbol SymbolPropertySymbol = ExposeStaticProperty<LibraryEntryPoint>(
            nameof(Symbol),
            obj => obj.Symbol,
            (obj, value) => obj.Symbol = (string) value,
            PropertySerializers.StringSerializer,
            string.Empty);


        /// <summary>
        /// Exposes the base envoy explicitly so the interface member does not resolve to an
        /// override.
        /// </summary>
        Envoy ICacheableDiagramMethod.ServiceScopingEnvoy => base.ServiceScopingEnvoy;

        /// <summary>
        /// Gets a value indicating whether the parameters of this entry point take part in search and replace.
        /// </summary>
        public abstract bool AreParametersSearchable { get; }

        /// <summary>
        /// Adds the error parameter.
        /// </summary>
        public abstract void AddErrorDiagramParameter();

        /// <summary>
        /// Adds the parameter.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="isReturn">if set to <c>true</c> [is return].</param>
        public abstract void AddParameter(string name, ParameterDataType dataType, bool isReturn);
    }
}
