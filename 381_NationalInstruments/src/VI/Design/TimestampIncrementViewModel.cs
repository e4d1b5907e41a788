/*
 * Diagram view model for a timestamp increment node: the model goes to NodeViewModel, and the
 * node's appearance is given as a stock triangle entry followed by an increment glyph entry.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for numeric function TimestampIncrement
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class TimestampIncrementViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model data</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects passed in from parent class are validated.")]
        public TimestampIncrementViewModel(NationalInstruments.VI.SourceModel.TimestampIncrement model) : base(model)
        {
        }

        /// <summary>
        /// Gets RenderData required to render the object
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public override IEnumerable<RenderData> RenderData
        {
            // Deferred iterator: nothing runs until RenderData is enumerated, and each enumeration
            // constructs fresh image data objects again.
            get
            {
                // Triangle from the platform framework resources, the same first entry used by the
                // other timestamp step and rounding view models.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey),
                        "Resources/Diagram/Stock_Primitive_Triangle")
                };
                // Only this second entry differs from the decrement view model, pointing at the
                // increment glyph.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource),
                        "Resources/Diagram/Nodes/Increment")
                };
            }
        }
    }
}
