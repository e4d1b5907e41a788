using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This is the MoC common Comment class.
    /// </summary>
    [ExposePropertySymbolServiceFactories(typeof(Comment), typeof(SearchableSymbolService))]
    public class Comment : DiagramText
    {
        /// <summary>
        /// The XName of the element
        /// </summary>
        private const string ElementName = "Comment";

        /// <summary>
        /// See base class for details.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/MocCommon"); }
        }

        #region IXmlFactory

        /// <summary>
        /// Creation method for use with the parser.
        /// </summary>
        /// <param name="elementCreateInfo">the create info used to do initialization.</param>
        /// <returns>A new Comment.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/MocCommon")]
        public static Comment Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            Comment comment = new Comment();
            comment.Initialize(elementCreateInfo);
            return comment;
        }

        #endregion

        /// <summary>
        /// The default bounds are 50 wide, and the height comes from
        /// TerminalHotspots.LargeTerminalSize, placed at the origin.
        /// </summary>
        private static readonly SMRect _defaultBounds = new SMRect(new SMPoint(0, 0), new SMSize(50, TerminalHotspots.LargeTerminalSize));

        /// <summary>
        /// Creates a new comment.
        /// </summary>
        protected Comment()
        {
            // Every new comment starts with the shared default bounds until Initialize or the
            // parser overrides them.
            Bounds = _defaultBounds;
        }

        static Comment()
        {
            // Mark this property to be serialized.
            ContentPropertySymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(
                    PropertySymbolAttributes.SerializeMergeAdditive |
                    PropertySymbolAttributes.SerializeDefaultIfNoAttributes),
                typeof(Comment));
            // This registers the content as searchable for Comment under the localized comment
            // filter name.
            ContentPropertySymbol.AttachExportedService(
                new SearchableSymbolService(LocalizedStrings.CommentSearchableContentName),
                typeof(Comment));
        }

        /// <summary>
        /// See base class for details.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                return new SMSize(30, 15);
            }
            set
            {
                // The minimum size is fixed, so setting it always throws.
                throw new System.InvalidOperationException("Must override and provide field backed implementation.");
            }
        }

        /// <summary>
        /// Called after a PropertyTransactionItem involving this Component is committed
        /// </summary>
        /// <param name="item">The item.</param>
        /// <see cref="NationalInstruments.SourceModel.ModelComponent.OnPropertyTransacted"/>
        protected override void OnPropertyTransacted(TransactionItem item)
        {
            // The base handler must run first, so the text change is committed before the comment
            // can delete itself.
            base.OnPropertyTransacted(item);

            //remove the the comment if empty
            if (item.PropertyName == nameof(Text) && string.IsNullOrWhiteSpace(Text))
            {
                // A comment whose text becomes null, empty or whitespace is deleted as soon as the
                // Text change is transacted.
                this.Delete();
            }
        }

        #region IQueryableModel

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(NationalInstruments.SourceModel.ISearchable))
            {
                NationalInstruments.SourceModel.ISearchable service = base.QueryService<NationalInstruments.SourceModel.ISearchable>().FirstOrDefault();
                if (service == null)
                {
                    service = new DefaultSearchableService(this);
                }

                // This captures the current text when the query runs, so later edits are not
                // reflected in this property.
                SearchableProperty searchableProperty = new SearchableProperty(base.Text);
                searchableProperty.FilterName = LocalizedStrings.CommentSearchableContentName;
                // The text property is appended to any searchable properties that already exist,
                // rather than replacing them.
                service.SearchableProperties = service.SearchableProperties.Append(searchableProperty);

                return new QueryResult<T>(service as T);
            }

            return base.QueryService<T>();
        }
        #endregion
    }
}
