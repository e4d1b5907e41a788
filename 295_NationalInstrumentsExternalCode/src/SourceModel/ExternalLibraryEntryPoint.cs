using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Persistence;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Abstract type that go in diagram that have parameters and connector panes
    /// that can be mapped to the parameters.
    /// </summary>
    public abstract class ExternalLibraryEntryPoint : Definition, ICacheableDiagramMethod
    {
        #region Fields

        /// <summary>
        /// Icon and connector pane are kept at fixed component slots 0 and 1, so parameters and
        /// other components always follow them in the component list.
        /// </summary>
        private const int IconComponentIndex = 0;
        private const int ConnectorPaneComponentIndex = 1;

        private string _symbol;
        private bool? _overridingIsReentrant;
        private OwnerComponentCollection _components;
        private string _overloadGroup;
        private ThrallMap _thrallMap;

        /// <summary>
        /// Property symbol for <see cref="Symbol"/>
        /// </summary>
        public static readonly PropertySymbol SymbolPropertySymbol = ExposeStaticProperty<ExternalLibraryEntryPoint>(
            "Symbol",
            obj => obj.Symbol,
            (obj, value) => obj.Symbol = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        #endregion

        #region Abstract Members

        /// <summary>
        /// Adds a parameter to this entry point
        /// </summary>
        public abstract void AddParameter(string name, ParameterDataType dataType, bool isReturn);

        /// <summary>
        /// Duplicates the parameter into the external library entry point 
        /// </summary>
        public abstract ExternalLibraryParameter DuplicateParameter(ExternalLibraryParameter parameter);

        /// <summary>
        /// Builds the 'Error' terminal into the diagram and connector pane
        /// </summary>
        public abstract void AddErrorDiagramParameter();

        /// <summary>
        /// Specifies whether the parameters are searchable on this entry point
        /// </summary>
        public abstract bool AreParametersSearchable { get; }

        #endregion

        #region Properties

        /// <summary>
        /// Name to display to on user interface
        /// </summary>

        public string UserFacingName
        {
            get
            {
                return Name.Last;
            }
            set
            {
                // Blank names and entry points without a referencing envoy are silently ignored;
                // the rename goes to the envoy, and Name.Last then reflects it.
                if (!string.IsNullOrWhiteSpace(value) && ReferencingEnvoy != null)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, "UserFacingName");
                    // The requested name may come back altered so it does not collide with a
                    // sibling in the envoy tree.
                    QualifiedName uniqueName = ReferencingEnvoy.GenerateUniqueName(new QualifiedName(value));
                    ReferencingEnvoy.Name = uniqueName;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Symbol(function name)
        /// </summary>

        public string Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                string newSymbol = value;
                // An unchanged value or a null, empty or whitespace symbol is ignored, so the
                // symbol never becomes blank once set.
                if (_symbol != newSymbol && !string.IsNullOrWhiteSpace(newSymbol))
                {
                    // The enlisted callback restores the field directly on undo or redo, bypassing
                    // this setter and its blank check.
                    TransactionRecruiter.EnlistPropertyItem(this, "Symbol", _symbol, newSymbol,
                        (string f, TransactionItemCallbackReason _) => _symbol = f, TransactionHints.Semantic);
                    _symbol = newSymbol;
                }
            }
        }

        /// <summary>
        /// Parameter objects that are mapped to layout connections
        /// </summary>
        public IEnumerable<ExternalLibraryParameter> Parameters
        {
            get
            {
                return this.Components.OfType<ExternalLibraryParameter>();
            }
        }

        /// <summary>
        /// Diagram Parameter objects that are part of the diagram blockdiagram part
        /// </summary>
        IEnumerable<IDiagramParameter> IDiagramMethod.Parameters
        {
            get
            {
                return DiagramParameters;
            }
        }

        /// <summary>
        /// Envoy that scopes the services of this entry point
        /// </summary>
        Envoy ICacheableDiagramMethod.ServiceScopingEnvoy
        {
            get
            {
                return base.ServiceScopingEnvoy;
            }
        }

        /// <summary>
        /// Gets the return parameter on this function
        /// </summary>
        public ExternalLibraryParameter ReturnParameter
        {
            get
            {
                return Parameters.FirstOrDefault(p => p.IsReturnParameter);
            }
        }

        /// <summary>
        /// Gets all diagram parameters for this function
        /// </summary>
        public IEnumerable<ExternalLibraryDiagramParameter> DiagramParameters
        {
            get
            {
                // Parameter-owned diagram parameters come first, in parameter order, followed by
                // those owned directly by the entry point, such as the error terminals.
                List<ExternalLibraryDiagramParameter> diagramParameters = new List<ExternalLibraryDiagramParameter>();
                foreach (var parameter in Parameters)
                {
                    diagramParameters.AddRange(parameter.DiagramParameters);
                }

                diagramParameters.AddRange(this.Components.OfType<ExternalLibraryDiagramParameter>());

                return diagramParameters;
            }
        }

        /// <summary>
        /// File that this entry point belongs to.
        /// </summary>
        public ExternalLibraryDefinition LibraryDefinition
        {
            get
            {
                return this.File?.MainDefinition as ExternalLibraryDefinition;
            }
        }

        /// <summary>
        /// 'Error' input terminal for this diagram.
        /// </summary>
        public ExternalLibraryDiagramParameter ErrorIn
        {
            get
            {
                return this.Components.OfType<ExternalLibraryDiagramParameter>()
                    .FirstOrDefault(p => p.IsError && p.CallDirection == ParameterCallDirection.Input);
            }
        }

        /// <summary>
        /// 'Error' Output terminal for this diagram.
        /// </summary>
        public ExternalLibraryDiagramParameter ErrorOut
        {
            get
            {
                return this.Components.OfType<ExternalLibraryDiagramParameter>()
                    .FirstOrDefault(p => p.IsError && p.CallDirection == ParameterCallDirection.Output);
            }
        }

        /// <summary>
        /// 'Instance' input terminal for this diagram.
        /// </summary>
        public ExternalLibraryDiagramParameter InstanceIn
        {
            get
            {
                return this.Components.OfType<ExternalLibraryDiagramParameter>()
                    .FirstOrDefault(p => p.IsInstance && p.CallDirection == ParameterCallDirection.Input);
            }
        }

        /// <summary>
        /// 'Instance' output terminal for this diagram.
        /// </summary>
        public ExternalLibraryDiagramParameter InstanceOut
        {
            get
            {
                return this.Components.OfType<ExternalLibraryDiagramParameter>()
                    .FirstOrDefault(p => p.IsInstance && p.CallDirection == ParameterCallDirection.Output);
            }
        }

        /// <summary>
        /// All components of ExternalLibraryEntryPoint.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // The collection is created lazily, on first access, bound to this entry point as
            // owner.
            get { return this._components ?? (this._components = new OwnerComponentCollection(this)); }
        }

        /// <summary>Gets or sets the icon, or null if one does not exist.</summary>
        public Icon Icon
        {
            get
            {
                Icon icon;
                TryGetComponent(IconComponentIndex, out icon);
                return icon;
            }
            protected internal set
            {
                Icon oldIcon = this.Icon;
                if (oldIcon != value)
                {
                    // The old icon is removed before the new one is inserted, so slot 0 holds only
                    // one icon.
                    if (oldIcon != null)
                        this.RemoveComponent(oldIcon);
                    if (value != null)
                        this.InsertComponent(IconComponentIndex, value);
                }
            }
        }

        /// <summary>
        /// A qualified scope backed by the service scope given by the envoy tree.
        /// </summary>
        public IQualifiedScope Scope
        {
            get
            {
                return this.ElementServices.Scope;
            }
        }

        /// <summary>
        /// Specifies whether this entry point is reentrant.
        /// </summary>
        public bool IsReentrant
        {
            get
            {
                // A null override means the entry point inherits reentrancy from its library
                // definition, which must exist at that point.
                if (this.OverridingIsReentrant != null)
                    return this.OverridingIsReentrant.Value;

                return this.LibraryDefinition.IsReentrant;
            }
        }

        /// <summary>
        /// Specifies the reentrancy of this entry point, if overridden.
        /// </summary>
        public bool? OverridingIsReentrant
        {
            get
            {
                return _overridingIsReentrant;
            }
            set
            {
                // Semantic analysis is triggered under "IsReentrant", not "OverridingIsReentrant",
                // because the effective value may change.
                if (_overridingIsReentrant != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "OverridingIsReentrant", _overridingIsReentrant, value,
                        (bool? f, TransactionItemCallbackReason _) => _overridingIsReentrant = f);
                    _overridingIsReentrant = value;
                    TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, "IsReentrant");
                }
            }
        }

        /// <summary>
        /// Specifies the name of the overload group to which this entry point belongs.
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                return _overloadGroup;
            }
            set
            {
                if (_overloadGroup != value)
                {
                    var oldOverloadGroup = _overloadGroup;
                    _overloadGroup = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "OverloadGroup", oldOverloadGroup, value,
                        (string f, TransactionItemCallbackReason _) => _overloadGroup = f, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Thrall map property
        /// </summary>
        public ThrallMap ThrallMap
        {
            get
            {
                return _thrallMap;
            }
            set
            {
                // Maps are compared by content rather than by reference, so assigning an
                // equivalent map enlists no undo item.
                if (!ThrallMapHelper.AreThrallMapsEqual(_thrallMap, value))
                {
                    var oldThrallMap = _thrallMap;
                    _thrallMap = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "ThrallMap", oldThrallMap, _thrallMap,
                        (ThrallMap d, TransactionItemCallbackReason _) => _thrallMap = d, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Holds the optional connector pane child.
        /// </summary>
        public ConnectorPane ConnectorPane
        {
            get
            {
                ConnectorPane connectorPane;
                TryGetComponent(ConnectorPaneComponentIndex, out connectorPane);
                return connectorPane;
            }
            protected set
            {
                ConnectorPane existingConnectorPane = this.ConnectorPane;
                if (existingConnectorPane != value)
                {
                    // As with the icon, removal comes first so the connector pane lands back in
                    // slot 1.
                    if (existingConnectorPane != null)
                        this.RemoveComponent(existingConnectorPane);
                    if (value != null)
                        this.InsertComponent(ConnectorPaneComponentIndex, value);
                }
            }
        }

        /// <summary>
        /// Returns if this is the Constructor
        /// </summary>
        public virtual bool IsConstructor
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns if this is Static
        /// </summary>
        public virtual bool IsStatic
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Helper used to invokes a function with controlled access to the connector pane's
        /// attributes so that the ConnectorPane won't do any unexpected autolayout behavior.
        /// </summary>
        public ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper ConnectorPaneAutoLayoutHelper{get;  protected set;}

        #endregion

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            _symbol = string.Empty;

            // Parsed elements get their icon, connector pane and error terminals from the file via
            // AddParsedComponent, so creating them here would duplicate them.
            if (!info.ForParse)
            {
                this.Icon = Icon.Create(info);
                this.ConnectorPane = ConnectorPane.CreateDefault(info);

                // The icon is sized to the default connector pane so both start with matching
                // dimensions.
                this.Icon.Model.Width = this.ConnectorPane.Width;
                this.Icon.Model.Height = this.ConnectorPane.Height;

                // Handles the 'Error' terminals
                this.AddErrorDiagramParameter();
            }
        }

        protected override void AddParsedComponent(Element component)
        {
            if (component is Icon)
            {
                this.Icon = (Icon)component;
            }
            else if (component is ConnectorPane)
            {
                this.ConnectorPane = (ConnectorPane)component;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Adds an entry point parameter
        /// </summary>
        /// <param name="parameter">The parameter to add</param>
        public void AddParameter(ExternalLibraryParameter parameter)
        {
            // Parameter changes go through the helper so the connector pane does not autolayout
            // unexpectedly while the component list changes.
            this.ConnectorPaneAutoLayoutHelper.Invoke(()=>this.AddComponent(parameter));
        }

        /// <summary>
        /// Removes an entry point parameter
        /// </summary>
        /// <param name="parameter">The parameter to remove</param>
        /// <returns>True if the parameter was removed; otherwise, false</returns>
        public bool RemoveParameter(ExternalLibraryParameter parameter)
        {
            bool removalResult = false;
            // The result is captured from inside the lambda because Invoke returns nothing.
            this.ConnectorPaneAutoLayoutHelper.Invoke(() => removalResult = this.RemoveComponent(parameter));
            return removalResult;
        }

        /// <summary>
        /// Moves an entry point parameter
        /// </summary>
        /// <param name="index">The new index for the parameter</param>
        /// <param name="parameter">The parameter to move</param>
        public void MoveParameter(int index, ExternalLibraryParameter parameter)
        {
            this.ConnectorPaneAutoLayoutHelper.Invoke(()=>this.MoveComponent(index, parameter));
        }

        /// <summary>
        /// Inserts an entry point parameter
        /// </summary>
        /// <param name="index">The index for the parameter</param>
        /// <param name="parameter">The parameter to insert</param>
        public void InsertParameter(int index, ExternalLibraryParameter parameter)
        {
            this.ConnectorPaneAutoLayoutHelper.Invoke(() => this.InsertComponent(index, parameter));
        }

        /// <summary>
        /// Retrieves the parameter with the given name from the current entry point
        /// </summary>
        /// <param name="name">Name to search for</param>
        /// <returns>The parameter if one is found; otherwise, null</returns>
        public ExternalLibraryParameter GetParameterByName(string name)
        {
            return this.Parameters.FirstOrDefault(parameter => parameter.Name == name);
        }

        /// <summary>
        /// Gets the allowed parameter call usages for a given parameter
        /// </summary>
        /// <param name="parameter">Parameter for which to get the allowed call usages</param>
        /// <returns>An enumerable of the allowed call usages</returns>
        public virtual IEnumerable<ParameterCallUsage> GetAllowedParameterCallUsages(IDiagramParameter parameter)
        {
            // By default every usage is allowed; subclasses may narrow this per parameter.
            yield return ParameterCallUsage.In;
            yield return ParameterCallUsage.Out;
            yield return ParameterCallUsage.InOut;
        }


        /// <summary>
        /// Fix up the parameter name based on parameter direction and type
        /// </summary>
        /// <param name="desiredName">The desired name to use for a parameter</param>
        /// <returns>The unique name</returns>
        public string GenerateUniqueParameterName(string desiredName)
        {
            // Name comparison is ordinal and case-sensitive, so "a" and "A" count as different
            // names.
            return UniqueNameHelpers.FindUniqueName(desiredName,
                                                    proposedName => this.Parameters.Any(
                                                        value => value.Name.Equals(proposedName)) == false);
        }

        public override QueryResult<T> QueryService<T>()
        {
            var type = typeof(T);
            if (type == typeof(ISearchable))
            {
                // An existing searchable service is reused and configured further, with a default
                // created only when none is registered.
                var result = base.QueryService<ISearchable>().FirstOrDefault() ??
                              new DefaultSearchableService(this);
                var searchableService = result;
                if (AreParametersSearchable)
                {

                    // Only the entry point's name is replaced here; parameter names are replaced
                    // through each parameter's own searchable service.
                    searchableService.ChildElements = Parameters;
                    searchableService.ReplaceFunction = replaceInfo =>
                    {
                        var x = UserFacingName;
                        // An empty name is skipped; any replacement result is still passed through
                        // the UserFacingName setter, which ignores blanks.
                        if (!string.IsNullOrEmpty(x))
                        {
                            x = SearchableHelper.ReplaceTextInField(x, replaceInfo.OldText, replaceInfo.NewText);
                            UserFacingName = x;
                        }

                    };
                }
                else
                {
                    // Search is disabled.
                    searchableService.Searchable = false;
                }

                return new QueryResult<T>(searchableService as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// Throws a UserVisibleException if the name of the external library contains invalid characters.
        /// </summary>
        /// <param name="suggestedName">The name of the external library.</param>
        public static void ValidateName(string suggestedName)
        {
            char[] invalidChars = NationalInstruments.Core.IO.LongPath.GetInvalidPathChars();
            // A null suggestedName throws NullReferenceException here rather than the user-visible
            // exception.
            if (suggestedName.IndexOfAny(invalidChars) >= 0)
            {
                throw new UserVisibleException(string.Format(CultureInfo.CurrentCulture,
                    LocalizedStrings.NationalInstruments_ExternalCode_SourceModel_InvalidCharactersInName, suggestedName,
                    new string(invalidChars.Where(c => c >= ' ').ToArray())));
            }
        }
    }
}
