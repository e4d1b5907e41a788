using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// A wrapper around a <see cref="ExportedDelegate"/>, exposing it as a specific, strongly-typed delegate.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is useful when a composed add-on exports a C# method other than an ExportFactory.  This allows hosts to use
    /// conventional C# syntax such as
    /// <code>
    /// func(arguments)
    /// </code>
    /// instead of 
    /// <code>
    /// func.Invoke(arguments)
    /// </code>
    /// to invoke the function.
    /// </para>
    /// <para>
    /// This is very exciting because hosts can use us to reference exported C# code which hasn’t been loaded, and may never get loaded,
    /// without the type of the exported code having to be known (only the type of the overall function needs to be known). This will allow us to:
    /// <list type="number">
    /// <item>Enforce loose-coupling between our components, making our code more modular.</item>
    /// <item>Postpone loading expensive resources until they are actually used, improving performance.</item>
    /// </list>
    /// </para>
    /// </remarks>
    /// <typeparam name="T">The type of the overall function delegate.</typeparam>
    /// <typeparam name="TMetadata">The type of the metadata for the exported delegate.</typeparam>
    public class ExportedFunction<T, TMetadata> where T : class where TMetadata : class
    {
        /// <summary>
        /// A null export is allowed; Metadata then stays null and Function returns null unless a
        /// value is assigned.
        /// </summary>
        private readonly Export _export;
        private T _function;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportedFunction{T, TMetadata}"/> class.
        /// </summary>
        /// <param name="export">The <see cref="Export"/> which contains an <see cref="ExportedDelegate"/> that will be wrapped.</param>
        public ExportedFunction(Export export)
        {
            _export = export;

            if (export != null)
            {
                // The metadata view is built eagerly here, so a metadata shape that does not fit
                // TMetadata fails at construction rather than on first call.
                Metadata = AttributedModelServices.GetMetadataView<TMetadata>(export.Metadata);
            }
        }

        /// <summary>
        /// Gets or sets the overall function stored as type T.
        /// </summary>
        public T Function
        {
            get
            {
                // The delegate is cached after the first successful creation, so the export's
                // value is realized at most once per wrapper.
                if (_function != null)
                {
                    return _function;
                }
                if (_export != null)
                {
                    // Reading Value is what loads the exporting part; this cast throws if the
                    // export does not hold an ExportedDelegate.
                    var exportedDelegate = (ExportedDelegate)_export.Value;
                    // If the exported method's signature does not match T, the as-cast yields
                    // null, and the next read tries creation again.
                    _function = exportedDelegate.CreateDelegate(typeof(T)) as T;
                    return _function;
                }
                return default(T);
            }
            // Assigning a delegate bypasses the export entirely, and assigning null reinstates
            // lazy creation from the export.
            set { _function = value; }
        }

        /// <summary>
        /// Gets or sets the associated metadata for the function.
        /// </summary>
        public TMetadata Metadata { get; set; }
    }
}
