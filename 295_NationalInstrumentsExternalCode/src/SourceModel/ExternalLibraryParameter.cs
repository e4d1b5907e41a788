using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Represents parameter in an external library
    /// </summary>
    public abstract class ExternalLibraryParameter : Content
    {
        #region Fields

        /// <summary>
        /// The data type always occupies component slot 0, ahead of the diagram parameters.
        /// </summary>
        private const int ParameterDataTypeComponentIndex = 0;

        private OwnerComponentCollection _components;
        private string _name;

        /// <summary>
        /// Property symbol for <see cref="IsReturnParameter"/>
        /// </summary>
        public static readonly PropertySymbol IsReturnParameterPropertySymbol = ExposeStaticProperty<ExternalLibraryParameter>(
            "IsReturnParameter",
            obj => obj.IsReturnParameter,
            (obj, value) => obj.IsReturnParameter = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Property symbol for <see cref="Name"/>
        /// </summary>
        public static readonly PropertySymbol NameCallbackPropertySymbol = ExposeStaticProperty<ExternalLibraryParameter>(
            "Name",
            obj => obj.Name,
            (obj, value) => obj.Name = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        #endregion

        #region Abstract Members

        /// <summary>
        /// Specifies whether this parameter is searchable
        /// </summary>
        protected abstract bool IsParameterSearchable { get; }

        /// <summary>
        /// Specifies whether the given data type toggles the visibility of the diagram parameters
        /// </summary>
        protected abstract bool ShouldParameterDataTypeToggleVisibility(ParameterDataType parameterDataType);

        /// <summary>
        /// Creates a diagram parameter for this parameter
        /// </summary>
        protected abstract ExternalLibraryDiagramParameter CreateDiagramParameter();

        /// <summary>
        /// Creates the default data type for this parameter
        /// </summary>
        protected abstract ParameterDataType CreateDefaultParameterDataType();

        #endregion

        #region Properties

        /// <summary>
        /// All components of this parameter
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// Diagram parameters of this parameter
        /// </summary>
        public IEnumerable<ExternalLibraryDiagramParameter> DiagramParameters
        {
            get
            {
                return this.Components.OfType<ExternalLibraryDiagramParameter>();
            }
        }

        /// <summary>
        /// Entry point that owns this parameter
        /// </summary>
        public ExternalLibraryEntryPoint EntryPoint
        {
            get
            {
                return Owner as ExternalLibraryEntryPoint;
            }
        }

        /// <summary>
        /// Input diagram parameter
        /// </summary>
        public ExternalLibraryDiagramParameter Input
        {
            get
            {
                return DiagramParameters.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Input);
            }
        }

        /// <summary>
        /// Output diagram parameter
        /// </summary>
        public ExternalLibraryDiagramParameter Output
        {
            get
            {
                return DiagramParameters.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Output);
            }
        }

        /// <summary>
        /// If this is the return parameter or not
        /// </summary>
        public bool IsReturnParameter { get; protected set; }

        /// <summary>
        /// Name of the parameter
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // An unchanged or blank name is ignored; on a real change the diagram terminal
                // names are refreshed to match.
                if (this.Name != value && !string.IsNullOrWhiteSpace(value))
                {
                    string existingName = _name;
                    _name = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Name",
                        existingName,
                        _name,
                        (_, __) => _name = _,
                        TransactionHints.Visual);
                    UpdateDiagramParameterName();
                }
            }
        }

        /// <summary>
        /// Parameter data type of this external library parameter
        /// </summary>
        public ParameterDataType ParameterDataType
        {
            get
            {
                ParameterDataType child;
                this.TryGetComponent(ParameterDataTypeComponentIndex, out child);
                return child;
            }
            set
            {
                var oldType = ParameterDataType;
                if (oldType != value)
                {
                    if (oldType != null)
                        RemoveComponent(oldType);
                    if (value != null)
                        InsertComponent(ParameterDataTypeComponentIndex, value);

                    HandleParameterDataTypeChange(oldType, value);
                }
            }
        }

        /// <summary>
        /// Data type (method call parameter type) of this external library parameter
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                // This throws if no data type has been set yet.
                return ParameterDataType.MethodCallParameterType();
            }
        }

        #endregion

        #region Methods

        protected override void AddParsedComponent(Element component)
        {
            // 'DataType'
            var typeChild = component as ParameterDataType;
            if (typeChild != null)
            {
                this.ParameterDataType = typeChild;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Updates all diagram parameters of this parameter to use the same data type as the overall parameter.
        /// </summary>
        /// <remarks>This method should be called after a transaction to allow any parameter data type transactions
        /// (which can revert the parameter's overall data type) get their way.  This call should be on the completely
        /// 'committed' data type.</remarks>
        public void UpdateDiagramParameterDataType()
        {
            // Every diagram terminal gets the same diagram-side type, which may differ from the
            // method call type.
            ValriTor diagramType = ParameterDataType.DiagramParameterType();
            foreach (ExternalLibraryDiagramParameter child in this.DiagramParameters)
            {
                child.DataType = diagramType;
            }
        }

        /// <summary>
        /// Called when the <see cref="ParameterDataType"/> changes
        /// </summary>
        /// <param name="oldType">Old data type</param>
        /// <param name="newType">New data type</param>
        private void HandleParameterDataTypeChange(ParameterDataType oldType, ParameterDataType newType)
        {
            // Leaving a toggling type makes both terminals visible again, and entering one hides
            // both; the order matters when old and new both toggle, leaving them hidden.
            if (ShouldParameterDataTypeToggleVisibility(oldType))
            {
                UpdateDiagramParameterVisibility(ParameterCallDirection.InOut);
            }

            if (ShouldParameterDataTypeToggleVisibility(newType))
            {
                UpdateDiagramParameterVisibility(ParameterCallDirection.None);
            }

            // Call usage is updated before the terminal types are refreshed.
            UpdateParameterCallUsage();
            if (newType != null)
            {
                UpdateDiagramParameterDataType();
            }
        }

        /// <summary>
        /// Updates the parameter call usage.
        /// </summary>
        protected virtual void UpdateParameterCallUsage()
        {
        }

        /// <summary>
        /// Updates the name of both diagram parameters
        /// </summary>
        private void UpdateDiagramParameterName()
        {
            // A direction suffix is added unless exactly one terminal is visible; with "x" and
            // both visible, the names are "x in" and "x out", and with only the output visible,
            // the output is "x".
            var showDirectionSuffix = DiagramParameters.Where(dp => dp.Visible).Count() != 1;
            if (Input != null)
            {
                // A hidden terminal always keeps its suffix.
                Input.Name = showDirectionSuffix || !Input.Visible ? Name + " in" : Name;
            }

            if (Output != null)
            {
                Output.Name = showDirectionSuffix || !Output.Visible ? Name + " out" : Name;
            }
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            _name = string.Empty;
            // Parsed or copied parameters get their terminals and type from the source instead.
            if (info.CreationReason == ParsableCreationReason.ForNew)
            {
                SetupDefaultDiagramParametersAndDataType();
            }
        }

        protected virtual void SetupDefaultDiagramParametersAndDataType()
        {
            // IsReturnParameter must be set before this runs; a return parameter gets only an
            // output terminal.
            if (!IsReturnParameter)
            {
                var input = CreateDiagramParameter();
                input.CallDirection = ParameterCallDirection.Input;
                this.AddComponent(input);
            }

            var output = CreateDiagramParameter();
            output.CallDirection = ParameterCallDirection.Output;
            this.AddComponent(output);

            // The data type is set last so its change handler sees the terminals that were just
            // created.
            ParameterDataType = CreateDefaultParameterDataType();
        }

        /// <summary>
        /// Updates the input and output terminals of diagram parameters for direction to have visibility based on the specified direction.
        /// </summary>
        /// <param name="direction">Direction to make visible</param>
        public void UpdateDiagramParameterVisibility(ParameterCallDirection direction)
        {
            if (this.Input != null)
            {
                // Direction is treated as flags, so InOut shows both terminals and None hides
                // both.
                this.Input.Visible = ((direction & ParameterCallDirection.Input) == ParameterCallDirection.Input);
            }

            if (this.Output != null)
            {
                this.Output.Visible = ((direction & ParameterCallDirection.Output) == ParameterCallDirection.Output);
            }

            this.UpdateDiagramParameterName();
        }

        #endregion

        public override QueryResult<T> QueryService<T>()
        {
            var type = typeof(T);
            if (type == typeof(ISearchable))
            {
                var result = base.QueryService<ISearchable>().FirstOrDefault() ??
                             new DefaultSearchableService(this);
                var searchableService = result;
                if (IsParameterSearchable)
                {
                    // Parameters expose no searchable children, so search stops at the parameter
                    // name.
                    searchableService.ChildElements = Enumerable.Empty<Element>();
                    searchableService.ReplaceFunction = replaceInfo =>
                    {
                        var x = Name;
                        if (!string.IsNullOrEmpty(x))
                        {
                            x = SearchableHelper.ReplaceTextInField(x, replaceInfo.OldText, replaceInfo.NewText);
                            Name = x;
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
    }
}
