/*
 * Diagram view model for a timestamp decrement node: it hands the model to NodeViewModel and
 * describes the node's look as two image entries, a stock triangle then a decrement glyph.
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
    /// View model for numeric function TimestampDecrement
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class TimestampDecrementViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model data</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects passed in from parent class are validated.")]
        public TimestampDecrementViewModel(NationalInstruments.VI.SourceModel.TimestampDecrement model) : base(model)
        {
        }

        /// <summary>
        /// Gets RenderData required to render the object
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public override IEnumerable<RenderData> RenderData
        {
            // Iterator getter: the body reruns on every enumeration, so each pass yields newly
            // built ViewModelImageData objects and nothing is cached between passes.
            get
            {
                // Comes from the platform framework resources; the other timestamp step and
                // rounding view models yield this triangle first too.
                yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey),
                            "Resources/Diagram/Stock_Primitive_Triangle")
                    };
                // Built only when a caller asks for a second element, so reading just the first
                // entry never creates this glyph.
                yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource),
                            "Resources/Diagram/Nodes/Decrement")
                    };
            }
        }
    }
}
