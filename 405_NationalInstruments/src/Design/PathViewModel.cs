using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 362's controls view model provider makes it for a
    // PathModel): the view model of a path shape, a shape view model like the designer's own.

    /// <summary>
    /// The view model of a path shape.
    /// </summary>
    public class PathViewModel : ShapeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PathViewModel"/> class.</summary>
        /// <param name="model">The path.</param>
        public PathViewModel(PathModel model)
            : base(model)
        {
        }
    }
}
