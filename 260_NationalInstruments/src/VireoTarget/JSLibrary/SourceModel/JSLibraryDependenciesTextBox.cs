using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VireoTarget.JSLibrary.Resources;
using System.Web;
using System.Xml.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Used in JSLibrary source model to store value of Description
    /// </summary>
    internal sealed class JSLibraryDependenciesTextBox : Content
    {
        private const string ElementName = "DependenciesTextBox";

        /// <summary>
        /// Property symbol for resource Description's static Property Symbol.
        /// </summary>
        public static readonly PropertySymbol DependenciesTextPropertySymbol = Element.ExposeStaticProperty<JSLibraryDependenciesTextBox>(nameof(ScriptAndLinkDependencies),
            getter: owner => HttpUtility.HtmlEncode(owner.ScriptAndLinkDependencies),
            setter: (owner, value) => owner.ScriptAndLinkDependencies = HttpUtility.HtmlDecode((string)value),
            PropertySerializers.StringSerializer,
            defaultValue: JSLibraryStrings.DefaultDependenciesTextBoxText);

        /// <summary>
        /// Contain text for displaying in dependencies tab
        /// </summary>
        private string _dependenciesText;

        /// <summary>
        /// Gets the token to use when persisting this element.
        /// </summary> 
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);
            }
        }

        private JSLibraryDependenciesTextBox(string dependenciesText)
        {
            // The field holds the decoded tag text. The property symbol HTML-encodes it when
            // persisting and decodes it on the way back in.
            _dependenciesText = dependenciesText;
        }

        /// <summary>
        /// Factory method for creating a JSLibraryDependenciesTextBox. This is the populated element-parsing version of this method.
        /// </summary>
        /// <param name="elementCreateInfo">The information for creating this element.</param>
        /// <returns>The newly instantiated JSLibraryDependenciesTextBox.</returns>
        [XmlParserFactoryMethod(JSLibraryDependenciesTextBox.ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        public static JSLibraryDependenciesTextBox Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser path starts from the decoded default, the same text that
            // JSLibraryDefinition.Init gives a new library.
            return Create(elementCreateInfo, HttpUtility.HtmlDecode(JSLibraryStrings.DefaultDependenciesTextBoxText));
        }

        /// <summary>
        /// Factory method for creating a JSLibraryDependenciesTextBox.
        /// </summary>
        /// <param name="elementCreateInfo">The information for creating this element.</param>
        /// <param name="data">The string data this element will contain.</param>
        /// <returns>The newly instantiated JSLibraryDependenciesTextBox.</returns>
        public static JSLibraryDependenciesTextBox Create(IElementCreateInfo elementCreateInfo, string data)
        {
            JSLibraryDependenciesTextBox result = new JSLibraryDependenciesTextBox(data);
            // Init runs after the text is set, so the element is initialized with its contents
            // already in place.
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Gets or sets the script and link dependencies set by user.
        /// </summary>
        internal string ScriptAndLinkDependencies
        {
            get
            {
                return _dependenciesText;
            }
            set
            {
                // Assigning an equal value skips enlisting, so no-op assignments add no
                // transaction entry.
                if (_dependenciesText != value)
                {
                    // The field is updated before enlisting. The rollback delegate writes the
                    // field directly and bypasses this setter, so undo does not enlist again.
                    var oldDependenciesText = _dependenciesText;
                    _dependenciesText = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ScriptAndLinkDependencies), oldDependenciesText, _dependenciesText, (d, _) => _dependenciesText = d, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        ///  Create a specific doc for JSLibrary. 
        /// </summary>
        /// <returns>IDocumentation instance for accessing  documentation metadata for CAR file generation.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // Name and InstanceName both use the dependencies title.
            return new Documentation(base.CreateDocumentation())
            {
                Name = JSLibraryStrings.JSLibraryDocument_DependenciesTitle,
                InstanceName = JSLibraryStrings.JSLibraryDocument_DependenciesTitle
            };
        }
    }
}
