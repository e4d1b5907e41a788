/*
 * Diagram view model for the timestamp round-to-nearest node; it passes the model to NodeViewModel
 * and supplies its picture as two image entries, the shared stock triangle then a round-to-nearest
 * glyph.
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
    /// View model for numeric function TimestampRoundToNearest
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class TimestampRoundToNearestViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model data</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects passed in from parent class are validated.")]
        public TimestampRoundToNearestViewModel(NationalInstruments.VI.SourceModel.TimestampRoundToNearest model) : base(model)
        {
        }

        /// <summary>
        /// Gets RenderData required to render the object
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public override IEnumerable<RenderData> RenderData
        {
            // Written as an iterator, so every enumeration of RenderData reruns this body and
            // creates new ViewModelImageData instances; consumers get no cached list.
            get
            {
                // Stock triangle taken from the platform framework resources, identical to the
                // first entry of the sibling timestamp view models.
                yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey),
                            "Resources/Diagram/Stock_Primitive_Triangle")
                    };
                // The node-specific glyph; it is produced only if the consumer continues past the
                // first element.
                yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource),
                            "Resources/Diagram/Nodes/RoundToNearest")
                    };
            }
        }
    }
}
