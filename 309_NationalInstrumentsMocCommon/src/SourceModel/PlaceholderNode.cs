using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// class to hide the underlying implementation of the IDocumentation interface.
    /// this is for localization purposes only.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "We need public interfaces and the types that implement them cannot be private")]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", MessageId = "NationalInstruments.MocCommon.SourceModel.PlaceholderNodeDocumentation", Justification = "NA")]
    public struct PlaceholderNodeDocumentation : IDocumentation
    {
        /// <summary>
        /// The struct only holds the node and reads its properties on each access, so documentation
        /// reflects later renames.
        /// </summary>
        private readonly PlaceholderNode _node;

        /// <summary>
        /// Initializes a new instance of the PlaceholderNodeDocumentation class.
        /// </summary>
        /// <param name="node">The PlaceholderNode this documentation describes</param>
        public PlaceholderNodeDocumentation(PlaceholderNode node)
        {
            _node = node;
        }

        /// <summary>
        /// Gets the name used to identify the node.
        /// </summary>
        /// <value>The name to use in a localizable context.</value>
        public string Name
        {
            // The name shown is the name of the node that failed to convert, not a name of the
            // placeholder itself.
            get { return _node.OriginalNodeName; }
        }

        /// <summary>
        /// Gets the description of the node.
        /// </summary>
        /// <value>The description to use in a localizable context.</value>
        public string Description
        {
            get { return _node.Description; }
        }

        /// <summary>
        /// Gets the instance name for the node (for example "Wave Form Chart (1)").
        /// This is the same as <see cref="Name"/>.
        /// </summary>
        /// <value>The instance name to use in a localizable context.</value>
        public string InstanceName
        {
            get { return Name; }
        }
    }

    /// <summary>
    /// Represents a node in the diagram that could not be converted to the new platform
    /// </summary>
    public class PlaceholderNode : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The default width and height of the node
        /// </summary>
        private const float DefaultWidth = 30f;

        /// <summary>
        /// The symbol for the value of the IconHeight's DynamicProperty
        /// </summary>
        public static readonly PropertySymbol IconHeightPropertySymbol = Element.ExposeStaticProperty<PlaceholderNode>("IconHeight",
                                                                                                                                obj => obj.IconHeight,
                                                                                                                                (obj, value) => obj.IconHeight = (float)value,
                                                                                                                                PropertySerializers.FloatSerializer,
                                                                                                                                40f);

        /// <summary>
        /// The symbol for the value of the OriginalNodeName's DynamicProperty
        /// </summary>
        public static readonly PropertySymbol OriginalNodePropertySymbol = Element.ExposeStaticProperty<PlaceholderNode>("OriginalNodeName",
                                                                                                                                obj => obj.OriginalNodeName,
                                                                                                                                (obj, value) => obj.OriginalNodeName = (string)value,
                                                                                                                                PropertySerializers.StringSerializer,
                                                                                                                                string.Empty);

        /// <summary>
        /// The symbol for the value of the description property
        /// </summary>
        public static readonly PropertySymbol DescriptionPropertySymbol = Element.ExposeStaticProperty<PlaceholderNode>("Description",
                                                                                                                                obj => obj.Description,
                                                                                                                                (obj, value) => obj.Description = (string)value,
                                                                                                                                PropertySerializers.StringSerializer,
                                                                                                                                string.Empty);

        /// <summary>
        /// The symbol for the value of the IconWidth's DynamicProperty
        /// </summary>
        public static readonly PropertySymbol IconWidthPropertySymbol = Element.ExposeStaticProperty<PlaceholderNode>("IconWidth",
                                                                                                                                obj => obj.IconWidth,
                                                                                                                                (obj, value) => obj.IconWidth = (float)value,
                                                                                                                                PropertySerializers.FloatSerializer,
                                                                                                                                40f);

        /// <summary>
        /// Shared by the XML element name and the parser factory attribute; changing it breaks
        /// loading of saved placeholders.
        /// </summary>
        private const string ElementName = "PlaceholderNode";

        /// <summary>
        /// The localizable content service shared by all placeholder nodes.
        /// </summary>
        /// <remarks>
        /// The service is static to avoid the capture of the this pointer
        /// by the lambda as a closure.</remarks>
        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService(e => ((PlaceholderNode) e).Identifier.ToParsableString());

        /// <summary>
        /// Created lazily by Components, so code that reads the field directly must handle null, as
        /// SetIconViewGeometry does.
        /// </summary>
        private OwnerComponentCollection _components;
        private string _facade;

        /// <summary>
        /// Gets the specific kind of element to help differentiate elements supporting the same MocKind.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // Distinguishes conversion placeholders from other elements of the same MocKind.
                return "NI.MocCommon:ConversionPlaceholderNode";
            }
        }

        /// <summary>
        /// Gets the components to be serialized when this element is serialized for the specific options given.
        /// </summary>
        /// <param name="options">The element generation options.</param>
        /// <returns>The components for serialization.</returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // All components are serialized whatever the options, so terminals always survive a
            // save.
            return Components;
        }

        /// <summary>
        /// Gets the declared xml element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/MocCommon"); }
        }

        /// <summary>
        /// Gets or sets the name of the node whose conversion caused the creation of this placeholder
        /// </summary>
        public string OriginalNodeName { get; set; }

        private string _description;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    // The description is also recorded as a user-created description, so it shows
                    // wherever user descriptions are shown.
                    this.SetUserCreatedDescription(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the icon
        /// </summary>
        public float IconWidth { get; set; } = 40f;

        /// <summary>
        /// Gets or sets the height of the icon
        /// </summary>
        public float IconHeight { get; set; } = 40f;

        /// <summary>
        /// Don't allow people to instantiate this class
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "You can't do much with an unqualified node")]
        protected PlaceholderNode()
        {
            // Empty here rather than null, so the Facade getter falls back to the components'
            // facade until one is set.
            _facade = string.Empty;
            _description = string.Empty;

            // The minimum size is 40 by 40, so the 30 default is always raised to 40.
            Width = Math.Max(MinimumSize.Width, DefaultWidth);
            Height = Math.Max(MinimumSize.Height, DefaultWidth);

            // We should be guaranteed that the node builder is setting initializing the first two things we provide defaults
            // for here. It is possible that the last two could return with a null pointer reference exception if whoever is
            // using this node doesn't provide anything.
            OriginalNodeName = string.Empty;
            // Runs through the setter, which only acts when the value differs; the backing field
            // is already empty, so no user description is recorded here.
            Description = string.Empty;
        }

        /// <summary>
        /// Gets or sets the facade of the node
        /// </summary>
        public override string Facade
        {
            get
            {
                // A null or empty stored facade means the facade is taken from the components each
                // time it is read.
                if (string.IsNullOrEmpty(_facade))
                {
                    return ModelFacadeHelpers.GetFacadeFromComponents(this);
                }

                return _facade;
            }

            set
            {
                if (_facade != value)
                {
                    string oldValue = _facade;
                    _facade = value;

                    // The callback restores the field directly on undo or redo, bypassing the
                    // setter so no new transaction item is enlisted.
                    TransactionRecruiter.EnlistPropertyItem(
                         this,
                         nameof(Facade),
                         oldValue,
                         _facade,
                         (string f, TransactionItemCallbackReason _) =>
                         {
                             _facade = f;
                         },
                         TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets the minimum size.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // Fixed at 40 by 40, which is also the default icon width and height.
                return new SMSize(40, 40);
            }
        }

        /// <summary>
        /// Gets the terminals.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Created on first access, so a node with no terminals still returns an empty
                // collection.
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }

        /// <summary>
        /// Called after the specified component is inserted.
        /// </summary>
        /// <param name="component">The inserted component.</param>
        protected override void OnComponentInserted(Element component)
        {
            var terminal = component as Terminal;
            // assume that the placeholder node has either one or no terminals. If it has one, it should go on the left side
            // of the icon
            if (terminal == null
                || terminal.Direction == Direction.Input || terminal.Direction == Direction.Output)
            {
                // The conversion process may have already specified the direction.
                return;
            }
            
            // A terminal with no direction set is an input when its hotspot is at the left edge (X
            // at most 0.1) and an output otherwise; for example X = 0 gives Input and X = 1 gives
            // Output.
            terminal.Direction = terminal.Hotspot.X <= 0.1 ? Direction.Input : Direction.Output;
        }

        /// <summary>
        /// Called to create the documentation object for localization.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "We're shadowing the base method.")]
        protected override IDocumentation CreateDocumentation()
        {
            return new PlaceholderNodeDocumentation(this);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Null until a lookup succeeds; the fallback below always replaces it, so this method
            // never returns null.
            IDocumentation terminalDocumentation = null;
    
            // Attempt an instance documentation lookup.
            if (!string.IsNullOrEmpty(Facade))
            {
                // Attempt to look up the resource for a property that is listed as schema:DocumentationFor
                // PropertyName is used rather than the PropertySymbolKey constant for legacy reasons and to maintain
                // the <Facade>_<PropertyName> convention.
                // Where Facade is the facade of the parent (for example cmd_operations or SourceFile_Meta).
                // From VISchema.xml for the VI MOC and an example breakpoint capture condition terminal:
                //  <PropertySymbol Name="VariableDependencyCondition" ImplementationName="VariableDependency">
                //  <ParameterList>
                //    <Parameter
                //      Name="DesaristedChangeDataTypeTerminalCondition"
                //      VisibilityMode="PropertiesOnly"
                //      DefaultValueExpression="null">
                //      <ParameterOf xml:id="DesaristedChangeDataTypeTerminalCondition.256c75b6-cbaf-4ae7-a359-8634dc9245fc" NamespaceURI="schema:DocumentationFor"/>
                //    </Parameter>
                // For this the schema lookup would be DesaristedChangeDataTypeTerminalCondition_VariableDependency
                var key = Facade + "_" + terminal.TerminalIdentifier;
                // The key joins the facade and terminal identifier, e.g. facade "cmd_operations"
                // and terminal "x" give "cmd_operations_x".
                terminalDocumentation = ResourceBasedDocumentation.RetrieveForTerminal(Host, this, key);
            }

            if (terminalDocumentation == null || string.IsNullOrEmpty(terminalDocumentation.Name))
            {
            // At this point just use the identifier name and description.
                var termName = terminal.TerminalIdentifier;
                // When no resource is found, or one has no name, the terminal identifier serves as
                // name, instance name and description.
                terminalDocumentation = new Documentation { Name = termName, InstanceName = termName, Description = termName };
            }

            return terminalDocumentation;
        }

        /// <summary>
        /// Make sure the diagram is drawn with a reasonable representation of the placeholder node.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority; a bounds hint alone only rearranges outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                {
                    // The default setup places the terminals all around the node and hides the
                    // label, which should be the default for the placeholder node.
                    SetIconViewGeometry();
                }
                else
                {
                    // The ArrangeListView(Outputs) methods/code changed the node's Height, so set the icon's
                    // point in time sizes so that if the caller of this method has reset the node's size via:
                    // element.EnsureView(EnsureViewHints.Template);
                    // element.Bounds = new SMRectF(xElementLoc, yElementLoc, width, height);
                    IconHeight = Bounds.Height;
                    // The current bounds are saved as the icon size first, so switching back to
                    // icon view restores the size the caller set.
                    IconWidth = Bounds.Width;

                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        [SuppressMessage("Microsoft.TypeDesign", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Move SetIconViewGeometry into PluginNode.")]
        private void SetIconViewGeometry()
        {
            // Size comes from the saved icon size, not from the current bounds, which a list view
            // may have enlarged.
            Width = IconWidth;
            Height = IconHeight;

            if (_components == null)
            {
                // Without components there are no terminals to lay out, so the icon size stands.
                return;
            }

            // The height may exceed the icon height if the amount of terminals don't fit accordingly.
            // We don't want to cut off terminals.
            var terminalHeight = _components.OfType<NodeTerminal>().ArrangeTerminalsVertically();
            // Both the node and the stored icon height grow to fit the terminals and never shrink
            // below the icon height, so no terminal is cut off.
            Height = IconHeight = Math.Max(terminalHeight, Height);
        }

        /// <summary>
        /// Builds a dfir node out of this element.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node keeps the original name and description, so its messages can refer
            // to the item that failed to convert.
            return NationalInstruments.Dfir.PlaceholderNode.Create(
                null,
                terminalInfo.TerminalInfos,
                OriginalNodeName,
                Description);
        }

        /// <summary>
        /// Create a new node.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation parameters.</param>
        /// <returns>The node.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static PlaceholderNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new PlaceholderNode();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                // Every placeholder returns the same static service, which reads the identifier of
                // the element it is given rather than a captured node.
                return new QueryResult<T>(_localizableContentService as T);
            }

            return base.QueryService<T>();
        }
    }
}
