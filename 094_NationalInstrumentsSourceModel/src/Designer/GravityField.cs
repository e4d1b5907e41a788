using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Snaps a satellite element against the edges of a planet element when it comes within a given
    /// distance.
    /// </summary>
    public static class GravityField
    {
        /// <summary>
        /// Determines the default distance between a planet bounds and a satellite bounds in order to be impacted by the gravity field
        /// </summary>
        public static readonly double DefaultGravityDistance = 30;

        /// <summary>
        /// Determines whether gravity should be applied to the satellite underneath the planet.
        /// If so the new bounds of the satellite are also solved
        /// </summary>
        /// <param name="planet">Element to apply gravity</param>
        /// <param name="satellite">Element affected by gravity</param>
        /// <param name="distance">Minimum distance for gravity to impact the satellite</param>
        /// <returns><c>true</c> if the satellite is close enough to the planet, otherwise <c>false</c></returns>
        public static bool Gravitate(this IViewElement planet, IViewElement satellite, double distance)
        {
            // Despite the names, innerPlanet is the larger rectangle (grown by distance) and
            // outerPlanet the smaller one (shrunk by distance). With distance 30, a 100x100 planet
            // gives a 160x160 outer band and a 40x40 core.
            Rect innerPlanet = planet.Bounds.Inflated(distance, distance);
            Rect outerPlanet = planet.Bounds.Inflated(-1 * distance, -1 * distance);

            // Only a satellite touching the band around the planet's border counts: one outside
            // the grown rectangle, or fully inside the shrunk one, is left alone.
            if (!innerPlanet.IntersectsWith(satellite.Bounds) || outerPlanet.Contains(satellite.Bounds))
            {
                return false;
            }

            double euclidean;
            Placement bestPlacement = planet.Bounds.GetBestPlacementAlignment(satellite.Bounds, out euclidean);

            //Gravitate in the direction of the planet, only if the satellite is not far
            if (euclidean < distance)
            {
                // Close satellites snap fully into the preferred placement, both Left and Top;
                // farther ones below only move along one axis to sit flush against the matching
                // edge.
                Point position = UIHelpers.GetPreferredRelativePosition(planet.Bounds, satellite.Bounds.Size(), bestPlacement, default(Point), false);
                satellite.Left = position.X;
                satellite.Top = position.Y;
            }
            else if (bestPlacement == Placement.Right || bestPlacement == Placement.RightBottom || bestPlacement == Placement.RightTop)
            {
                satellite.Left = planet.Bounds.Right;
            }
            else if (bestPlacement == Placement.Left || bestPlacement == Placement.LeftBottom || bestPlacement == Placement.LeftTop)
            {
                satellite.Left = planet.Bounds.Left - satellite.Bounds.Width;
            }
            else if (bestPlacement == Placement.Top || bestPlacement == Placement.TopLeft || bestPlacement == Placement.TopRight)
            {
                satellite.Top = planet.Bounds.Top - satellite.Bounds.Height;
            }
            else if (bestPlacement == Placement.Bottom || bestPlacement == Placement.BottomLeft || bestPlacement == Placement.BottomRight)
            {
                satellite.Top = planet.Bounds.Bottom;
            }

            // True means the satellite was in range, even when no branch changed its position.
            return true;
        }
    }
}
