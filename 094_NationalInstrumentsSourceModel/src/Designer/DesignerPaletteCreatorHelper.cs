/*
 * Exports one shared instance that the composition container fills, through ImportMany, with every
 * DesignerPalette export, each lazily created and paired with its IPaletteTypeInfo metadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// DesignerPaletteCreatorHelper class
    /// </summary>
    [Export(typeof(DesignerPaletteCreatorHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DesignerPaletteCreatorHelper
    {
        /// <summary>
        /// Being internal, this constructor keeps other assemblies from creating the helper with
        /// new, so they obtain the container's single shared instance.
        /// </summary>
        internal DesignerPaletteCreatorHelper()
        {
        }

        /// <summary>
        /// Gets or sets the palette types.
        /// </summary>
        /// <value>The palette types.</value>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<DesignerPalette, IPaletteTypeInfo>> PaletteTypes { get; set; }
    }
}
