using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// Represents a special ParameterDataItem that are parameters to the method. Only used when
    /// generating reentrant VIs.
    /// </summary>
    public class ParameterDataItem : DataItem
    {
        /// <summary>
        /// Creates a new parameter data item.
        /// </summary>
        /// <param name="parent">The parent of the data item.</param>
        /// <param name="unmangledName">The unmangled parameter name.</param>
        /// <param name="compiledName">The compiled name.</param>
        /// <param name="dataItemType">The data type of the data item.</param>
        /// <param name="defaultValue">The default value of the data item.</param>
        /// <param name="bufferSize">The buffer size of a string or array.</param>
        /// <param name="isLatched">True if it is latched and false otherwise.</param>
        /// <param name="isPassByReference">True if the data item is actually passed by reference.</param>
        /// <param name="isOutputOnly">True if the data item is output only.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "unmangled", Justification = "TODO")]
        public ParameterDataItem(
            VirtualInstrument parent,
            string unmangledName,
            string compiledName,
            IDataType dataItemType,
            object defaultValue,
            int bufferSize,
            bool isLatched,
            bool isPassByReference,
            bool isOutputOnly)
            : base(parent, compiledName, dataItemType, defaultValue, bufferSize, isLatched)
        {
            // The parameter is created on the VI's MainGlob, so its position follows that glob's
            // parameter count. compiledName names both the data item and the parameter.
            Parameter = new Parameter(parent.MainGlob, compiledName, null, dataItemType, isPassByReference, isOutputOnly);
            // A two-way link, so code holding the Parameter can reach its data item.
            Parameter.DataItem = this;
            UnmangledName = unmangledName;
        }

        /// <summary>
        /// Only the compiled name is given to the base and to the Parameter; the unmangled name
        /// lives only here.
        /// </summary>
        internal string UnmangledName { get; set; }

        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        internal Parameter Parameter { get; private set; }
    }
}
