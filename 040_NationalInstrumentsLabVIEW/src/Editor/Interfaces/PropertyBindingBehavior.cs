using System;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Provides compile time information about the control.
    /// </summary>
    public class PropertyBindingBehavior
    {
        /// <summary>
        /// Initializes a new instance of the PropertyBindingBehavior class.
        /// </summary>
        /// <param name="type">Runtime type of the property.</param>
        public PropertyBindingBehavior(Type type)
            : this(type, false, 1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PropertyBindingBehavior class.
        /// </summary>
        /// <param name="type">Runtime type of the property.</param>
        /// <param name="adapt">Whether the property adapts on the diagram.</param>
        public PropertyBindingBehavior(Type type, bool adapt)
            : this(type, adapt, 1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PropertyBindingBehavior class.
        /// </summary>
        /// <param name="type">Runtime type of the property.</param>
        /// <param name="adapt">Whether the property adapts on the diagram.</param>
        /// <param name="bufferSize">Size of the buffer used for compiling.</param>
        public PropertyBindingBehavior(Type type, bool adapt, int bufferSize)
            : this(type, adapt, bufferSize, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PropertyBindingBehavior class.
        /// </summary>
        /// <param name="type">Runtime type of the property.</param>
        /// <param name="adapt">Whether the property adapts on the diagram.</param>
        /// <param name="bufferSize">Size of the buffer used for compiling.</param>
        /// <param name="latched">Whether to create a Buffer or Latch</param>
        public PropertyBindingBehavior(Type type, bool adapt, int bufferSize, bool latched)
        {
            // The shorter constructors chain here with adapt false, bufferSize 1 and latched
            // false. So new PropertyBindingBehavior(typeof(double)) gives DataType double,
            // AdaptOnDiagram false, BufferSize 1 and IsLatched false.
            DataType = type;
            AdaptOnDiagram = adapt;
            // bufferSize has no range check. Zero or negative values are stored as given.
            BufferSize = bufferSize;
            IsLatched = latched;
        }
        /// <summary>
        /// Gets or sets the runtime type of the model to which the control property is bound.
        /// </summary>
        public Type DataType
        {
            // Every property has a public setter, so one instance shared by several holders can be
            // changed by any of them after construction.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control property can be wire
        /// adapted to other terminals at runtime in the block diagram.
        /// </summary>
        public bool AdaptOnDiagram
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the adapted value that is wired to
        /// this terminal should be latched or buffered by the compiler.
        /// </summary>
        public bool IsLatched
        {
            // IsLatched chooses between a latch (true) and a buffer (false) for the wired value.
            // It is false unless the four-argument constructor sets it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default size used for this property on the diagram.
        /// </summary>
        public int BufferSize
        {
            get;
            set;
        }
    }
}
