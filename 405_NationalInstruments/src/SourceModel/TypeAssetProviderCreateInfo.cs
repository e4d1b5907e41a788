using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (309's stock type assets create theirs from it): what a type's assets are made from.

    /// <summary>
    /// The settings a <see cref="TypeAssetProvider"/> is created from.
    /// </summary>
    public class TypeAssetProviderCreateInfo
    {
        /// <summary>Creates the settings of a type's assets drawn in one color.</summary>
        /// <param name="resourceType">A type of the assembly whose resources hold the type's images.</param>
        /// <param name="helpId">The id of the type's help topic.</param>
        /// <param name="baseResourceName">The name the type's image resources start with, or null.</param>
        /// <param name="color">The color the type is drawn with (also its second color).</param>
        /// <param name="name">The name the type is shown by.</param>
        public TypeAssetProviderCreateInfo(Type resourceType, string helpId, string baseResourceName, PlatformColor color, string name)
        {
            ResourceType = resourceType;
            HelpId = helpId;
            BaseResourceName = baseResourceName;
            BaseColor = color;
            SecondaryColor = color;
            Name = name;
        }

        /// <summary>Gets a type of the assembly whose resources hold the type's images.</summary>
        public Type ResourceType { get; }

        /// <summary>Gets the id of the type's help topic.</summary>
        public string HelpId { get; }

        /// <summary>Gets the name the type's image resources start with.</summary>
        public string BaseResourceName { get; }

        /// <summary>Gets or sets the color the type is drawn with.</summary>
        public PlatformColor BaseColor { get; set; }

        /// <summary>Gets or sets the second color of the type's drawings.</summary>
        public PlatformColor SecondaryColor { get; set; }

        /// <summary>Gets the name the type is shown by.</summary>
        public string Name { get; }

        /// <summary>Gets or sets the name a property node of the type is shown by (null: the node's own name).</summary>
        public string PropertyName { get; set; }

        /// <summary>Gets or sets the name of a property node's reference-in terminal (null: the terminal's own).</summary>
        public string PropertyNodeTerminalInName { get; set; }

        /// <summary>Gets or sets the name of a property node's reference-out terminal (null: the terminal's own).</summary>
        public string PropertyNodeTerminalOutName { get; set; }
    }
}
