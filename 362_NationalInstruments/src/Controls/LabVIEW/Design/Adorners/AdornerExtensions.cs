using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Contains extensions for the Adorner class.
    /// </summary>
    public static class AdornerExtensions
    {
        #region Public Methods

        /// <summary>
        /// Gets a vector corresponding to the X axis scale, relative to the specifed visual.
        /// </summary>
        /// <param name="adorner">The adorner.</param>
        /// <param name="relative">The relative.</param>
        /// <returns>a Double</returns>
        public static double GetXScale(this Adorner adorner, UIElement relative)
        {
            // Scale is the length of the transformed unit X vector, e.g. a transform that doubles
            // X gives 2.
            GeneralTransform transform = adorner.GetAdornerTransform(relative);
            return Vector2DExtensions.TransformVector(transform, Vector2D.XAxis).Length;
        }

        /// <summary>
        /// Gets a vector corresponding to the Y axis scale, relative to the specified visual.
        /// </summary>
        /// <param name="adorner">The adorner.</param>
        /// <param name="relative">The relative.</param>
        /// <returns>a Double</returns>
        public static double GetYScale(this Adorner adorner, UIElement relative)
        {
            GeneralTransform transform = adorner.GetAdornerTransform(relative);
            // Same measurement as GetXScale, using the transformed unit Y vector.
            return Vector2DExtensions.TransformVector(transform, Vector2D.YXais).Length;
        }

        /// <summary>
        /// Gets the orientation.
        /// </summary>
        /// <param name="adorner">The adorner.</param>
        /// <param name="relative">The relative.</param>
        /// <returns>a Matrix</returns>
        public static Matrix GetOrientation(this Adorner adorner, UIElement relative)
        {
            GeneralTransform transform = adorner.GetAdornerTransform(relative);
            // Normalising removes scale, so only the direction of each axis remains in the matrix;
            // the translation is always zero.
            Vector2D xAxis = Vector2DExtensions.TransformVector(transform, Vector2D.XAxis).Normalize();
            Vector2D yAxis = Vector2DExtensions.TransformVector(transform, Vector2D.YXais).Normalize();
            return new Matrix(xAxis.X, -yAxis.X, -xAxis.Y, yAxis.Y, 0, 0);
        }

        #endregion Public Methods
    }
}
