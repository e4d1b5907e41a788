using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.SkinProviders
{
    /// <summary>
    /// A base class that supports the theming of controls in Silverlight
    /// </summary>
    public abstract class BaseSkinProvider : ISkinProvider
    {
        /// <summary>
        /// Placeholder for setting the skin of an element; it currently does nothing.
        /// </summary>
        /// <param name="element">The element to set the style on</param>
        /// <param name="uri">The URI to the ResourceDictionary containing the style</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "element", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "uri", Justification = "TODO")]
        public static void ApplySkinToElement(FrameworkElement element, Uri uri)
        {
        }

        /// <summary>
        /// Takes the simple assembly name, the part of the full name before the first comma.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string GetAssemblyName(Type t)
        {
            var name = t.Assembly.FullName;
            // A full name reads "Name, Version=..., Culture=..., PublicKeyToken=...", so index 0
            // is the simple name.
            var nameParts = name.Split(',');
            return nameParts[0];
        }

        /// <summary>
        /// Returns the skin path as the application can use it.  This is the critical entry point of skinning,
        /// so if this fails to do the right thing, all the skins will fail.
        /// </summary>
        /// <param name="t">The control that we are trying to skin, as a type</param>
        /// <param name="forSilverlight">Returns a "special" skin.  Only used when we have special silverlight skins to consider.
        /// </param>
        /// <returns>Resource Path Used To Load Control</returns>
        public string SkinPathFromType(Type t, bool forSilverlight)
        {
            var name = GetAssemblyName(t);

            // Only control assemblies in this namespace have skins; any other type gets an empty
            // path, which callers must treat as "no skin".
            if (!name.StartsWith("NationalInstruments.Controls.", StringComparison.Ordinal))
            {
                return string.Empty;
            }

            // The last dot-separated segment names the control, e.g.
            // "NationalInstruments.Controls.Numeric" gives "Numeric".
            var parts = name.Split('.');
            var controlTypeName = parts[parts.Length - 1];
            // For a control named Numeric with Postfix "FlatSkin" this builds
            // "/NationalInstruments.LabVIEW.SkinProviders.Numeric;component/Numeric.FlatSkin",
            // then the suffixes below are added.
            var skinName = AssemblyPrefix + controlTypeName + ComponentPrefix + controlTypeName + "." + Postfix;
            if (forSilverlight)
            {
                // Must be added before ".xaml" so the file name ends
                // "Numeric.FlatSkin.Silverlight.xaml".
                skinName += ".Silverlight";
            }

            skinName += ".xaml";
            return skinName;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public string AssemblyPrefix
        {
            // Leading slash and trailing dot are needed: the control name is appended directly
            // after this prefix.
            get { return "/NationalInstruments.LabVIEW.SkinProviders."; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public string ComponentPrefix
        {
            // ";component/" separates the assembly name from the resource path inside it in a
            // pack-style resource URI.
            get { return ";component/"; }
        }

        #region ISkinProvider Members

        /// <summary>
        /// Override this to return the internal component of the assemlby + resource string
        /// that is unique to this skin.
        /// <para>
        /// For Flat, that string is "FlatSkin"
        /// </para>
        /// </summary>
        public virtual string Postfix
        {
            // With the empty default the path ends "Numeric..xaml"; subclasses supply the
            // skin-specific part.
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
