/*
 * Holds the field keys of a package control file as string constants, so any code that writes or
 * reads those fields spells each key the same way.
 */
using System;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    internal static class IpkPackageControlFileFieldNames
    {
        public const string Package = "Package";
        public const string Version = "Version";
        public const string Architecture = "Architecture";
        public const string Maintainer = "Maintainer";
        public const string Description = "Description";
        public const string Section = "Section";
        public const string Priority = "Priority";
        public const string Source = "Source";
        public const string Homepage = "Homepage";
        public const string Depends = "Depends";
        public const string Recommends = "Recommends";
        public const string Suggests = "Suggests";
        /// <summary>
        /// The member is named Enhance, but its value is the plural key "Enhances".
        /// </summary>
        public const string Enhance = "Enhances";
        public const string Provides = "Provides";
        public const string Conflicts = "Conflicts";
        public const string Breaks = "Breaks";
        public const string Replaces = "Replaces";
        public const string Essential = "Essential";
    }
}
