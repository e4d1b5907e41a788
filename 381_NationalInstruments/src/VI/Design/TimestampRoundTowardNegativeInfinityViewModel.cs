/*
 * Diagram view model for the timestamp round-toward-negative-infinity node; the model is handed to
 * NodeViewModel, and the node is drawn from two image entries, a stock triangle followed by its
 * own rounding glyph.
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
    /// View model for numeric function TimestampRoundTowardNegativeInfinity
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class TimestampRoundTowardNegativeInfinityViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model data</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects passed in from parent class are validated.")]
        public TimestampRoundTowardNegativeInfinityViewModel(NationalInstruments.VI.SourceModel.TimestampRoundTowardNegativeInfinity model) : base(model)
        {
        }

        /// <summary>
        /// Gets RenderData required to render the object
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public override IEnumerable<RenderData> RenderData
        {
            // Iterator getter with deferred execution: the entries are created only while a
            // consumer enumerates, and a second enumeration builds a new pair of objects.
            get
            {
                // Shared stock triangle from the platform framework resources, the same first
                // entry the other timestamp rounding and step view models give.
                yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey),
                            "Resources/Diagram/Stock_Primitive_Triangle")
                    };
                // Glyph for rounding toward negative infinity, from the common resource set; it is
                // the only entry that differs from the sibling rounding view models.
                yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource),
                            "Resources/Diagram/Nodes/RoundTowardNegativeInfinity")
                    };
            }
        }
    }
}
