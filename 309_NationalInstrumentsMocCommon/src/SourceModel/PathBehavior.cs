using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Implementation of a PathBehavior node.
    /// </summary>
    public class PathBehavior : LiteralBehavior, IPathBehavior, ISizeToContentModel
    {
        private const string ElementName = "PathBehavior"; //$NON-NLS-1$
        /// <summary>
        /// New paths size to their content by default, matching the property symbol default.
        /// </summary>
        private bool _sizeToContent = true;

        /// <summary>
        /// XmlElementName PathBehavior
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, XmlNamespaces.MocCommon); } }

        /// <summary>
        /// Factory method for element creation from XML and source text
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A newly created path behavior.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static PathBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            PathBehavior newElement = new PathBehavior();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Indicates if the label of the palette item grows to fit the length of the label text.
        /// </summary>
        /// <value> Set to true if we want the label of palette item to grow to fit the length
        /// of the label text, false otherwise. </value>
        /// <include file='Examples\LiteralBehavior.cs' path='Example/Member[@name="SizeToContent"]/*' />
        public bool SizeToContent
        {
            get { return _sizeToContent; }
            set
            {
                // Only a real change is recorded, so setting the same value adds no undo entry.
                if (this._sizeToContent != value)
                {
                    bool old = this._sizeToContent;
                    this._sizeToContent = value;
                    // The undo action writes the field directly, so undoing does not enlist
                    // another transaction.
                    this.TransactionRecruiter.EnlistPropertyItem(this, nameof(SizeToContent), old, value, (v, _) => _sizeToContent = v, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// For creation through parsing
        /// </summary>
        protected PathBehavior()
            : base()
        {
        }

        /// <summary>
        /// This node is a literal facade
        /// </summary>
        public override string Facade
        {
            // Facade name by which the editor chooses how this literal is drawn.
            get { return "Path"; }
        }

        /// <summary>
        /// Smallest size, in source-model units: 55 wide by 15 high.
        /// </summary>
        public override SMSize MinimumSize
        {
            get { return new SMSize(55, 15); }
        }

        /// <summary>
        /// Provides the source model services that this PathBehavior
        /// object must support.
        /// </summary>
        /// <typeparam name="T">The interface type of the requested service.</typeparam>
        /// <returns>The requested service or null.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Any searchable service from the base is reused; otherwise a default one is made
                // for this behavior.
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }

                // Replace edits the owning literal's text and stores the new data only if the
                // string converts to the literal's data type; failed conversions leave the data
                // unchanged.
                searchable.ReplaceFunction = replaceInfo =>
                {
                    object convertedData;
                    string replacementData = SearchableHelper.ReplaceTextInField(((Literal)this.Owner).Text, replaceInfo.OldText, replaceInfo.NewText);
                    // The owner is cast to Literal, so this behavior is expected to belong to a
                    // literal.
                    if (DataServices.TryConvertData(replacementData.GetType().TypeToValriTor(), replacementData, ((Literal)this.Owner).DataType, out convertedData))
                    {
                        ((Literal)this.Owner).Data = convertedData;
                    }
                };

                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// Define SizeToContent Property Symbol used for setting the value by property transaction.
        /// </summary>
        public static readonly PropertySymbol SizeToContentSymbol = Element.ExposeStaticProperty("SizeToContent",
            (PathBehavior obj) => obj.SizeToContent,
            (PathBehavior obj, object value) => obj.SizeToContent = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);
    }
}
