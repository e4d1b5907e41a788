namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What XAML is generated for, and how data types are written for the target.
    /// </summary>
    public partial class XamlGenerationContext : NationalInstruments.Core.IQueryService
    {
        private readonly System.Collections.Generic.List<object> _services = new System.Collections.Generic.List<object>();

        /// <summary>Initializes a context whose hints and helpers are set afterwards.</summary>
        public XamlGenerationContext()
        {
        }

        /// <summary>Initializes a context for the given hints.</summary>
        /// <param name="hints">What the XAML is generated for.</param>
        public XamlGenerationContext(XamlGeneratingHints hints)
        {
            Hints = hints;
        }

        /// <summary>Initializes a context for the given hints whose controls and labels take ids from a generator.</summary>
        /// <param name="hints">What the XAML is generated for.</param>
        /// <param name="idGeneratorForRuntime">The generator of the controls' and labels' ids, or null.</param>
        public XamlGenerationContext(XamlGeneratingHints hints, NationalInstruments.CommonModel.PanelIdGeneratorForRuntime idGeneratorForRuntime)
            : this(hints)
        {
            IdGeneratorForRuntime = idGeneratorForRuntime;
        }

        /// <summary>Initializes a context for the given hints with its resource keeper, type writer and id generator.</summary>
        /// <param name="hints">What the XAML is generated for.</param>
        /// <param name="resourceHelper">The keeper of the resources the XAML refers to (a new one when null).</param>
        /// <param name="typeSerializer">The writer of data types for the target, or null.</param>
        /// <param name="idGeneratorForRuntime">The generator of the controls' and labels' ids, or null.</param>
        public XamlGenerationContext(XamlGeneratingHints hints, XamlResourceHelper resourceHelper, NationalInstruments.DataTypes.ITargetTypeSerializer typeSerializer, NationalInstruments.CommonModel.PanelIdGeneratorForRuntime idGeneratorForRuntime)
            : this(hints, idGeneratorForRuntime)
        {
            ResourceHelper = resourceHelper ?? new XamlResourceHelper();
            TypeSerializer = typeSerializer;
        }

        /// <summary>Gets the generator of the ids the controls and labels are given at run time, or null.</summary>
        public NationalInstruments.CommonModel.PanelIdGeneratorForRuntime IdGeneratorForRuntime { get; private set; }

        /// <summary>
        /// Gets the helper that generates a model's XAML: by default the model's own.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The helper, or null when the model has none.</returns>
        public virtual XamlGenerationHelper GetGenerationHelper(UIModel model)
        {
            return model.XamlGenerationHelper;
        }

        /// <summary>
        /// Generates a property of a model in place of its helper (a context that writes some properties its own way).
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="propertyValue">The property's expression.</param>
        /// <param name="uiElement">The element generated for the model.</param>
        /// <param name="context">The context.</param>
        /// <returns>True when the context generated (or left out) the property, false to leave it to the helper.</returns>
        public virtual bool VisitProperty(UIModel model, NationalInstruments.DynamicProperties.PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            return false;
        }

        /// <summary>
        /// Hands the generation a service while it is attached (options of the generation, a redirection of localized
        /// values, errors the generation reports); the generators find it with <see cref="QueryService{T}"/>.
        /// </summary>
        /// <param name="service">The service.</param>
        public void AttachService(object service)
        {
            _services.Add(service);
        }

        /// <summary>Takes back a service attached with <see cref="AttachService"/>.</summary>
        /// <param name="service">The service.</param>
        public void RemoveService(object service)
        {
            _services.Remove(service);
        }

        /// <summary>Gets the attached services of a type, in the order they were attached.</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public NationalInstruments.Core.QueryResult<T> QueryService<T>()
            where T : class
        {
            return new NationalInstruments.Core.QueryResult<T>(System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<T>(_services)));
        }

        /// <summary>Gets or sets what the XAML is generated for.</summary>
        public XamlGeneratingHints Hints { get; set; }

        /// <summary>Gets or sets the writer of data types for the target, or null.</summary>
        public NationalInstruments.DataTypes.ITargetTypeSerializer TypeSerializer { get; set; }

        /// <summary>Gets or sets the keeper of the resources the generated XAML refers to.</summary>
        public XamlResourceHelper ResourceHelper { get; set; } = new XamlResourceHelper();

        /// <summary>Gets or sets the keeper of the resources local to the element being generated (its own Resources).</summary>
        public XamlResourceHelper LocalResourceHelper { get; set; } = new XamlResourceHelper();

        /// <summary>
        /// Gets the x:Name the model's element is given in the XAML (bindings refer to the element by it): "e" and its
        /// identifier, as a XAML name can't start with a digit.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The name.</returns>
        public virtual string ComputeElementName(UIModel model)
        {
            return "e" + model.Identifier.ToParsableString();
        }
    }
}
