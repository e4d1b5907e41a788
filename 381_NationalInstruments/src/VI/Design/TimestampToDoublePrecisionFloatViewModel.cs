/*
 * Diagram view model for the timestamp-to-double conversion node; it hands the model to
 * NodeViewModel and describes its appearance as a stock bullet entry followed by a conversion
 * glyph, unlike the triangle used by the timestamp step and rounding nodes.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for numeric function TimestampToDoublePrecisionFloat
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class TimestampToDoublePrecisionFloatViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model data</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects passed in from parent class are validated.")]
        public TimestampToDoublePrecisionFloatViewModel(TimeStampToDoublePrecisionFloat model) : base(model)
        {
        }

        /// <summary>
        /// Gets RenderData required to render the object
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public override IEnumerable<RenderData> RenderData
        {
            // Iterator getter: the body reruns on each enumeration, so the bullet is requested
            // again and a new glyph object is built every pass.
            get
            {
                // The first entry comes from the StockAssets helper rather than a ResourceUri
                // built here, so its image is whatever that helper supplies for this view model.
                yield return StockAssets.GetPrimitiveBullet(this);
                // Conversion glyph from the common resource set, yielded after the bullet.
                yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource),
                            "Resources/Diagram/Nodes/ToDoublePrecisionFloat")
                    };
            }
        }
    }
}
