using System;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Provides extension methods for dealing with <see cref="DependencyType" />.
    /// </summary>
    public static class DependencyTypeExtensions
    {
        /// <summary>
        /// Indicates whether the specified dependency type needs to be converted.
        /// </summary>
        public static bool IsConvertibleType(this DependencyType type)
        {
            // Any value not listed throws. A new DependencyType member needs a case here before it
            // can be used.
            switch (type)
            {
                case DependencyType.Compile:
                case DependencyType.Member:
                case DependencyType.Owner:
                    return true;

                case DependencyType.IncludeInProject:
                case DependencyType.Unneeded:
                    return false;

                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// Indicates whether the specified return value indicates that an <see cref="EntryToConvert" />
        /// should be added to the <see cref="ConversionRunner" />.
        /// </summary>
        public static bool IsNecessaryToInclude(this DependencyType type)
        {
            // IncludeInProject entries are added without being converted. Among the listed types,
            // only Unneeded is left out.
            return type == DependencyType.IncludeInProject
                || type.IsConvertibleType();
        }
    }
}
