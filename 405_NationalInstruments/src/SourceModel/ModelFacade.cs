using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the component that names the facade (the UI form) of its owner, saved as
    // <ModelFacade Facade="..."/> in the PlatformFramework namespace (309's literal facade mutation reads it so);
    // 309's FixedConstantFacade derives from it, its literal factories create it, and a literal's Facade is read from it.

    /// <summary>
    /// A model component that carries the name of the facade its owner is shown under.
    /// </summary>
    public class ModelFacade : Element, IModelFacade
    {
        /// <summary>The element's name in files.</summary>
        public const string ElementName = "ModelFacade";

        /// <summary>The facade's name, saved with the element.</summary>
        public static readonly PropertySymbol FacadePropertySymbol = ExposeStaticProperty<ModelFacade>(
            nameof(Facade), obj => obj.Facade, (obj, value) => obj.Facade = (string)value, PropertySerializers.StringSerializer, string.Empty);

        private string _facade = string.Empty;

        /// <summary>
        /// Gets or sets the facade's name. Setting it is recorded in the open transaction.
        /// </summary>
        public string Facade
        {
            get
            {
                return _facade;
            }

            set
            {
                if (_facade != value)
                {
                    var oldValue = _facade;
                    _facade = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Facade), oldValue, value, (v, _) => _facade = v);
                }
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Creates a model facade (the parser's factory, and the literal factories' facade creator).</summary>
        /// <param name="elementCreateInfo">The creation info.</param>
        /// <returns>The model facade.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static ModelFacade Create(IElementCreateInfo elementCreateInfo)
        {
            var modelFacade = new ModelFacade();
            modelFacade.Initialize(elementCreateInfo);
            return modelFacade;
        }
    }
}
