using System;
using System.Linq;
using System.Windows;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Provides mechanism to site a border node on the vertical middle of the DFIR structure but outside of the structure
    /// </summary>
    public class ConfigurableStructureGuide : IBorderNodeGuide
    {
        /// <summary>
        /// Container rect and border are copied in once; the guide does not follow later changes to
        /// the structure.
        /// </summary>
        private Rect _rect;
        private Thickness _border;

        /// <summary>
        /// Constructor for the guide that allows the actual container size to be set.
        /// </summary>
        /// <param name="rect">Container rect.</param>
        /// <param name="border">Guide walls.</param>
        public ConfigurableStructureGuide(Rect rect, Thickness border)
        {
            _rect = rect;
            _border = border;
        }
        /// <summary> 
        ///  <see cref="NationalInstruments.SourceModel.Modeling.IBorderNodeGuide.ConstrainBounds"/> 
        /// </summary> 
        /// <param name="geometry"> 
        ///  <see cref="NationalInstruments.SourceModel.Modeling.IBorderNodeGuide.ConstrainBounds"/> 
        /// </param> 
        /// <returns> 
        ///  <see cref="NationalInstruments.SourceModel.Modeling.IBorderNodeGuide.ConstrainBounds"/> 
        /// </returns> 
        public BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geometry)
        {
            return new BorderNodeGeometry(this.EnforceDocking(geometry), BorderNodeDocking.Anywhere);
        }

        /// <summary>
        /// Keeps the area vertically in site of going outside of the guide
        /// </summary>
        /// <param name="geometry">Geometry that is constrained</param>
        /// <returns>Rect with the constrained geometry</returns>
        public Rect EnforceDocking(BorderNodeGeometry geometry)
        {
            // The left clamp uses only the border width, not the rect's X, so it assumes the rect
            // starts at zero.
            var x = Math.Max(_border.Left, geometry.Bounds.X);
            // The right clamp wins over the left, so a node wider than the space is pushed left
            // past the border.
            x = Math.Min(x, _rect.Right - _border.Right - geometry.Bounds.Width);

            // Centres the node vertically on the bottom border; e.g. bottom 200, border 4 and
            // height 10 give 200-2-5 = 193. The epsilon keeps a value a hair below a whole number
            // from flooring one unit down.
            return new Rect(x, Math.Floor(_rect.Bottom - _border.Bottom / 2 - geometry.Bounds.Height / 2 + WireJoint.JointDoubleEpsilon), geometry.Bounds.Width, geometry.Bounds.Height);
        }
    }
}
