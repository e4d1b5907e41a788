using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Provides information for a partial model item to be merged into generated model.
    /// </summary>
    public class MergeItemInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeItemInfo" /> class.
        /// </summary>
        protected MergeItemInfo()
        {
            // Items are primary unless a caller clears the flag; the flag only picks which item
            // LabVIEW merges into and leaves generated code unchanged.
            Primary = true;
            // "." is the default merge path, so an item given only text still has a location to
            // merge at.
            Path = ".";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MergeItemInfo" /> class.
        /// </summary>
        /// <param name="code">The partial model text to be merged.</param>
        public MergeItemInfo(string code) : this()
        {
            // Chaining to the protected constructor applies the Primary and Path defaults before
            // the text is stored; the text is kept as given, so null or empty input is not
            // rejected here.
            MOCCode = code;
        }

        /// <summary>
        /// Gets or sets the path where the partial item will be merged.
        /// </summary>
        /// <value>The path where the partial item will be merged.</value>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the partial model text.
        /// </summary>
        /// <value>The MOC code.</value>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MOC", Justification="TODO")]
        public string MOCCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this partial item is primary or secondary.
        /// </summary>
        /// <value>
        /// LabVIEW "merges" items and merging is performed to the "primary" element.
        /// This doesn't affect the code generated.
        /// </value>
        public bool Primary { get; set; }

        /// <summary>
        /// Gets or sets a custom dictionary of key/value pairs to be attached to this item.
        /// </summary>
        /// <value>A custom dictionary of key/value pairs to be attached to this item.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="TODO")]
        public Dictionary<string, string> CustomKeys { get; set; }

        /// <summary>
        /// Gets or sets the identifier of this partial model item.
        /// </summary>
        /// <value>The identifier of this partial model item.</value>
        public object Identifier { get; set; }
    }

    /// <summary>
    /// Provides information for a partial model item to be merged into generated model.
    /// </summary>
    public class MergeElementInfo : MergeItemInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeElementInfo"/> class;
        /// </summary>
        /// <param name="element">The <see cref="Element"/> to be merged.</param>
        public MergeElementInfo(Element element) 
        {
            // The base default constructor runs first, so an element item also starts primary with
            // path "." while MOCCode, CustomKeys, Identifier and both contexts stay null until
            // set.
            Element = element;
            // Set explicitly even though a bool already defaults to false, so an element merge
            // keeps qualified objects as constructed instances unless a caller opts in after
            // construction.
            ParameterizeQualifiedObjects = false;
        }

        /// <summary>
        /// Gets or sets the property context (used to create code from annotated properties on type).
        /// </summary>
        /// <value>The property context.</value>
        public PropertyContext PropertyContext { get; set; }

        /// <summary>
        /// Gets or sets the wiring context (used to generate wiring code).
        /// </summary>
        /// <value>The wiring context.</value>
        public IModelGeneratorContext WiringContext { get; set; }

        /// <summary>
        /// Gets or sets the element to be merged.
        /// </summary>
        /// <value>The element.</value>
        public Element Element { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create a variable reference from objects qualified in the global registry.
        /// </summary>
        /// <value>
        /// Set to <see langword="true" /> to generate a variable for a qualified object's type name.
        /// e.g. <c>window = new Window()</c> becomes <c>window = DefaultWindow::instance</c>.
        /// </value>
        public bool ParameterizeQualifiedObjects { get; set; }
    }
}
