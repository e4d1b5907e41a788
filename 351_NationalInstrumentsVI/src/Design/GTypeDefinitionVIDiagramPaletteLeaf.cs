namespace NationalInstruments.VI.Design
{
    using System;
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.VI;
    using NationalInstruments.VI.SourceModel;

    /// <summary>
    /// Data that represents a G-Type Definition VI in the palette.
    /// </summary>
    public class GTypeDefinitionVIDiagramPaletteLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// This can be null. Target then returns an empty string.
        /// </summary>
        private MergeScriptData _mergeScriptData;

        /// <summary>
        /// Constructs a GTypeDefinitionVIDiagramPaletteLeaf object.
        /// </summary>
        /// <param name="name">Name of the G-Type Definition VI to be displayed in the palette.</param>
        /// <param name="image">Uri to the image.</param>
        /// <param name="target">Target merge script data.</param>
        /// <param name="uniqueId">Unique ID.</param>
        /// <param name="weight">Weight of this data; the greater this number, the higher in the hierachal order this item will appear.</param>
        public GTypeDefinitionVIDiagramPaletteLeaf(string name, string image, MergeScriptData target, string uniqueId, double weight) : base(name, image, string.Empty, uniqueId, weight)
        {
            this._mergeScriptData = target;
        }

        /// <summary>
        /// Override of Target
        /// </summary>
        public override string Target
        {
            get 
            {
                if (_mergeScriptData != null)
                {
                    // Placing the palette entry uses the merge text.
                    return _mergeScriptData.MergeText;
                }

                return string.Empty; 
            }
        }
    }
}
