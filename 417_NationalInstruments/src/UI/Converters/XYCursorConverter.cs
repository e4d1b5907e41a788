using System;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts XYCursor objects within an XYPlot to and from strings.
    /// </summary>
    internal class XYCursorConverter : CursorConverter
    {
        #region Public Constructors

        /// <summary>
        /// Creates a new XYCursorConverter instance.
        /// </summary>
        public XYCursorConverter()
            : base(ComponentType)
        {
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the XYCursor type.
        /// </summary>
        protected override Type Type
        {
            get
            {
                return ComponentType;
            }
        }

        /// <summary>
        /// Gets the name of the collection property.
        /// </summary>
        protected override string CollectionName
        {
            get
            {
                // The cursors are looked up under this property name on the owning control, so it
                // must match that collection's property exactly.
                return "Cursors";
            }
        }

        #endregion

        #region Private Class Members

        /// <summary>
        /// Kept in a static field because the base constructor needs the type before any instance
        /// member exists.
        /// </summary>
        private static readonly Type ComponentType = typeof(XYCursor);

        #endregion
    }
}
