using System;

namespace NationalInstruments.SourceModel.Design
{
    /// <summary>
    /// Marks a method or constructor as a VI and gives the VI's name, which is read as a qualified
    /// name, so a space within it is escaped (<c>Log\ to\ Output\ Pane</c>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, Inherited = true, AllowMultiple = false)]
    public sealed class VirtualInstrumentAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of <see cref="VirtualInstrumentAttribute"/>.
        /// </summary>
        /// <param name="name">Name of the VI.</param>
        public VirtualInstrumentAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the name of the VI.
        /// </summary>
        public string Name { get; private set; }
    }
}
