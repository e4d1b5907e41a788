using System;

namespace NationalInstruments.SourceModel.Design
{
    /// <summary>
    /// Marks a class whose VIs form a library and gives the library's name, which is read as a
    /// qualified name, so a dot within a name part is escaped (<c>VI\.Lib</c>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class LibraryAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of <see cref="LibraryAttribute"/>.
        /// </summary>
        /// <param name="name">Name of the library.</param>
        public LibraryAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the name of the library.
        /// </summary>
        public string Name { get; private set; }
    }
}
