using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents the MEF attribute on component definition parsers.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ComponentSubtypeSupportAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSubtypeSupportAttribute" /> class.
        /// </summary>
        /// <param name="identifier"> The identifier. </param>
        /// <param name="canBeExported">if set to <c>true</c> the component can be exported.</param>
        /// <param name="canBeTopLevel">if set to <c>true</c> the component can be top level.</param>
        /// <param name="canBeAlwaysIncluded">if set to <c>true</c> marks the component for always inclusion flow.</param>
        /// <param name="isSupported">if set to <c>true</c> the component is supported.</param>
        public ComponentSubtypeSupportAttribute(string identifier, bool canBeExported, bool canBeTopLevel, bool canBeAlwaysIncluded, bool isSupported)
        {
            // Each flag copies the same identifier into its own property; a property whose flag is
            // false stays null, so MEF metadata readers see it as absent for that subtype.
            if (canBeTopLevel)
            {
                TopLevelComponentSubtypes = identifier;
            }

            if (canBeExported)
            {
                ExportedComponentSubtypes = identifier;
            }

            if (canBeAlwaysIncluded)
            {
                AlwaysIncludedComponentSubtypes = identifier;
            }

            // With isSupported false the subtype is left out of SupportedComponentSubtypes even if
            // other flags name it.
            if (isSupported)
            {
                SupportedComponentSubtypes = identifier;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSubtypeSupportAttribute" /> class.
        /// </summary>
        /// <param name="identifier"> The identifier. </param>
        /// <param name="canBeExported">if set to <c>true</c> the component can be exported.</param>
        /// <param name="canBeTopLevel">if set to <c>true</c> the component can be top level.</param>
        public ComponentSubtypeSupportAttribute(string identifier, bool canBeExported, bool canBeTopLevel)
            : this(identifier, canBeExported, canBeTopLevel, true, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSubtypeSupportAttribute" /> class.
        /// </summary>
        /// <param name="identifier"> The identifier.</param>
        public ComponentSubtypeSupportAttribute(string identifier)
        {
            // This overload marks the subtype as supported only; it is not top level, exported or
            // always included.
            SupportedComponentSubtypes = identifier;
        }

        /// <summary>
        /// Gets the top level component subtypes that are supported.
        /// </summary>
        /// <value>
        /// The component subtypes.
        /// </value>
        public string TopLevelComponentSubtypes { get; }

        /// <summary>
        /// Gets the always included component subtypes that are supported.
        /// </summary>
        /// <value>
        /// The component subtypes.
        /// </value>
        public string AlwaysIncludedComponentSubtypes { get; }

        /// <summary>
        /// Gets the exported component subtypes that are supported.
        /// </summary>
        /// <value>
        /// The component subtypes.
        /// </value>
        public string ExportedComponentSubtypes { get; }

        /// <summary>
        /// Gets the supported component subtypes.
        /// </summary>
        /// <value>
        /// The component subtypes.
        /// </value>
        public string SupportedComponentSubtypes { get; }
    }
}
