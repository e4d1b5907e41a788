using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// This class represents a "flattened" PathGeometry - a geometry only containing
    /// flattened figures, which are PathFigures which only contain line segments. 
    /// Any non-linear arcs in segments in the PathGeometry give rise to multiple flattened segments in
    /// these constructs.
    /// </summary>
    public class FlattenedGeometry
    {
        private FlattenedFigure[] _flattenedFigures;
        private PathGeometry _geom;

        /// <summary>
        /// Create a flattened geometry. Path Geometries can be arbitrarily complex. This object
        /// approximates them with line segments instead of other types of curves, so that we 
        /// can perform point-in-path operations on the object. Point-in-path evaluation is 
        /// too complicated to do for non-trivial pathgeometry that contains non-linear segments.
        /// </summary>
        public FlattenedGeometry(PathGeometry geom)
        {
            _geom = geom;
            // Figures are flattened one-to-one with geom.Figures. Arc segments in the source
            // geometry are replaced by Beziers during this step.
            _flattenedFigures = new FlattenedFigure[geom.Figures.Count];
            for (int i = 0; i < _flattenedFigures.Length; i++)
            {
                _flattenedFigures[i] = new FlattenedFigure(geom.Figures[i]);
            }
        }

        /// <summary>
        /// Get all of the flattened figures in this geometry.
        /// </summary>
        public FlattenedFigure[] GetFlattenedFigures()
        {
            return _flattenedFigures;
        }

        /// <summary>
        /// Get the underlying path geometry.
        /// </summary>
        /// <returns>Underlying pathgeometry</returns>
        public PathGeometry GetPathGeometry()
        {
            return _geom;
        }
    }
}
