using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 362's controls view model provider makes it for an
    // EllipseModel): the view model of an ellipse shape, a shape view model like the designer's own.

    /// <summary>
    /// The view model of an ellipse shape.
    /// </summary>
    public class EllipseViewModel : ShapeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="EllipseViewModel"/> class.</summary>
        /// <param name="model">The ellipse.</param>
        public EllipseViewModel(EllipseModel model)
            : base(model)
        {
        }
    }

    /// <summary>
    /// The view model of a rounded rectangle shape (written new, as <see cref="EllipseViewModel"/>: 362's controls view
    /// model provider makes it for a <see cref="RoundedRectModel"/>).
    /// </summary>
    public class RoundedRectViewModel : ShapeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="RoundedRectViewModel"/> class.</summary>
        /// <param name="model">The rectangle.</param>
        public RoundedRectViewModel(RoundedRectModel model)
            : base(model)
        {
        }
    }

    /// <summary>
    /// The view model of an arc shape (written new, as <see cref="EllipseViewModel"/>: 362's controls view model provider
    /// makes it for an <see cref="LVArcModel"/>).
    /// </summary>
    public class LVArcViewModel : ShapeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="LVArcViewModel"/> class.</summary>
        /// <param name="model">The arc.</param>
        public LVArcViewModel(LVArcModel model)
            : base(model)
        {
        }
    }
}
