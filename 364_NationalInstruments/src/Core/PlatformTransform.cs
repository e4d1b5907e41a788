using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A transform of a visual.
    /// </summary>
    public sealed class PlatformTransform
    {
        /// <summary>
        /// The transform that changes nothing.
        /// </summary>
        public static readonly PlatformTransform Identity = new PlatformTransform(Matrix.Identity);

        private readonly Transform _transform;

        /// <summary>
        /// Creates a transform by a matrix.
        /// </summary>
        public PlatformTransform(Matrix matrix)
            : this(new MatrixTransform(matrix))
        {
        }

        private PlatformTransform(Transform transform)
        {
            _transform = transform;
        }

        /// <summary>
        /// Gets the platform transform, whose parts (such as a translation's X and Y) may be changed in place.
        /// </summary>
        public GeneralTransform AsGeneralTransform => _transform;

        /// <summary>
        /// Creates a translation.
        /// </summary>
        public static PlatformTransform CreateTranslateTransform(double x, double y)
        {
            return new PlatformTransform(new TranslateTransform(x, y));
        }

        /// <summary>
        /// Creates a transform by a matrix.
        /// </summary>
        public static PlatformTransform CreateMatrixTransform(Matrix matrix)
        {
            return new PlatformTransform(matrix);
        }

        /// <summary>
        /// Transforms a point.
        /// </summary>
        public SMPoint Transform(SMPoint point)
        {
            return _transform.Transform(point);
        }

        /// <summary>
        /// Gets the platform transform.
        /// </summary>
        public static explicit operator Transform(PlatformTransform transform)
        {
            return transform._transform;
        }

        /// <summary>
        /// Gets the matrix of the transform.
        /// </summary>
        public static explicit operator Matrix(PlatformTransform transform)
        {
            return transform._transform.Value;
        }
    }
}
