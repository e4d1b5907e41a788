using System;

namespace NationalInstruments.SourceModel.Design
{
    /// <summary>
    /// Gives a parameter of a VI its terminal name (<c>error in (no error)</c>). On a method it names
    /// the method's return value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class ParameterAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of <see cref="ParameterAttribute"/>.
        /// </summary>
        /// <param name="name">Name of the terminal.</param>
        public ParameterAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the name of the terminal.
        /// </summary>
        public string Name { get; private set; }
    }
}
