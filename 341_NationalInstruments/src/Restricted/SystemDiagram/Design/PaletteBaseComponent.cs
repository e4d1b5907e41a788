/*
 * Holds the common data of a palette hardware entry, whose identity is defined solely by UniqueId.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class PaletteBaseComponent
    {
        protected PaletteBaseComponent(
            string uniqueId,
            string modelName,
            string hardwareAlias,
            string paletteMergeScript,
            string paletteIconPath,
            string helpId)
        {
            // Only the id and the model name must be non-empty; the alias, merge script, icon path
            // and help id may be null.
            Verifier.VerifyArgumentIsNotNullOrEmpty(uniqueId, nameof(uniqueId));
            Verifier.VerifyArgumentIsNotNullOrEmpty(modelName, nameof(modelName));
            UniqueId = uniqueId;
            ModelName = modelName;
            HardwareAlias = hardwareAlias;
            PaletteMergeScript = paletteMergeScript;
            PaletteIconPath = paletteIconPath;
            HelpId = helpId;
        }

        public string UniqueId { get; protected set; }

        public string ModelName { get; protected set; }

        public string HardwareAlias { get; protected set; }

        public string PaletteMergeScript { get; protected set; }

        public string PaletteIconPath { get; protected set; }

        public string HelpId { get; protected set; }
       
        #region Equals overrides
        /// <summary>
        /// Two components with the same UniqueId are equal even if their other properties differ.
        /// Anything that is not a PaletteBaseComponent, including null, is unequal. The hash code
        /// uses the same id, so hashed collections agree with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as PaletteBaseComponent);
        }
        
        private bool Equals(PaletteBaseComponent other)
        {
            return other != null && other.UniqueId == UniqueId;
        }

        public override int GetHashCode()
        {
            return UniqueId.GetHashCode();
        }

        #endregion
    }
}
