using System;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new (declared in no part): the name a model class is saved under, which 258's UDP nodes mark themselves with
    // beside their parser factory methods; nothing here reads it yet.

    /// <summary>
    /// Gives the name a model class is saved under (its XML element name).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class PersistedNameAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PersistedNameAttribute"/> class.
        /// </summary>
        /// <param name="name">The name the class is saved under.</param>
        public PersistedNameAttribute(string name)
        {
            Name = name;
        }

        /// <summary>Gets the name the class is saved under.</summary>
        public string Name { get; }
    }
}
