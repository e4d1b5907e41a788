using System;

namespace NationalInstruments.SourceModel.Design
{
    /// <summary>
    /// Marks a class as a cluster data type and gives the cluster's name, which is read as a
    /// qualified name (BuiltinDataType). Written new: declared in no part; shaped like
    /// LibraryAttribute beside it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = false)]
    public sealed class ClusterAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of <see cref="ClusterAttribute"/>.
        /// </summary>
        /// <param name="name">Name of the cluster.</param>
        public ClusterAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the name of the cluster.
        /// </summary>
        public string Name { get; private set; }
    }
}
