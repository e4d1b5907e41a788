using NationalInstruments.Core;
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NativeTarget.Runtime
{
    public static class RefnumKindHelpers
    {
        /// <summary>
        /// Tag maps to one of two tag kinds depending on flattening support, Refnum maps to
        /// GenClassRefnum, and None maps to GenClassTag. Any other value throws ArgumentException.
        /// </summary>
        public static RefnumKind GetGenericRefnumKindFromRefnumOrTag(DataTypes.RefnumOrTag refnumOrTag, bool typeSupportsFlattening)
        {
            switch (refnumOrTag)
            {
                case DataTypes.RefnumOrTag.Tag:
                    // if the generic type does not support flattening then it is treated as though it were a class ref or a class tag
                    if (!typeSupportsFlattening)
                        return RefnumKind.GenClassTagRefnum;
                    else
                        return RefnumKind.GenClassTagFlattenRefnum;
                case DataTypes.RefnumOrTag.Refnum:
                    return RefnumKind.GenClassRefnum;
                case DataTypes.RefnumOrTag.None:
                    return RefnumKind.GenClassTag;
                default:
                    throw new ArgumentException($"unknown object type {refnumOrTag}", nameof(refnumOrTag));
            }
        }
    }
}
