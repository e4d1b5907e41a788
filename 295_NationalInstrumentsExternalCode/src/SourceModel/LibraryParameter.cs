using System.Collections.Generic;
using System.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Represents a base parameter in a library function.
    /// </summary>
    public abstract class LibraryParameter : Content
    {
        /// <summary>
        /// The PropertySymbol exposing the IsReturnParameter value.
        /// </summary>
        public static readonly PropertySymbol IsReturnParameterPropertySymbol = ExposeStaticProperty<LibraryParameter>(
            nameof(IsReturnParameter),
            obj => obj.IsReturnParameter,
            (obj, value) => obj.IsReturnParameter = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// The PropertySymbol exposing the Name value.
        /// </summary>
        public static readonly PropertySymbol NameCallbackPropertySymbol = ExposeStaticProperty<LibraryParameter>(
           nameof(Name),
           obj => obj.Name,
           (obj, value) => obj.Name = (string)value,
           PropertySerializers.StringSerializer,
           string.Empty);

        /// <summary>
        /// Gets a value indicating whether this parameter takes part in search and replace.
        /// </summary>
        protected abstract bool IsParameterSearchable { get; }

        /// <summary>
        /// Gets the should parameter data type toggle visibility.
        /// </summary>
        /// <param name="parameterDataType">Type of the parameter data.</param>
        /// <returns></returns>
        protected abstract bool ShouldParameterDataTypeToggleVisibility(ParameterDataType parameterDataType);

        private OwnerComponentCollection _components;

        /// <summary>
        /// Overridden from <see cref="Element"/> to add a specialized collection type which can be used for fast lookup.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Created on first access, so it exists even when Components is read during Init.
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// Gets a collection of all the diagram parameters associated with this library parameter.
        /// </summary>
        public IEnumerable<LibraryDiagramParameter> DiagramParameters
        {
            get { return Components.OfType<LibraryDiagramParameter>(); }
        }

        /// <summary>
        /// The owner <see cref="LibraryEntryPoint"/> of where this parameter lives.
        /// </summary>
        public LibraryEntryPoint EntryPoint
        {
            get { return Owner as LibraryEntryPoint; }
        }
        
        /// <summary>
        /// Gets the input.
        /// </summary>
        public LibraryDiagramParameter Input
        {
            get { return DiagramParameters.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Input); }
        }

        /// <summary>
        /// Gets the output.
        /// </summary>
        public LibraryDiagramParameter Output
        {
            get { return DiagramParameters.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Output); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is associated with a return value from a function call.
        /// </summary>
        public bool IsReturnParameter { get; protected set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
            set
            {
                // Whitespace-only names are ignored; the same name records nothing.
                if (Name != value && !string.IsNullOrWhiteSpace(value))
                {
                    var oldName = _name;
                    _name = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "Name", oldName, _name, (n, _) => _name = n, TransactionHints.Visual);
                    // Diagram parameter names are derived from this name, so they are refreshed on
                    // every rename; undo restores only the field.
                    UpdateDiagramParameterName();
                }
            }
        }

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        /// <value>
        /// The data type.
        /// </value>
        public ParameterDataType ParameterDataType
        {
            get
            {
                // The data type is kept at component slot 0.
                TryGetComponent(0, out ParameterDataType result);
                return result;
            }
            set
            {
                var oldParameterType = ParameterDataType;
                if (oldParameterType != value)
                {
                    if (oldParameterType != null)
                        RemoveComponent(oldParameterType);
                    if (value != null)
                        InsertComponent(0, value);
                    // Runs with both old and new types so visibility toggled by the old type is
                    // restored before the new type applies its own.
                    HandleParameterDataTypeChange(oldParameterType, value);
                }
            }
        }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public ValriTor DataType
        {
            // Throws when no data type is set.
            get { return ParameterDataType.MethodCallParameterType(); }
        }

        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            if (component is ParameterDataType parameterDataType)
            {
                ParameterDataType = parameterDataType;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        ///     Update the LibraryDiagramParameters' DataType to match this parameter's ParameterDataType
        /// </summary>
        public void UpdateDiagramParameterDataType()
        {
            // Every diagram parameter gets the same type, input and output alike.
            var valriTor = ParameterDataType.DiagramParameterType();
            foreach (var diagramParameter in DiagramParameters)
            {
                diagramParameter.DataType = valriTor;
            }
        }

        /// <summary>
        /// Called when [parameter data type changed].
        /// </summary>
        /// <param name="oldType">The old type.</param>
        /// <param name="newType">The new type.</param>
        private void HandleParameterDataTypeChange(ParameterDataType oldType, ParameterDataType newType)
        {
            if (ShouldParameterDataTypeToggleVisibility(oldType))
            {
                // Leaving a toggling type shows both input and output again.
                UpdateDiagramParameterVisibility(ParameterCallDirection.InOut);
            }
            if (ShouldParameterDataTypeToggleVisibility(newType))
            {
                // A toggling type hides both diagram parameters.
                UpdateDiagramParameterVisibility(ParameterCallDirection.None);
            }
            if (newType != null)
            {
                UpdateDiagramParameterDataType();
            }
        }

        private string _name;

        /// <summary>
        /// Updates the name of the diagram parameters for this library parameter's visibility state.
        /// </summary>
        private void UpdateDiagramParameterName()
        {
            // Get the visible diagram parameters. If there is more than one, then make sure the input and output are different names.
            bool shouldBeAmbiguous = DiagramParameters.Count(dp => dp.Visible) != 1;

            if (Input != null)
            {
                // A hidden input always gets the suffix, keeping it distinct from the visible one.
                Input.Name = shouldBeAmbiguous || !Input.Visible
                                 ? Name + " in"
                                 : Name;
            }
            if (Output != null)
            {
                Output.Name = shouldBeAmbiguous || !Output.Visible
                                  ? Name + " out"
                                  : Name;
            }
        }

        /// <summary>
        /// Initializes the LibraryParameter with the specified create info
        /// </summary>
        /// <param name="info">The create info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            _name = string.Empty;
            // Parsed parameters get their diagram parameters and data type from the file, so
            // defaults are made only on fresh creation.
            if (info.CreationReason == ParsableCreationReason.ForNew)
            {
                SetupDefaultDiagramParametersAndDataType();
            }
        }

        /// <summary>
        /// Setups default diagram parameters and data type.
        /// </summary>
        protected virtual void SetupDefaultDiagramParametersAndDataType()
        {
            // A return parameter only produces a value, so it gets an output and no input.
            if (!IsReturnParameter)
            {
                var input = CreateDiagramParameter();
                input.CallDirection = ParameterCallDirection.Input;
                AddComponent(input);
            }

            var output = CreateDiagramParameter();
            output.CallDirection = ParameterCallDirection.Output;
            AddComponent(output);

            // Set after the diagram parameters exist, so the type change can update their
            // visibility and type.
            ParameterDataType = CreateDefaultParameterDataType();
        }

        /// <summary>
        /// Updates the diagram parameter visibility by considering the direction of data on the parameter.
        /// </summary>
        /// <param name="direction">The direction of parameter data</param>
        public void UpdateDiagramParameterVisibility(ParameterCallDirection direction)
        {
            if (Input != null)
            {
                // Direction is a flag set; ReadWrite sets both bits and None clears both.
                Input.Visible = ((direction & ParameterCallDirection.Input) == ParameterCallDirection.Input);
            }
            if (Output != null)
            {
                Output.Visible = ((direction & ParameterCallDirection.Output) == ParameterCallDirection.Output);
            }
            // Names depend on visibility, so they are refreshed after it changes.
            UpdateDiagramParameterName();
        }

        /// <summary>
        ///     This is the entry point when queried for a service.
        /// </summary>
        /// <typeparam name="T">The type of service requested.</typeparam>
        /// <returns>object of type T if we can provide this service, otherwise the base class will handle it. </returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                var result = base.QueryService<ISearchable>().FirstOrDefault()
                          ?? new DefaultSearchableService(this);

                if (IsParameterSearchable)
                {
                    // A parameter has no searchable children; only its own name is replaced.
                    result.ChildElements = Enumerable.Empty<Element>();
                    result.ReplaceFunction = replaceInfo =>
                    {
                        string newName = Name;
                        if (!string.IsNullOrEmpty(newName))
                        {
                            newName = SearchableHelper.ReplaceTextInField(newName, replaceInfo.OldText, replaceInfo.NewText);
                            Name = newName;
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
        /// Creates a diagram parameter that's associated with this library parameter.
        /// </summary>
        /// <returns>A diagram parameter that's associated with this library parameter.</returns>
        protected abstract LibraryDiagramParameter CreateDiagramParameter();

        /// <summary>
        /// Creates default parameter data type.
        /// </summary>
        /// <returns></returns>
        protected abstract ParameterDataType CreateDefaultParameterDataType();
    }
}
