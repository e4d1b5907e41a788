using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Represents a data type editor for the LabVIEW define type control editor.<br/>
    /// </summary>
    public interface IDataTypeEditor
    {
        /// <summary>
        /// Determines compatibility of a LabVIEW data type with the editor by its type information.<br/>
        /// </summary>
        /// <param name="type">The data type to consider.</param>
        /// <returns>Returns a <see cref="PropertyTypeCompatibility"/> that describes the compatibility of the specified type for this editor.</returns>
        PropertyTypeCompatibility IsCompatibleType(Type type);

        /// <summary>
        /// Represents the selected data types for this editor.
        /// </summary>
        HashSet<Type> SelectedDataTypes { get; }

        /// <summary>
        /// Sets the data type of the editor.
        /// </summary>
        /// <param name="elementType">The data type to set.</param>
        void SetElementDataType(IDataType elementType);
        
        /// <summary>
        /// Sets the rank of the editor if the data type was wrapped around an array.
        /// </summary>
        /// <param name="rank">The rank of the data type.</param>
        void SetArrayRank(int rank);

        /// <summary>
        /// Sets the minimum rank for the array data type of the editor.
        /// </summary>
        void SetArrayMinimumRank1();
    }
}
