using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy for calling members of the System.Windows.Shapes.Path
    /// control through its PanelRuntimeProxy reference.
    /// </summary>
    [HasLocalizableResources("PathProxy")]
    public class PathProxy : ShapeProxy
    {
        /// <inheritdoc />
        protected override void OnSizeChanged(Size oldSize, Size newSize)
        {
            // The base handler runs first so shape-level sizing is applied before the geometry is
            // rebuilt.
            base.OnSizeChanged(oldSize, newSize);

            var path = (System.Windows.Shapes.Path)ProxiedObject;
            // The geometry is flattened into line segments before scaling, so curves become
            // polylines after any resize.
            var picture = new SMPathGeometry(path.Data.GetFlattenedPathGeometry());
            var targetBounds = ModelGeometryHelpers.GetBounds(picture);

            // Scale factors map the current bounds onto the new size, e.g. bounds 50 wide resized
            // to 100 give scaleX 2; zero-width or zero-height bounds leave that axis unscaled.
            var scaleX = targetBounds.Width > 0 ? newSize.Width / targetBounds.Width : 1;
            var scaleY = targetBounds.Height > 0 ? newSize.Height / targetBounds.Height : 1;

            picture = picture.Scale(
                (float)scaleX,
                (float)scaleY);
            // Replaces Data with the scaled geometry, so later resizes measure against this
            // result, not the first shape.
            path.Data = picture.AsPathGeometry();
        }
    }
}
