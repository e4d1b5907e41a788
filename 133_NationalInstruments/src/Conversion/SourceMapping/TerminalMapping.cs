using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Describes old and new terminal names for a terminal
    /// </summary>
    public class TerminalMapping : MappingContent
    {
        private const string ElementName = "TerminalMapping";
        #region Public Properties

        /// <summary>
        /// Returns the XML namespace for the 'TerminalMapping' element
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="TerminalMapping"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static TerminalMapping Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TerminalMapping();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion // Public Properties

        #region Element Overrides

        /// <summary>
        /// Sets the defaults: no old index and Unknown as the new index.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // -1 means no old index. Real terminal positions are 0 or more, so such an entry can
            // never match in index-based mapping.
            OldIndex = -1;
            // Matches the NewIndexSymbol default, so unset and deserialized elements agree.
            NewIndex = SideIndex.Unknown;
        }
        #endregion // Element Overrides

        /// <summary>
        /// Gets or sets the old index.
        /// </summary>
        /// <value>The old index.</value>
        public static readonly PropertySymbol OldIndexSymbol =
          Element.ExposeStaticProperty<TerminalMapping>(
             "OldIndex",
             o => o.OldIndex,
             (o, value) => o.OldIndex = (int)value,
             PropertySerializers.IntegerSerializer,
             -1);

        /// <summary>
        /// Gets or sets the old index.
        /// </summary>
        /// <value>The old index.</value>
        public int OldIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the old name.
        /// </summary>
        /// <value>The old name.</value>
        public static readonly PropertySymbol OldNameSymbol =
          Element.ExposeStaticProperty<TerminalMapping>(
             "OldName",
             o => o.OldName,
             (o, value) => o.OldName = (string)value,
             PropertySerializers.StringSerializer,
             null);

        /// <summary>
        /// Gets or sets the old name.
        /// </summary>
        /// <value>The old name.</value>
        public string OldName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index of the new.
        /// </summary>
        /// <value>The index of the new.</value>
        public static readonly PropertySymbol NewIndexSymbol =
             Element.ExposeStaticProperty<TerminalMapping>(
                 "NewIndex",
                 obj => obj.NewIndex,
                 (obj, value) => obj.NewIndex = (SideIndex)value,
                 PropertySerializers.CreateEnumSerializer<SideIndex>(),
                 SideIndex.Unknown);

        /// <summary>
        /// Gets or sets the index of the new.
        /// </summary>
        /// <value>The index of the new.</value>
        public SideIndex NewIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the new name.
        /// </summary>
        /// <value>The new name.</value>
        public static readonly PropertySymbol NewNameSymbol =
          Element.ExposeStaticProperty<TerminalMapping>(
             "NewName",
             o => o.NewName,
             (o, value) => o.NewName = (string)value,
             PropertySerializers.StringSerializer,
             null);

        /// <summary>
        /// Gets or sets the new name.
        /// </summary>
        /// <value>The new name.</value>
        public string NewName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether this terminal should be removed.
        /// </summary>
        /// <value>True when new name is not provided.</value>
        public bool RemovedInNextGen
        {
            // Only null counts as removal. An empty string is a rename to an empty name, and a
            // missing NewName attribute means the terminal is dropped.
            get { return this.NewName == null; }
        }
    }
}
