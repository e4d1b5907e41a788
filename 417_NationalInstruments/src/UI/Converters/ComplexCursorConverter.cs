/*
 * Points the CursorConverter base at ComplexCursor: the constructor passes ComplexCursor to it,
 * Type reports ComplexCursor, and CollectionName answers "Cursors".
 */
using System;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converter class for ComplexCursor.
    /// </summary>
    internal class ComplexCursorConverter : CursorConverter
    {
        private static readonly Type ComponentType = typeof(ComplexCursor);

        /// <summary>
        /// This is the only constructor, so a subclass cannot pass a different component type to
        /// the base.
        /// </summary>
        public ComplexCursorConverter() : base(ComponentType) { }

        #region Type Property

        protected override Type Type
        {
            get
            {
                return ComplexCursorConverter.ComponentType;
            }
        }
        #endregion

        #region CollectionName Property

        protected override string CollectionName
        {
            get
            {
                return "Cursors";
            }
        }

        #endregion
    }
}
