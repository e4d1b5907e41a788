/*
 * Models a user-defined refnum document as a definition element. Its classes live as embedded
 * envoys in the envoy-manager scope of the definition's own file, while its property panel and
 * argument lists are owned components. AddNewClass creates a class envoy in ClassScope and gives
 * it a name-tracking scope that holds a control definition. AddNewUntitledClass and
 * AddDefaultArgumentList build on that to seed new content. Each property setter enlists the old
 * and new values with the transaction recruiter before it writes the field, so every change can be
 * undone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// User-defined refnum definition.
    /// </summary>
    /// <seealso cref="NationalInstruments.SourceModel.Definition" />
    public sealed class UdrDefinition : Definition
    {
        /// <summary>
        /// The model definition type local name
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "UdrDefinition";

        /// <summary>
        /// The model definition type keyword
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeLocalName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>
        /// The XML element name equals the model type's local name, so XmlElementName and the
        /// parser factory attribute on Create always agree.
        /// </summary>
        private const string ElementName = ModelDefinitionTypeLocalName;

        /// <summary>
        /// The getter reads the backing field, not UdrNamespace, so only an explicitly set
        /// namespace is persisted; the fallback to the class scope name is never written out. The
        /// default is null.
        /// </summary>
        public static readonly PropertySymbol UdrNamespacePropertySymbol = ExposeStaticProperty<UdrDefinition>(
            nameof(UdrNamespace),
            obj => obj._udrNamespace,
            (obj, value) => obj.UdrNamespace = (string)value,
            PropertySerializers.StringSerializer,
            null);

        /// <summary>
        /// Saving always writes the name computed from the current ClassScope. Loading stores what
        /// was read into LastPersistedRelativeDependencyName, so the two can differ after the scope
        /// is renamed.
        /// </summary>
        public static readonly PropertySymbol LastPersistedRelativeDependencyNameSymbol = ExposeStaticProperty<UdrDefinition>(
            nameof(LastPersistedRelativeDependencyName),
            obj => obj.ClassScope.MakeRelativeDependencyName(),
            (obj, value) => obj.LastPersistedRelativeDependencyName = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        static UdrDefinition()
        {
            // When the custom title is empty, the element's Title is shown in its place.
            ElementLocalizationHelpers.UseAlternateValueIfEmpty<UdrDefinition>(CustomTitlePropertySymbol, (e, s) => e.Title);
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the associated classes.
        /// </summary>
        public IEnumerable<UdrClass> AssociatedClasses
        {
            get
            {
                // An envoy whose ReferenceDefinition is null is skipped, so this can yield fewer
                // items than AssociatedClassEnvoys.
                foreach (var envoy in AssociatedClassEnvoys)
                {
                    var classEnvoy = (UdrClass)envoy.ReferenceDefinition;
                    if (classEnvoy != null)
                        yield return classEnvoy;
                }
            }
        }

        /// <summary>
        /// Gets the associated class envoys.
        /// </summary>
        public IEnumerable<Envoy> AssociatedClassEnvoys => ClassScope.Envoys.Where(e => e.ModelDefinitionType == (BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass");

        /// <summary>
        /// Gets the class scope.
        /// </summary>
        /// <value>
        /// The class scope.
        /// </value>
        public Envoy ClassScope => EnvoyManager.FindEmbeddedEnvoyManagerScope(this.File);

        /// <summary>
        /// User defined refnum namespace.
        /// </summary>
        string _udrNamespace;

        /// <summary>
        /// Gets or sets the name of the UDR namespace.
        /// </summary>
        public string UdrNamespace
        {
            get
            {
                //Returns last scope if nothing else has been set
                if (!string.IsNullOrEmpty(_udrNamespace))
                    return _udrNamespace;
                // A null or empty stored namespace falls back to the last segment of the class
                // scope's name, so the getter only returns empty if that segment is empty.
                return ClassScope.Name.Last;
            }
            set
            {
                if (_udrNamespace != value)
                {
                    // The restore lambda writes the field directly, so undo and redo bypass this
                    // setter and do not enlist again. The inequality check keeps no-op assignments
                    // out of the transaction.
                    TransactionRecruiter.EnlistPropertyItem(this, "UdrNamespace", _udrNamespace, value,
                        (v, _) => _udrNamespace = v, TransactionHints.Semantic);
                    _udrNamespace = value;
                }
            }
        }

        /// <summary>
        /// Gets the property panel.
        /// </summary>
        public UdrPropertyPanel PropertyPanel => Components.OfType<UdrPropertyPanel>().FirstOrDefault();

        /// <summary>
        /// Gets an existing or creates a property panel.
        /// </summary>
        public UdrPropertyPanel GetOrCreatePropertyPanel()
        {
            // Returns the first panel found; later calls return that same instance instead of
            // adding a second one.
            var panel = PropertyPanel;
            if (panel == null)
            {
                panel = UdrPropertyPanel.Create(ElementCreateInfo.ForNew);
                AddComponent(panel);
            }
            return panel;
        }

        /// <summary>
        /// Gets the argument lists.
        /// </summary>
        public IEnumerable<UdrArgumentList> ArgumentLists => Components.OfType<UdrArgumentList>();

        /// <summary>
        /// One factory serves two paths: it creates new definitions and it parses saved ones.
        /// Initialize receives the create info in both cases.
        /// </summary>
        [ExportDefinitionFactory(ModelDefinitionTypeLocalName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName), XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var udrDefinition = new UdrDefinition();
            udrDefinition.Initialize(elementCreateInfo);
            return udrDefinition;
        }

        public UdrClass AddNewClass(QualifiedName className)
        {
            // This keyword string must match the filter in AssociatedClassEnvoys, or the new class
            // would not be listed.
            var envoy = ClassScope.AddNewEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass", className);
            var udrClass = (UdrClass)envoy.ReferenceDefinition;
            // Each class gets its own name-tracking scope, which resolves names upward
            // automatically and embeds a control definition named "ControlDefinition".
            var targetNameTracker = envoy.AddNewNameTrackingScope();
            targetNameTracker.Scope.AutomaticallyResolveUp = true;
            targetNameTracker.Envoy.AddNewEmbeddedDefinitionReference(GTypeControlDefinition.ModelDefinitionTypeBindingKeyword, new QualifiedName("ControlDefinition"));
            return udrClass;
        }

        public UdrClass AddNewUntitledClass()
        {
            // The class name is fixed, so repeated calls request the same name each time.
            var newClass = AddNewClass(new QualifiedName("Untitled Class"));
            var newProperty = UdrProperty.Create(ElementCreateInfo.ForNew);
            newProperty.UdrIdentifier = "Untitled Property";
            newProperty.ElementDataType = SolvaNia.Int32;
            newClass.AddProperty(newProperty);
            return newClass;
        }

        /// <summary>
        /// Builds a list named "ReadWriteArguments" with four arguments in this order: session,
        /// property ID typed SolvaNia.UInt32, property value with an empty DataFormat, and error
        /// string. The list is attached to the definition before its arguments are added.
        /// </summary>
        public UdrArgumentList AddDefaultArgumentList()
        {
            var argumentList = UdrArgumentList.Create(ElementCreateInfo.ForNew);
            argumentList.UdrIdentifier = "ReadWriteArguments";
            AddArgumentList(argumentList);
            var sessionArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            argumentList.AddArgument(sessionArgument);
            sessionArgument.UdrIdentifier = "UDR_Session";
            var propertyIdArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            argumentList.AddArgument(propertyIdArgument);
            propertyIdArgument.UdrIdentifier = "Argument_PropertyID";
            propertyIdArgument.DataType = SolvaNia.UInt32;
            var propertyValueArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            argumentList.AddArgument(propertyValueArgument);
            propertyValueArgument.UdrIdentifier = "UDR_PropertyValue";
            propertyValueArgument.DataFormat = string.Empty;
            var errorStringArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            argumentList.AddArgument(errorStringArgument);
            errorStringArgument.UdrIdentifier = "UDR_ErrorString";
            return argumentList;
        }

        public void AddArgumentList(UdrArgumentList argumentList)
        {
            AddComponent(argumentList);
        }

        /// <summary>
        /// Holds the dependency name read at load time; it stays QualifiedName.Empty for new
        /// definitions.
        /// </summary>
        internal QualifiedName LastPersistedRelativeDependencyName { get; set; } = QualifiedName.Empty;
    }
}
