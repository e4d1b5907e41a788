using System.Threading.Tasks;
using NationalInstruments.Core;
using System;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System.Windows.Media;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Element for test panel data elements.
    /// </summary>
    internal class TestPanelDataElement : IDataElement, IImageSourceMetadata
    {
        #region IDataElement Interface

        /// <summary>
        /// Gets the ValueGetter
        /// </summary>
        public object Value
        {
            // The value is computed lazily, at most once per element, on first access.
            get
            {
                // A separate flag is used instead of testing _value for null, so a function that
                // returns null is still called only once and null is cached as the value.
                if(!_valueInitialized)
                {
                    // If the function throws, the flag stays false and the next read calls it
                    // again.
                    _value = _valueFunc();
                    // The check and set are not synchronized, so concurrent first reads from
                    // several threads may each call the value function.
                    _valueInitialized = true;
                }
                return _value;
            }
        }

        /// <summary>
        /// Gets the element's name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the data type of the data element. Will return UnknownType if this is
        /// being called when the data element is invalid.
        /// </summary>
        public ValriTor DataType { get; private set; }

        #endregion
        #region IQueryService Members

        /// <summary>
        /// Queries the element provider for a service of the requested kind. This implementation casts
        /// itself to the requested type and returns the result directly, relying on the same type-casting
        /// logic as the as-operator.
        /// </summary>
        /// <typeparam name="T">The type of the service. Must be a class as returned by the as-operator.</typeparam>
        /// <returns>The service, which will be non-null if and only if the service was available on this
        /// element provider.</returns>
        /// <seealso cref="QueryResult{T}"/>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // The element exposes only the interfaces it implements itself; any other T yields a
            // result holding null.
            return new QueryResult<T>(this as T);
        }
        #endregion

        /// <summary>
        /// Gets the value in an async fashion.
        /// </summary>
        /// <returns>The value in an async fashion.</returns>
        public Task<object> GetValueAsync()
        {
            // The value is computed synchronously on the calling thread; the returned task is
            // already completed.
            return Task.FromResult(Value);
        }

        #region IObject and IBindable Members
        /// <inheritdoc />
        /// <returns>True always.</returns>
        public bool IsValidValue
        {
            get
            {
                // Sample values come from a caller-supplied function, so the element is always
                // reported as valid.
                return true;
            }
        }
        #endregion

        /// <inheritdoc/>
        public ImageSource SmallImage { get; private set; }

        /// <inheritdoc/>
        public ImageSource LargeImage { get; private set; }

        #region Construction

        /// <summary>
        /// Creates a new TestPanelDataElement
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The Valritor.</param>
        /// <param name="imageSource">The image source.</param>
        /// <param name="valueFunction">The function to call required to get to value.</param>
        public TestPanelDataElement(string name, ValriTor type, ImageSource imageSource, Func<object> valueFunction)
        {
            Name = name;
            DataType = type;
            _valueFunc = valueFunction;
            // With no image given, the stock small image for the runtime type mapped from the data
            // type is used instead.
            imageSource = imageSource ?? SourceModel.StockDiagramUIResources.GetSmallImage(type.ValriTorToRuntimeType());
            // Both sizes share one image, so a fallback image is the small variant even where the
            // large one is shown.
            SmallImage = LargeImage = imageSource;
        }

        #endregion


        #region Data Members

        private bool _valueInitialized;
        private object _value;
        private readonly Func<object> _valueFunc;
        #endregion
    }
}
