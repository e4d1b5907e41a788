using System;
using System.Web;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains complex double data whose state is being managed.
    /// </summary>
    public class ComplexDoubleDataStateManagementArgs : StateManagementArgs
    {
        /// <summary>
        /// The array reference is stored and returned as given, so changes made to it by the caller
        /// or a handler are seen through GetData.
        /// </summary>
        private ComplexDouble[] _complexData;
        private string _propName;
        private bool _isCollection;
        private int _colIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexDoubleDataStateManagementArgs"/> class,
        /// given an HTTP context, ID, and a data array.
        /// </summary>
        /// <param name="context">
        /// The <see cref="HttpContext"/> in which the data is being managed.
        /// </param>
        /// <param name="stateId">
        /// The state ID of the data.
        /// </param>
        /// <param name="data">
        /// The data whose state needs to be saved.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property associated with the data.
        /// </param>
        public ComplexDoubleDataStateManagementArgs(HttpContext context, string stateId, ComplexDouble[] data, string propertyName)
           : this(context, stateId, data, propertyName, false, -1) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexDoubleDataStateManagementArgs"/> class,
        /// given an HTTP context and ID, a data array, name of the property, and the index of the collection if it's a collection.
        /// </summary>
        /// <param name="context">
        /// The <see cref="HttpContext"/> in which the data is being managed.
        /// </param>
        /// <param name="stateId">
        /// The state ID of the data.
        /// </param>
        /// <param name="data">
        /// The data whose state needs to be saved.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property associated with the data.
        /// </param>
        /// <param name="isCollectionProperty">
        /// Bool indicating whether the data is a child of a collection property.
        /// </param>
        /// <param name="collectionIndex">
        /// The index of the collection.
        /// </param>
        public ComplexDoubleDataStateManagementArgs(HttpContext context, string stateId, ComplexDouble[] data, string propertyName, bool isCollectionProperty, int collectionIndex)
            : base(context, stateId)
        {
            // Null is rejected but an empty array is accepted, so handlers can rely on a non-null
            // array of possibly zero length.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }
            // A collection property needs a real position, so a negative index is refused only
            // when the flag is set; zero is a valid index.
            if (isCollectionProperty && collectionIndex < 0)
            {
                throw new ArgumentOutOfRangeException("collectionIndex");
            }
            _complexData = data;
            _propName = propertyName;
            _isCollection = isCollectionProperty;
            // For a non-collection property the passed index is ignored and -1 is stored, so
            // CollectionIndex is -1 exactly when IsCollectionProperty is false; for example,
            // (false, 5) gives -1.
            _colIndex = (_isCollection) ? collectionIndex : -1;
        }


        /// <summary>
        /// Gets the data whose state is being managed.
        /// </summary>
        /// <returns>
        /// The data whose state is being managed.
        /// </returns>
        public ComplexDouble[] GetData()
        {
            return _complexData;
        }

        /// <summary>
        /// Sets the data whose state is being managed.
        /// </summary>
        /// <param name="data">
        /// The data whose state is being managed.
        /// </param>
        public void SetData(ComplexDouble[] data)
        {
            // Setting keeps the same rule as the constructor, so GetData never returns null.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            // The new array replaces the old reference without copying, which lets a handler hand
            // back restored data to the caller that raised the arguments.
            _complexData = data;
        }


        /// <summary>
        /// Gets the name of the property that the data is associated with.
        /// </summary>
        public string PropertyName
        {
            get
            {
                return _propName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the property that the data is associated with is a collection.
        /// </summary>
        public bool IsCollectionProperty
        {
            get
            {
                return _isCollection;
            }
        }

        /// <summary>
        /// Gets the index of the collection if the property is a collection.
        /// </summary>
        public int CollectionIndex
        {
            get
            {
                // Holds -1 whenever IsCollectionProperty is false, and a value of zero or more
                // otherwise.
                return _colIndex;
            }
        }
    }
}
