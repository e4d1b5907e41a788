using System;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// String behavior to use as the string specific behavior element.
    /// </summary>
    public class StringBehavior : LiteralBehavior, IStringBehavior, ISizeToContentModel
    {

        #region Fields

        /// <summary>
        /// Starts true, which matches the serializer default, so new string literals size to their
        /// content.
        /// </summary>
        private bool _sizeToContent = true;
        private SMTextDisplayMode _textDisplayMode;
        private const string ElementName = "StringBehavior";
        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Create method used for XML deserialization.
        /// </summary>
        /// <param name="elementCreateInfo">element create info</param>
        /// <returns>new behavior</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static StringBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var behavior = new StringBehavior();
            behavior.Initialize(elementCreateInfo);
            return behavior;
        }

        /// <summary>
        /// Constructor. For UIM
        /// </summary>
        protected StringBehavior()
        {
        }
        #endregion

        #region PropertySymbols

        /// <summary>
        /// PropertySymbol for if the string should be resized to fit the content
        /// </summary>
        public static readonly PropertySymbol SizeToContentSymbol =
            ExposeStaticProperty<StringBehavior>("SizeToContent",
                obj => obj.SizeToContent, (obj, value) => obj.SizeToContent = (bool)value,
                PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// PropertySymbol for the text display mode
        /// </summary>
        public static readonly PropertySymbol TextDisplayModeSymbol =
            ExposeStaticProperty<StringBehavior>("TextDisplayMode",
                obj => obj.TextDisplayMode, (obj, value) => obj.TextDisplayMode = (SMTextDisplayMode)value,
                PropertySerializers.CreateEnumSerializer<SMTextDisplayMode>(), default(SMTextDisplayMode));
        #endregion

        /// <summary>
        /// Gets the XML name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// String facade
        /// </summary>
        public override string Facade => "String";

        /// <summary>
        /// Returns the smallest size to fit the control
        /// </summary>
        /// <returns>size</returns>
        public override NationalInstruments.Core.SMSize MinimumSize
        {
            get
            {
                // Minimum size is 40 wide by 15 high.
                return new NationalInstruments.Core.SMSize(40, 15);
            }
        }

        /// <summary>
        /// If the SizeToContent mode is true or false
        /// </summary>
        public bool SizeToContent
        {
            get => _sizeToContent;

            set
            {
                // Setting the same value enlists nothing, so no empty undo items are created.
                if (_sizeToContent != value)
                {
                    bool oldSizeToContent = _sizeToContent;
                    _sizeToContent = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SizeToContent), oldSizeToContent, value,
                        (v, _) => _sizeToContent = v, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Get/Set the text display mode
        /// </summary>
        public SMTextDisplayMode TextDisplayMode
        {
            get => _textDisplayMode;
            set
            {
                // Same guard as SizeToContent: only a real change is recorded for undo.
                if (_textDisplayMode != value)
                {
                    SMTextDisplayMode oldTextDisplayMode = _textDisplayMode;
                    _textDisplayMode = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(TextDisplayMode), oldTextDisplayMode, value,
                        (v, _) => _textDisplayMode = v, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the literal model should use the DataType member to set the Data.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if should set data from data type; otherwise, <c>false</c>.
        /// </value>
        public override bool ShouldSetDataFromDataType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a service based on the specified service object type.
        /// <typeparamref name="T"/>
        /// </summary>
        /// <returns><see cref="NationalInstruments.Core.QueryResult"/></returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();

                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }
                // The searchable text is captured when the service is queried, so later edits need
                // a fresh query.
                SearchableProperty searchableProp = new SearchableProperty(Text);
                searchableProp.FilterName = LocalizedStrings.Literal_SearchableContentName;
                searchable.SearchableProperties = new System.Collections.Generic.List<SearchableProperty> { searchableProp };
                searchable.ReplaceFunction = (replaceInfo) =>
                {
                    // Replaces within the owner literal's current text and writes the result back
                    // as Data; the owner must be a Literal.
                    string updatedStr = SearchableHelper.ReplaceTextInField(((Literal)Owner).Text, replaceInfo.OldText, replaceInfo.NewText);
                    ((Literal)Owner).Data = updatedStr;
                };
                return new QueryResult<T>(searchable as T);

            }

            return base.QueryService<T>();
        }
    }
}
