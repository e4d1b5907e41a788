using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new: the opacity of a visual model, which 341's hardware arrow view model watches to fade its arrow with
    // the line it proxies.
    public abstract partial class VisualModel
    {
        /// <summary>The opacity of the model's view, from 0 (transparent) to 1; by default fully opaque.</summary>
        public static readonly PropertySymbol OpacitySymbol = ExposePropertySymbol<VisualModel>("Opacity", 1.0);

        /// <summary>Gets or sets the opacity of the model's view.</summary>
        public double Opacity
        {
            get => ImmediateValueOrDefault<double>(OpacitySymbol);
            set => SetOrReplaceImmediateValue(OpacitySymbol, value);
        }
    }
}
