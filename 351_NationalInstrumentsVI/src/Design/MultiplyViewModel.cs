using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Media;
using VISM = NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a multiply node in the diagram
    /// </summary>
    public sealed class MultiplyViewModel : GrowableArithmeticViewModel
    {
        /// <summary>Initializes an instance of Multiply ViewModel using the specified Multiply model.</summary>
        public MultiplyViewModel(VISM.Multiply element)
			: base(element)
		{
        }

        /// <summary>Gets the associated Multiply node.</summary>
        /// <value>The Multiply node.</value>
        public VISM.Multiply Multiply
        {
            get { return (VISM.Multiply)Element; }
        }

        /// <summary>Gets the data bound to canvas to render the element.
        /// View-models for standard elements will override this property to
        /// customize their apperance.</summary>
        /// <seealso cref="M:ViewModelBase.Invalidate(RenderValidation)"/>
        /// <seealso cref="M:ViewModelBase.InvalidateRender"/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Show the transparent background on the minified view.
                if (IsIconView && Bounds.Height > MinimumSize.Height + 0.1)
                {
                    // The top margin of 15 and the bottom slice of 15 keep the triangle tip's area
                    // out of the stretched part. Only the region below it stretches as inputs are
                    // added.
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/Grow_Triangle_Background"),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Stretch = Stretch.Fill,
                        Margin = new Thickness(0, 15, 0, 0),
                        Slicing = new Thickness(4, 1, 4, 15)
                    };
                }

                // The stock triangle and the Multiply glyph are always drawn, in that order, after
                // the optional background.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };

                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/Multiply")
                };
            }
        }
    }
}
