using System;
using System.Diagnostics.CodeAnalysis;


using NationalInstruments.SourceModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Defines artificial property definition in compare engine.
    /// </summary>
    public class ArtificialPropertySymbol
    {
        /// <summary>
        /// Ties a property name and display name to a factory for its difference descriptions. The
        /// factory is not checked for null, so CreateDifference needs a non-null delegate unless a
        /// subclass overrides it.
        /// </summary>
        private readonly string _propertyName;
        private readonly string _displayName;
        private readonly CreateDifference _differenceConstructor;

        #region Properties

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>
        /// Gets the name of the property for displaying in UI.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ArtificialPropertySymbol"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="displayName">The property display name in result panel.</param>
        /// <param name="differenceConstructor">The constructor of difference.</param>
        public ArtificialPropertySymbol(string propertyName, string displayName, CreateDifference differenceConstructor)
        {
            this._propertyName = propertyName;
            this._displayName = displayName;
            this._differenceConstructor = differenceConstructor;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Create artificial difference result for compare engine.
        /// </summary>
        /// <param name="ownerResult">The owner <see cref="T:CompareResult"/>.</param>
        /// <param name="source">The source object</param>
        /// <param name="target">The target object</param>
        /// <param name="types">The operation type of this difference</param>
        /// <returns>An <see cref="ArtificialPropertyDifferenceDescription"/> instance that represents a difference between source and target.</returns>
        public virtual ArtificialPropertyDifferenceDescription CreateDifference(CompareResult ownerResult, object source, object target, DifferenceTypes types)
        {
            // Virtual so subclasses can build the description without the delegate. The base
            // version only forwards all four arguments.
            return this._differenceConstructor(ownerResult, source, target, types);
        }

        #endregion Methods
    }
}
