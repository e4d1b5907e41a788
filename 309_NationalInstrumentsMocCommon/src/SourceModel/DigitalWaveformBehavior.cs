/*
 * Describes a literal whose model carries a row count, a column count and two scrollbar flags on
 * top of the LiteralBehavior base. Instances are built only through the parser factory Create,
 * which constructs the object and then runs Initialize. Each of the four property setters follows
 * the same pattern: it does nothing when the value is unchanged. Otherwise it writes the backing
 * field and then enlists a visual transaction item holding the old value, the new value and a
 * callback that writes the field directly.
 */
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The DigitalWaveformBehavior class is a concrete implementation of the ILiteralBehavior interface.
    /// </summary>
    public class DigitalWaveformBehavior : LiteralBehavior, IDigitalWaveformBehavior
    {
        /// <summary>The XML element name.</summary>
        private const string ElementName = "DigitalWaveformBehavior";
        /// <summary>
        /// Rows and columns both start at 1 on every new instance, and both scrollbar flags start
        /// false, until a setter or Initialize changes them.
        /// </summary>
        private int _visibleRows = 1;
        private int _visibleColumns = 1;

        private bool _horizontalScrollbarVisibility;
        private bool _verticalScrollbarVisibility;

        /// <summary>
        /// The qualified name pairs ElementName with the same namespace string given to the
        /// XmlParserFactoryMethod attribute on Create, so the element that is written and the
        /// element the parser matches resolve to this class.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/MocCommon"); }
        }

        /// <summary>
        /// Protected, so outside code obtains instances through Create, which also performs
        /// Initialize.
        /// </summary>
        protected DigitalWaveformBehavior()
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/MocCommon")]
        public static DigitalWaveformBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new DigitalWaveformBehavior();
            // Initialize runs after construction, so the field defaults are in place before the
            // create info is applied; the object is returned only once it is set up.
            element.Initialize(elementCreateInfo);
            return element;
        }
        
        /// <summary>
        /// Gets Facade of this model
        /// </summary>
        /// <returns>The Facade string</returns>
        public override string Facade
        {
            get
            {
                return "DigitalWaveform";
            }
        }

        public override SMSize MinimumSize
        {
            get
            {
                // Fixed floor of 75 by 75 regardless of the row, column or scrollbar settings.
                return new SMSize(75f, 75f);
            }
        }
        
        #region Visible Rows/Columns Scrollbar Visibility Properties

        public int VisibleRows
        {
            get { return _visibleRows; }
            set
            {
                // Comparing first means assigning the current value records no transaction item.
                if (_visibleRows != value)
                {
                    // The old value must be captured before the field is overwritten, because the
                    // transaction item records both ends of the change; for example, changing 1 to
                    // 4 enlists old 1 and new 4.
                    var oldVisibleRows = _visibleRows;
                    _visibleRows = value;
                    // The callback assigns the field directly rather than going through this
                    // setter, so when the transaction puts a value back no second item is
                    // enlisted; the second callback argument is ignored.
                    this.TransactionRecruiter.EnlistPropertyItem
                    (
                        this,
                        "VisibleRows",
                        oldVisibleRows,
                        value,
                        (v, _) => _visibleRows = v,
                        TransactionHints.Visual
                    );
                }
            }
        }

        public int VisibleColumns
        {
            get { return _visibleColumns; }
            set
            {
                // Same pattern as VisibleRows, with the property name string identifying which
                // value the item restores.
                if( _visibleColumns != value)
                {
                    var oldVisibleColumns = _visibleColumns;
                    _visibleColumns = value;
                    this.TransactionRecruiter.EnlistPropertyItem
                        (
                            this,
                            "VisibleColumns",
                            oldVisibleColumns,
                            value,
                            (v, _) => _visibleColumns = v,
                            TransactionHints.Visual
                        );
                }
            }
        }

        public bool HorizontalScrollBarVisibility
        {
            get { return _horizontalScrollbarVisibility; }
            set
            {
                // Same unchanged-value guard and enlist pattern as the integer properties, applied
                // to the horizontal scrollbar flag.
                if (_horizontalScrollbarVisibility != value)
                {
                    var oldHorizontalScrollbarVisibility = _horizontalScrollbarVisibility;
                    _horizontalScrollbarVisibility = value;
                    this.TransactionRecruiter.EnlistPropertyItem
                        (
                            this,
                            "HorizontalScrollBarVisibility",
                            oldHorizontalScrollbarVisibility,
                            value,
                            (v, _) => _horizontalScrollbarVisibility = v,
                            TransactionHints.Visual
                        );
                }
            }

        }

        public bool VerticalScrollBarVisibility
        {
            get { return _verticalScrollbarVisibility; }
            set
            {
                // Same pattern again; the name string passed below matches the property name, not
                // the differently spelled backing field.
                if (_verticalScrollbarVisibility != value)
                {
                    var oldVerticalScrollbarVisibility = _verticalScrollbarVisibility;
                    _verticalScrollbarVisibility = value;
                    this.TransactionRecruiter.EnlistPropertyItem
                        (
                            this,
                            "VerticalScrollBarVisibility",
                            oldVerticalScrollbarVisibility,
                            value,
                            (v, _) => _verticalScrollbarVisibility = v,
                            TransactionHints.Visual
                        );
                }
            }
        }
        #endregion
    }
}
