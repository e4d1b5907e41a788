using System;
using System.Linq;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Written new (309's data items derive their default value walker from it; declared nowhere): how the default
    /// value of an array type is made.
    /// </summary>
    public enum AllocateOption
    {
        /// <summary>Every array is made empty (no elements, even for a fixed-size array).</summary>
        None,

        /// <summary>A fixed-size array holds its elements' default values.</summary>
        FixedSizeArrays,
    }

    /// <summary>
    /// Written new (309's data items derive their default value walker from it and override <see cref="VisitTypedef"/>
    /// to take a linked type definition's default value; declared nowhere): walks a type and makes its default value in
    /// <see cref="Result"/>. Typedefs, also those inside clusters, are visited through <see cref="VisitTypedef"/>, so a
    /// derived walker can give them other defaults; everything else gets <see cref="ValriTorDefaultDataExtensions.CreateDefaultValue"/>.
    /// </summary>
    public class DefaultValueValriTorWalker : BaseValriTorWalker
    {
        private readonly AllocateOption _allocateArrays;
        private readonly bool _nullForTypesWithoutValue;

        /// <summary>
        /// Creates a walker.
        /// </summary>
        /// <param name="allocateArrays">How arrays are made.</param>
        /// <param name="nullForTypesWithoutValue">Whether a type with no value (such as a function type) gives null rather than throwing.</param>
        public DefaultValueValriTorWalker(AllocateOption allocateArrays, bool nullForTypesWithoutValue)
        {
            _allocateArrays = allocateArrays;
            _nullForTypesWithoutValue = nullForTypesWithoutValue;
        }

        /// <summary>Gets or sets the default value of the type last walked.</summary>
        public object Result { get; protected set; }

        /// <summary>
        /// Walks a type and leaves its default value in <see cref="Result"/>.
        /// </summary>
        /// <param name="type">The type.</param>
        public void DefaultValueCore(ValriTor type)
        {
            Result = CreateDefault(type);
        }

        /// <inheritdoc />
        public override void VisitTypedef(VisitedValriTor type)
        {
            var underlyingType = type.VisitedType.GetUnderlyingType();
            Result = CreateDefault(underlyingType.IsUnset() ? type.VisitedType.GetModifiedType() : underlyingType);
        }

        private object CreateDefault(ValriTor type)
        {
            if (type.IsModifier() && type.TypeTableEntry.ModifierKind == ValriTorKind.Typedef)
            {
                new VisitedValriTor(type).AcceptVisitor(this);
                return Result;
            }
            if (type.IsModifier())
            {
                return CreateDefault(type.GetModifiedType());
            }
            if (type.IsCluster())
            {
                var fields = type.GetFields().ToList();
                return new DynamicCluster(fields.Select(field => field.GetName()), fields.Select(field => CreateDefault(field.GetDataType())).ToList());
            }
            if (type.IsArray() && (_allocateArrays == AllocateOption.None || !type.IsFixedSizeArray()))
            {
                var elementRuntimeType = type.GetElementType().GetDotNetRuntimeType();
                if (elementRuntimeType != null)
                {
                    return Array.CreateInstance(elementRuntimeType, new int[type.GetRank()]);
                }
            }
            try
            {
                return type.CreateDefaultValue();
            }
            catch (VisitedValriTorNotSupportedException) when (_nullForTypesWithoutValue)
            {
                return null;
            }
        }
    }
}
