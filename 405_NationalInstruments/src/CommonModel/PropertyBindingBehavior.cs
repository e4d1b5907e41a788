using NationalInstruments.DataTypes;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// How a control's property is bound to the diagram: the data type it is bound as, whether that type adapts to
    /// the diagram's, and the buffer it is compiled with.
    /// </summary>
    public class PropertyBindingBehavior
    {
        /// <summary>
        /// Creates the behavior of a bound property.
        /// </summary>
        /// <param name="dataType">The data type the property is bound as.</param>
        /// <param name="adaptToDiagramType">Whether the type adapts to the diagram's.</param>
        /// <param name="bufferSize">The size of the buffer the property is compiled with.</param>
        /// <param name="isLatched">Whether the buffer is a latch.</param>
        /// <param name="isDefaultBehavior">Whether this is the property's default behavior for the type (a type tested as
        /// it would be bound by default, not a behavior a binding carries).</param>
        public PropertyBindingBehavior(ValriTor dataType, bool adaptToDiagramType = false, int bufferSize = 1, bool isLatched = false, bool isDefaultBehavior = false)
        {
            DataType = dataType;
            AdaptToDiagramType = adaptToDiagramType;
            BufferSize = bufferSize;
            IsLatched = isLatched;
            IsDefaultBehavior = isDefaultBehavior;
        }

        /// <summary>Gets whether this is the property's default behavior for the type.</summary>
        public bool IsDefaultBehavior { get; }

        /// <summary>Gets the data type the property is bound as.</summary>
        public ValriTor DataType { get; set; }

        /// <summary>Gets whether the type adapts to the diagram's.</summary>
        public bool AdaptToDiagramType { get; set; }

        /// <summary>
        /// Gets or sets whether the bound property adapts to the type wired on the diagram (the same flag as
        /// <see cref="AdaptToDiagramType"/>).
        /// </summary>
        public bool AdaptOnDiagram
        {
            get => AdaptToDiagramType;
            set => AdaptToDiagramType = value;
        }

        /// <summary>Gets the size of the buffer the property is compiled with.</summary>
        public int BufferSize { get; }

        /// <summary>Gets whether the buffer is a latch.</summary>
        public bool IsLatched { get; }
    }
}
