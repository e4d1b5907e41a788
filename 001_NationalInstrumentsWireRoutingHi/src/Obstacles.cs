using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// This class represents all of the obstacles in the schematic, broken down by face type.
    /// Note that this class is intentionally exposing its state directly through fields.
    /// We don't want to have to create copies of the obstacle list should we need to access it for any reason.
    /// </summary>
    public class Obstacles
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="autoRouter">The caller</param>
        public Obstacles(HightowerRouter autoRouter)
        {
            LeftFaces = new List<VerticalFace>();
            RightFaces = new List<VerticalFace>();
            TopFaces = new List<HorizontalFace>();
            BottomFaces = new List<HorizontalFace>();
            AllLeftFaces = new List<VerticalFace>();
            AllRightFaces = new List<VerticalFace>();
            AllTopFaces = new List<HorizontalFace>();
            AllBottomFaces = new List<HorizontalFace>();
            AutoRouter = autoRouter;
        }

        /// <summary>
        /// Gets or sets all of the left faces, normally no filtration has been
        /// done to this collection, it is directly coming from all the objects
        /// on the diagram and in the specified bounds.
        /// </summary>
        private List<VerticalFace> AllLeftFaces { get; set; }

        /// <summary>
        /// Gets or sets all of the right faces, normally no filtration has been
        /// done to this collection, it is directly coming from all the objects
        /// on the diagram and in the specified bounds.
        /// </summary>
        private List<VerticalFace> AllRightFaces { get; set; }

        /// <summary>
        /// Gets or sets all of the top faces, normally no filtration has been
        /// done to this collection, it is directly coming from all the objects
        /// on the diagram and in the specified bounds.
        /// </summary>
        private List<HorizontalFace> AllTopFaces { get; set; }

        /// <summary>
        /// Gets or sets all of the bottom faces, normally no filtration has been
        /// done to this collection, it is directly coming from all the objects
        /// on the diagram and in the specified bounds.
        /// </summary>
        private List<HorizontalFace> AllBottomFaces { get; set; }

        /// <summary>
        /// Gets the left-facing faces
        /// </summary>
        internal List<VerticalFace> LeftFaces { get; private set; }

        /// <summary>
        /// Gets the right-facing faces
        /// </summary>
        internal List<VerticalFace> RightFaces { get; private set; }

        /// <summary>
        /// Gets the top-facing faces
        /// </summary>
        internal List<HorizontalFace> TopFaces { get; private set; }

        /// <summary>
        /// Gets the bottom-facing faces
        /// </summary>
        internal List<HorizontalFace> BottomFaces { get; private set; }

        /// <summary>
        /// Gets the caller
        /// </summary>
        internal HightowerRouter AutoRouter { get; private set; }

        /// <summary>
        /// Gets or sets the end wire segment the faces were last filtered for
        /// </summary>
        private WireSegmentInfo EndWireSegment { get; set; }

        /// <summary>
        /// Insert an obstacle into the obstacle lists
        /// </summary>
        /// <param name="outerRectangle">Rectangle in which the faces are being inserted</param>
        /// <param name="innerRectangle">Rectangle used for generating the thickness of the outer rectangle</param>
        /// <param name="horizontalCushion">Cushion around the horizontal faces</param>
        /// <param name="verticalCushion">Cushion around the vertical faces</param>
        /// <param name="tunnelable">Describes the level of wire tunnelability across the four faces of the obstacle</param>
        /// <param name="weight">Level of desirablity for routing over obstacle faces to tunnel from within an obstacle</param>
        /// <param name="ownerId">Id of the owner of these obstacles</param>
        private void Insert(Rect outerRectangle, Rect innerRectangle, int horizontalCushion, int verticalCushion, TunnelableWeight tunnelable, int weight, string ownerId)
        {
            // The cushions enlarge the outer rectangle on every side by the given amount. Each
            // face's thickness is the gap between the inner and the enlarged outer edge. For
            // example, an outer X of 10, an inner X of 14 and a cushion of 5 give an outer X of 5
            // and a left thickness of 9.
            outerRectangle.X -= horizontalCushion;
            outerRectangle.Width += 2 * horizontalCushion;
            outerRectangle.Y -= verticalCushion;
            outerRectangle.Height += 2 * verticalCushion;
            // These casts truncate toward zero, so fractional gaps lose their fraction in the face
            // thickness.
            int leftWidth = (int)(innerRectangle.X - outerRectangle.X);
            int rightWidth = (int)(outerRectangle.Right - innerRectangle.Right);
            int topHeight = (int)(innerRectangle.Y - outerRectangle.Y);
            int bottomHeight = (int)(outerRectangle.Bottom - innerRectangle.Bottom);
            VerticalFace leftFace = new VerticalFace(outerRectangle.Left, outerRectangle.Top, outerRectangle.Bottom, outerRectangle.Width, leftWidth, tunnelable, weight, ownerId);
            // The right and bottom faces are placed so that their thickness runs inward from the
            // outer edge. This keeps every face's front edge at ConstantCoordinate + FrontCushion,
            // which is the value the ray and overlap code uses.
            VerticalFace rightFace = new VerticalFace(outerRectangle.Right - rightWidth, outerRectangle.Top, outerRectangle.Bottom, outerRectangle.Width, rightWidth, tunnelable, weight, ownerId);
            HorizontalFace topFace = new HorizontalFace(outerRectangle.Top, outerRectangle.Left, outerRectangle.Right, outerRectangle.Height, topHeight, tunnelable, weight, ownerId);
            HorizontalFace bottomFace = new HorizontalFace(outerRectangle.Bottom - bottomHeight, outerRectangle.Left, outerRectangle.Right, outerRectangle.Height, bottomHeight, tunnelable, weight, ownerId);
            LeftFaces.Add(leftFace);
            RightFaces.Add(rightFace);
            TopFaces.Add(topFace);
            BottomFaces.Add(bottomFace);
        }

        // Converts a joint into a zero-sized rectangle at the joint's position,
        // so that it can be handed to the insert functions which add the cushions
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Rect ConstructValidRectangle(WireJoint joint)
        {
            // A zero-sized rectangle becomes a real obstacle only after the caller adds the wire
            // cushions around it.
            return new Rect(joint.X, joint.Y, 0, 0);
        }

        private double RayBack<T>(double rayStartCoordinate, double rayConstCoordinate, List<T> faceList, ref int obstacleIndex, List<CrossingCoordinate> crossingsList)
        {
            int i = 0;

            i = this.FindFaceIndex<T>(rayStartCoordinate, rayConstCoordinate, faceList, false);

            Face face = null;
            Face nextFace = null;

            while (i >= 0)
            {
                face = this.ListRetrieveElement(faceList, i);
                // Scanning backward from the binary search position, the first face whose span
                // holds the ray's constant coordinate and which lies at or behind the start
                // coordinate is the nearest blocker behind the ray.
                if (rayConstCoordinate >= face.End1 && rayConstCoordinate <= face.End2 && rayStartCoordinate >= face.ConstantCoordinate)
                {
                    break;
                }

                i--;
            }

            // A face is passed through only if it is tunnelable at the ray's crossing coordinate
            // and is not the first element, so the search for a further face below index zero
            // never starts.
            if (face.IsTunnelable(rayConstCoordinate, this.AutoRouter.Options.GridSize.Width) && i > 0)
            {
                if (crossingsList != null && face.Tunnelable == TunnelableWeight.Translucent)
                {
                    CrossingCoordinate crossing = new CrossingCoordinate(face);
                    // Crossings are inserted at the front while walking backward, so the list
                    // stays in increasing coordinate order, the same order RayForward produces by
                    // appending.
                    crossingsList.Insert(0, crossing);
                }

                bool faceFound = false;
                int nextI = i;

                // Each pass steps to the next face behind whose span covers the ray, records it if
                // translucent, and stops at the first face that is not tunnelable or at index
                // zero.
                while (!faceFound && nextI > 0)
                {
                    nextI--;
                    while (nextI >= 0)
                    {
                        nextFace = this.ListRetrieveElement(faceList, nextI);
                        if (nextFace.End1 <= rayConstCoordinate && rayConstCoordinate <= nextFace.End2)
                        {
                            break;
                        }

                        nextI--;
                    }

                    i = nextI;
                    face = nextFace;

                    if (crossingsList != null && face.Tunnelable == TunnelableWeight.Translucent)
                    {
                        CrossingCoordinate crossing = new CrossingCoordinate(face);
                        crossingsList.Insert(0, crossing);
                    }

                    if (!nextFace.IsTunnelable(rayConstCoordinate, this.AutoRouter.Options.GridSize.Width) || nextI == 0)
                    {
                        faceFound = true;
                    }
                }
            }

            obstacleIndex = i;

            // The returned coordinate is the far edge of the face, that is, its constant
            // coordinate plus its front cushion thickness; if that edge is not before the start
            // point, the ray does not move. For example, a face at 100 with a cushion of 8 stops a
            // leftward ray starting at 150 at 108.
            if (face.ConstantCoordinate + face.FrontCushion < rayStartCoordinate)
            {
                return face.ConstantCoordinate + face.FrontCushion;
            }

            return rayStartCoordinate;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Face ListRetrieveElement<T>(List<T> faceList, int i)
        {
            return faceList[i] as Face;
        }

        /// <summary>
        /// Finds the first element index in the sorted faceList whose ConstantCoordinate is less (more if forward is true) than or equal to rayStartCoordinate;
        /// Assumption: faceList is sorted by constant coordinates.
        /// </summary>
        /// <typeparam name="T">HorizontalFace or VerticalFace parameter</typeparam>
        /// <param name="rayStartCoordinate">Ray start coordinate</param>
        /// <param name="rayConstCoord">Ray constant coordinate</param>
        /// <param name="faceList">Face list</param>
        /// <param name="forward">Ray traveling direction</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "rayConstCoord", Justification = "TODO")]
        private int FindFaceIndex<T>(double rayStartCoordinate, double rayConstCoord, List<T> faceList, bool forward)
        {
            int i;
            int count = faceList.Count;
            Face face = null;

            i = this.ListBinSearch<T>(faceList, rayStartCoordinate);

            if (i < 0)
            {
                // A negative result from List.BinarySearch is the bitwise complement of the
                // insertion point; -i - 1 turns it back into that insertion point.
                i = -i - 1;
                // If the insertion point is past the end, the index is clamped to the last
                // element, so on a non-empty list the callers always get a valid index. On an
                // empty list the result is -1.
                if (i == count)
                {
                    i--;
                }
                else
                {
                    // If we are coming from the opposite direction, the range is descreasing in order to go backward
                    if (i > 0 && !forward)
                    {
                        // A backward search wants the last face before the insertion point, so the
                        // index moves back by one unless it is already at zero.
                        i--;
                    }
                }
            }
            else
            {
                if (forward)
                {
                    // We need to find the first element with the same coordinate
                    for (; i > 0; i--)
                    {
                        int index = i - 1;
                        face = this.ListRetrieveElement(faceList, index);
                        if (face.ConstantCoordinate != rayStartCoordinate)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // We need to find the last element with the same coordinate
                    while (i < count - 1)
                    {
                        int index = i + 1;
                        face = this.ListRetrieveElement(faceList, index);
                        if (face.ConstantCoordinate != rayStartCoordinate)
                        {
                            break;
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }

            return i;
        }

        private double RayForward<T>(double rayStartCoordinate, double rayConstCoordinate, List<T> faceList, ref int obstacleIndex, List<CrossingCoordinate> crossingsList)
        {
            int i = 0;
            int count = faceList.Count;

            i = this.FindFaceIndex<T>(rayStartCoordinate, rayConstCoordinate, faceList, true);

            Face face = null;
            Face nextFace = null;

            while (i <= count - 1)
            {
                face = this.ListRetrieveElement(faceList, i);

                if (rayConstCoordinate >= face.End1 && rayConstCoordinate <= face.End2 && rayStartCoordinate <= face.ConstantCoordinate)
                {
                    break;
                }

                i++;
            }

            // The pass-through search runs only when the face found is tunnelable and is not the
            // last element, because there is nowhere further forward to look.
            if (face.IsTunnelable(rayConstCoordinate, this.AutoRouter.Options.GridSize.Width) && i < count - 1)
            {
                if (crossingsList != null && face.Tunnelable == TunnelableWeight.Translucent)
                {
                    CrossingCoordinate crossing = new CrossingCoordinate(face);
                    // Crossings are appended while walking forward, so they come out in increasing
                    // coordinate order.
                    crossingsList.Add(crossing);
                }

                bool faceFound = false;
                int nextI = i;

                while (!faceFound && nextI < count - 1)
                {
                    nextI++;
                    while (nextI < count)
                    {
                        nextFace = this.ListRetrieveElement(faceList, nextI);
                        // This test compares the start coordinate with the face found before the
                        // inner loop, not with nextFace; nextFace only has to span the ray's
                        // constant coordinate.
                        if (rayConstCoordinate >= nextFace.End1 && rayConstCoordinate <= nextFace.End2 && rayStartCoordinate <= face.ConstantCoordinate)
                        {
                            break;
                        }

                        nextI++;
                    }

                    i = nextI;
                    face = nextFace;

                    if (crossingsList != null && face.Tunnelable == TunnelableWeight.Translucent)
                    {
                        CrossingCoordinate crossing = new CrossingCoordinate(face);
                        crossingsList.Add(crossing);
                    }

                    if (!nextFace.IsTunnelable(rayConstCoordinate, this.AutoRouter.Options.GridSize.Width) || nextI == count - 1)
                    {
                        faceFound = true;
                    }
                }
            }

            obstacleIndex = i;

            // A forward ray stops at the near edge of the face, its constant coordinate, with no
            // cushion added, since a forward-facing face already begins at its cushioned edge.
            if (face.ConstantCoordinate > rayStartCoordinate)
            {
                return face.ConstantCoordinate;
            }

            return rayStartCoordinate;
        }

        /// <summary>
        /// Insert an obstacle into the obstacle lists
        /// </summary>
        /// <param name="rectangle">Rectangle in which the faces are being inserted</param>
        /// <param name="thickness">Cushion around the rectangle</param>
        /// <param name="ownerId">Id of the owner of these obstacles</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void Insert(Rect rectangle, Thickness thickness, string ownerId)
        {
            int right = (int)thickness.Right;
            int bottom = (int)thickness.Bottom;
            VerticalFace leftFace = new VerticalFace(rectangle.Left, rectangle.Top, rectangle.Bottom, rectangle.Width, (int)thickness.Left, TunnelableWeight.Transparent, 0, ownerId);
            VerticalFace rightFace = new VerticalFace(rectangle.Right - right, rectangle.Top, rectangle.Bottom, rectangle.Width, right, TunnelableWeight.Transparent, 0, ownerId);
            HorizontalFace topFace = new HorizontalFace(rectangle.Top, rectangle.Left, rectangle.Right, rectangle.Height, (int)thickness.Top, TunnelableWeight.Transparent, 0, ownerId);
            HorizontalFace bottomFace = new HorizontalFace(rectangle.Bottom - bottom, rectangle.Left, rectangle.Right, rectangle.Height, bottom, TunnelableWeight.Transparent, 0, ownerId);
            LeftFaces.Add(leftFace);
            RightFaces.Add(rightFace);
            TopFaces.Add(topFace);
            BottomFaces.Add(bottomFace);
        }

        /// <summary>
        /// Insert 4 obstacles into the obstacle lists covering the corners
        /// </summary>
        /// <param name="rect">Rectangle in which the faces are being inserted</param>
        /// <param name="thickness">Thickness of the structure</param>
        /// <param name="ownerId">Id of the owner of these obstacles</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "thickness", Justification = "TODO")]
        private void InsertCorners(Rect rect, Thickness thickness, string ownerId)
        {
            // The corner pieces and tunnel strips are two grid cells thick. The four corners are
            // opaque, while the four edge strips are translucent with weight 5, so wires may cross
            // a structure's border only away from its corners.
            double hoz = this.AutoRouter.Options.GridSize.Width * 2;
            double vert = this.AutoRouter.Options.GridSize.Height * 2;

            Rect leftTopRect = new Rect(rect.Left, rect.Top, hoz, vert);
            Rect rightTopRect = new Rect(rect.Right - hoz, rect.Top, hoz, vert);
            Rect leftBottomRect = new Rect(rect.Left, rect.Bottom - vert, hoz, vert);
            Rect rightBottomRect = new Rect(rect.Right - hoz, rect.Bottom - vert, hoz, vert);
            Insert(leftTopRect, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, 0, false, ownerId);
            Insert(rightTopRect, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, 0, false, ownerId);
            Insert(leftBottomRect, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, 0, false, ownerId);
            Insert(rightBottomRect, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, 0, false, ownerId);

            Rect tunnelRectLeft = new Rect(rect.Left, rect.Top, hoz, rect.Height);
            Rect tunnelRectRight = new Rect(rect.Right - hoz, rect.Top, hoz, rect.Height);
            Rect tunnelRectTop = new Rect(rect.Left, rect.Top, rect.Width, vert);
            Rect tunnelRectBottom = new Rect(rect.Left, rect.Bottom - vert, rect.Width, vert);
            Insert(tunnelRectLeft, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Translucent, 5, false, ownerId);
            Insert(tunnelRectRight, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Translucent, 5, false, ownerId);
            Insert(tunnelRectTop, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Translucent, 5, false, ownerId);
            Insert(tunnelRectBottom, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Translucent, 5, false, ownerId);
        }

        private void AdjustPointIfOverlapWithBackObstacle<T>(double constantCoordinate, ref double variableCoordinate, List<T> faceList, bool floor, int cushion, bool iterateAllObstacles)
        {
            int i = 0;
            int count = faceList.Count;

            // When floor is set, faces are scanned from the found index toward lower indices and
            // the point is pushed to just before the face minus the cushion. Otherwise the scan
            // goes toward higher indices and the point is pushed past the face's far edge plus the
            // cushion.
            if (floor)
            {
                if (iterateAllObstacles)
                {
                    // When every obstacle is checked, the scan starts at the end for floor and at
                    // zero otherwise, and keeps adjusting after each hit. The result then depends
                    // on the order of the faces, not only on the first face hit.
                    i = faceList.Count - 1;
                }
                else
                {
                    i = this.FindFaceIndex<T>(variableCoordinate, constantCoordinate, faceList, false);
                }

                for (; i >= 0; i--)
                {
                    Face face = this.ListRetrieveElement(faceList, i);
                    // TunnelEntryOnly faces, the tunnel openings, never push a point out in the
                    // back-facing case; in the forward-facing case below they do.
                    if (HighTowerHelper.IsInBetween(constantCoordinate, face.End1, face.End2) && HighTowerHelper.IsInBetween(variableCoordinate, face.ConstantCoordinate, face.ConstantCoordinate + face.FrontCushion) && face.Tunnelable != TunnelableWeight.TunnelEntryOnly)
                    {
                        variableCoordinate = face.ConstantCoordinate - cushion;
                        if (!iterateAllObstacles)
                        {
                            return;
                        }
                    }
                }
            }
            else
            {
                if (!iterateAllObstacles)
                {
                    i = this.FindFaceIndex<T>(variableCoordinate, constantCoordinate, faceList, false);
                }

                for (; i < faceList.Count; i++)
                {
                    Face face = this.ListRetrieveElement(faceList, i);
                    if (HighTowerHelper.IsInBetween(constantCoordinate, face.End1, face.End2) && HighTowerHelper.IsInBetween(variableCoordinate, face.ConstantCoordinate, face.ConstantCoordinate + face.FrontCushion) && face.Tunnelable != TunnelableWeight.TunnelEntryOnly)
                    {
                        variableCoordinate = face.ConstantCoordinate + face.FrontCushion + cushion;
                        if (!iterateAllObstacles)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void AdjustPointIfOverlapWithForwardObstacle<T>(double constantCoordinate, ref double variableCoordinate, List<T> faceList, bool floor, int cushion, bool iterateAllObstacles)
        {
            int i = 0;
            int count = faceList.Count;

            if (floor)
            {
                if (iterateAllObstacles)
                {
                    i = faceList.Count - 1;
                }
                else
                {
                    i = this.FindFaceIndex<T>(variableCoordinate, constantCoordinate, faceList, false);
                }

                for (; i >= 0; i--)
                {
                    Face face = this.ListRetrieveElement(faceList, i);
                    if (HighTowerHelper.IsInBetween(constantCoordinate, face.End1, face.End2) && HighTowerHelper.IsInBetween(variableCoordinate, face.ConstantCoordinate, face.ConstantCoordinate + face.FrontCushion))
                    {
                        variableCoordinate = face.ConstantCoordinate - cushion;
                        if (!iterateAllObstacles)
                        {
                            return;
                        }
                    }
                }
            }
            else
            {
                if (!iterateAllObstacles)
                {
                    i = this.FindFaceIndex<T>(variableCoordinate, constantCoordinate, faceList, false);
                }

                for (; i < faceList.Count; i++)
                {
                    Face face = this.ListRetrieveElement(faceList, i);
                    if (HighTowerHelper.IsInBetween(constantCoordinate, face.End1, face.End2) && HighTowerHelper.IsInBetween(variableCoordinate, face.ConstantCoordinate, face.ConstantCoordinate + face.FrontCushion))
                    {
                        variableCoordinate = face.ConstantCoordinate + face.FrontCushion + cushion;
                        if (!iterateAllObstacles)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an obstacle for a node that is the size of the node combined with all of its unconnected terminals
        /// </summary>
        /// <param name="node">The node to insert</param>
        /// <param name="offset">The offset of the given node relative to the diagram that contains it</param>
        internal Rect Insert(Node node, System.Windows.Point offset)
        {
            IList<WireableTerminal> terminals = node.WireableTerminals;
            double left, right, top, bottom;
            left = right = top = bottom = 0;

            if (AutoRouter.Options.ProvideSpaceForUnconnectedTerminals)
            {
                foreach (WireableTerminal terminal in terminals)
                {
                    if (!terminal.Connected)
                    {
                        if (terminal.Side == TerminalSide.Left)
                        {
                            left++;
                        }
                        else if (terminal.Side == TerminalSide.Right)
                        {
                            right++;
                        }
                        else if (terminal.Side == TerminalSide.Top)
                        {
                            top++;
                        }
                        else
                        {
                            bottom++;
                        }
                    }
                }
            }

            // Each unconnected terminal reserves 3 units on its side, capped at two grid cells.
            // For example, 5 left terminals on a grid 10 wide give min(15, 20) = 15.
            right = Math.Min(right * 3, AutoRouter.Options.GridSize.Width * 2);
            left = Math.Min(left * 3, AutoRouter.Options.GridSize.Width * 2);
            top = Math.Min(top * 3, AutoRouter.Options.GridSize.Height * 2);
            bottom = Math.Min(bottom * 3, AutoRouter.Options.GridSize.Height * 2);

            Rect longRectangle = node.Bounds;
            Rect actualRectangle = node.Bounds;
            // The rectangle is shifted by each side's own reserve (X by left, Y by top),
            // while the width and height grow by both sides. The inner rectangle stays at the
            // node's real bounds, so the reserve becomes extra face thickness.
            longRectangle.X += offset.X - left;
            longRectangle.Y += offset.Y - top;
            actualRectangle.X += offset.X;
            actualRectangle.Y += offset.Y;
            longRectangle.Width += left + right;
            longRectangle.Height += top + bottom;
            Insert(longRectangle, actualRectangle, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, 0, node.Identifier);

            return longRectangle;
        }

        /// <summary>
        /// Adds little openings that should be snapped to on tunnels in case the users wants it done
        /// </summary>
        /// <param name="diagram">The client diagram</param>
        /// <param name="offset">The offset of the client diagram</param>
        internal void InsertTunnelOpenings(NestedDiagram diagram, Point offset)
        {
            if (this.AutoRouter.Options.SnapTunnelsToGrid)
            {
                Rect tunnel = diagram.Bounds;
                // The tunnel's position is replaced by the offset rather than shifted by it.
                tunnel.X = offset.X;
                tunnel.Y = offset.Y;
                // The opening is inserted twice, once normally and once reversed, so the same
                // rectangle gives faces in both directions of each axis. Its 1-unit cushions keep
                // it small enough to snap to.
                this.Insert(tunnel, 1, 1, TunnelableWeight.TunnelEntryOnly, 0, false, diagram.Identifier);
                this.Insert(tunnel, 1, 1, TunnelableWeight.TunnelEntryOnly, 0, true, diagram.Identifier);
            }
        }

        /// <summary>
        /// Creates obstacles for a structure
        /// </summary>
        /// <param name="structure">Structure to be inserted</param>
        /// <param name="offset">Offset from top left corner of the Diagrams</param>
        internal Rect Insert(Structure structure, Point offset)
        {
            Rect outer = structure.Bounds;
            Rect inner = structure.Bounds;
            outer.X += offset.X;
            outer.Y += offset.Y;
            inner.X += offset.X + structure.OuterBorderThickness.Left;
            inner.Y += offset.Y + structure.OuterBorderThickness.Top;
            inner.Width -= structure.OuterBorderThickness.Left + structure.OuterBorderThickness.Right;
            inner.Height -= structure.OuterBorderThickness.Top + structure.OuterBorderThickness.Bottom;
            Insert(outer, inner, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, 0, structure.Identifier);
            return outer;
        }

        /// <summary>
        /// Takes a wire that was just created, views it as a collection of rectangles, and includes
        /// the rectangles in the analysis of routes.
        /// </summary>
        /// <param name="wire">Wire</param>
        /// <param name="offset">Offset from diagram to the wire's parent root</param>
        /// <param name="joints">Should we insert the wire's joints?</param>
        /// <param name="segments">Should we insert the wire's segments</param>
        /// <param name="checkOverlap">
        /// Should we check if the insertion of this wire's segments will overlap the endpoints
        /// of the wire we are routing? If this is the case, it means the wire will disappear 
        /// suddenly when the user creates the wire on top of the destination port.
        /// </param>
        /// <param name="nonObstructingSegments">
        /// A list of segments that must not be included (typically because it would create
        /// circular dependencies in layering and thus ignore certain crossings)
        /// </param>
        public void Insert(Wire wire, Point offset, bool joints, bool segments, bool checkOverlap, IEnumerable<WireSegment> nonObstructingSegments = null)
        {
            if (joints)
            {
                List<WireJoint> nonObstructingJoints = new List<WireJoint>();

                if (nonObstructingSegments != null && nonObstructingSegments.Count() > 0)
                {
                    foreach (WireSegment segment in nonObstructingSegments)
                    {
                        nonObstructingJoints.Add(segment.FirstJoint);
                        nonObstructingJoints.Add(segment.SecondJoint);
                    }
                }

                // The result of Distinct is discarded, so the list can keep duplicates; only
                // Contains is used on it, so this does not change which joints are skipped.
                nonObstructingJoints.Distinct();

                foreach (WireJoint joint in wire.Joints)
                {
                    if (!nonObstructingJoints.Contains(joint))
                    {
                        Rect jointBounds = ConstructValidRectangle(joint);
                        jointBounds.X += offset.X;
                        jointBounds.Y += offset.Y;
                        // Joints become opaque square obstacles the size of the wire cushions, so
                        // routes cannot cross a wire at a bend or junction.
                        InsertSameObstacleInMultipleLists(jointBounds, AutoRouter.Options.WireHorizontalCushion, AutoRouter.Options.WireVerticalCushion, 0, false, wire.Identifier, true);
                    }
                }
            }

            if (segments)
            {
                foreach (WireSegment segment in wire.Segments)
                {
                    Rect bounds = segment.Bounds;
                    bounds.X += offset.X;
                    bounds.Y += offset.Y;
                    if (nonObstructingSegments == null || !nonObstructingSegments.Contains(segment))
                    {
                        // A segment whose cushioned bounds hold both the start and the end point
                        // is left out, because inserting it would block the whole route being
                        // created.
                        if (checkOverlap && bounds.Contains(AutoRouter.StartPoint) && bounds.Contains(AutoRouter.EndPoint))
                        {
                            // Do not insert only if the segment entirely covers the wire we wish to create
                        }
                        else
                        {
                            // Straight segments become a single translucent face shared by both
                            // opposite lists; weight 1 lets routes cross existing wires at a cost,
                            // and each crossing is recorded.
                            InsertSameObstacleInMultipleLists(
                                bounds,
                                AutoRouter.Options.WireHorizontalCushion,
                                AutoRouter.Options.WireVerticalCushion,
                                1,
                                segment.Orientation == SpatialOrientation.Horizontal,
                                wire.Identifier, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Insert End wiring segments when we are editing
        /// </summary>
        internal void InsertFilteredEndWireSegments()
        {
            if (AutoRouter.EndWire == null)
            {
                return;
            }

            WireInfo endWire = AutoRouter.EndWire;
            
            Point diagramOffset = IViewElementHelper.TransformPoint(this.AutoRouter.EndWire.Diagram, new Point(), this.AutoRouter.EndWire.Diagram.RootDiagram);
            // The 2-unit margin widens each end wire segment's rectangle beyond its zero-thickness
            // line before the wire cushions are added.
            int offset = 2; // add some offset in terms of cushion to make sure we do not infringe on possible points on the end wire
            foreach (WireSegmentInfo segment in endWire.Segments)
            {
                Point p1 = segment.SecondJoint.Point;
                Point p2 = segment.FirstJoint.Point;
                Rect rectangle = new Rect(Math.Min(p1.X, p2.X) - offset, Math.Min(p1.Y, p2.Y) - offset, Math.Abs(p1.X - p2.X) + 2 * offset, Math.Abs(p1.Y - p2.Y) + 2 * offset);
                rectangle.X += diagramOffset.X;
                rectangle.Y += diagramOffset.Y;

                // Do not insert if the segment covers either end of the wire we wish to create
                if (!rectangle.Contains(AutoRouter.StartPoint) && !rectangle.Contains(AutoRouter.EndPoint))
                {
                    // Weight 20 makes running over the edited wire costly but still allowed, since
                    // it is translucent.
                    this.Insert(rectangle, AutoRouter.Options.WireHorizontalCushion, AutoRouter.Options.WireVerticalCushion, TunnelableWeight.Translucent, 20, false, endWire.Identifier);
                }
            }
        }

        /// <summary>
        /// Creates obstacles for a structure
        /// </summary>
        /// <param name="borderNode">Border node to be inserted</param>
        /// <param name="offset">Offset from top corner of the Diagram</param>
        internal void Insert(BorderNode borderNode, Point offset)
        {
            Rect outer = borderNode.Bounds;
            outer.X += offset.X;
            outer.Y += offset.Y;
            // Docked border nodes get 3 extra units of cushion on the axis along the edge they sit
            // on, vertical for left and right docking and horizontal for top and bottom docking.
            int vertExtra = borderNode.Docking == BorderNodeDocking.Left || borderNode.Docking == BorderNodeDocking.Right ? 3 : 0;
            int horizExtra = borderNode.Docking == BorderNodeDocking.Top || borderNode.Docking == BorderNodeDocking.Bottom ? 3 : 0;
            Insert(outer, AutoRouter.Options.BlockHorizontalCushion + horizExtra, AutoRouter.Options.BlockVerticalCushion + vertExtra, TunnelableWeight.Opaque, 0, false, borderNode.Identifier);
        }

        /// <summary>
        /// Creates obstacles for a diagram
        /// </summary>
        /// <param name="diagram">The diagram to insert</param>
        /// <param name="offset">The offset of the given diagram relative to the diagram that contains it</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal void Insert(Diagram diagram, Point offset)
        {
            Rect bounds = diagram.Bounds;
            bounds.X += offset.X;
            bounds.Y += offset.Y;
            Insert(bounds, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, 0, false, diagram.Identifier);
        }

        /// <summary>
        /// Insert an obstacle into the corresponding obstacle lists
        /// The assumption is that the hozizontal segment is for sure of horizontal cushion height
        /// And the vertical segment is of horizontal cushion width
        /// </summary>
        /// <param name="r">Rectangle to be inserted</param>
        /// <param name="ownerId">the id of the owner of these obstacles</param>
        internal void Insert(Rect r, string ownerId)
        {
            //New left obstacle
            VerticalFace leftFace = new VerticalFace(r.Right, r.Top, r.Bottom, 5, this.AutoRouter.Options.WireHorizontalCushion, TunnelableWeight.Opaque, 0, ownerId);
            LeftFaces.Add(leftFace);

            //New right face
            VerticalFace rightFace = new VerticalFace(r.Left, r.Top, r.Bottom, 5, this.AutoRouter.Options.WireHorizontalCushion, TunnelableWeight.Opaque, 0, ownerId);
            RightFaces.Add(rightFace);

            //New top face
            HorizontalFace topFace = new HorizontalFace(r.Bottom, r.Left, r.Right, 5, this.AutoRouter.Options.WireVerticalCushion, TunnelableWeight.Opaque, 0, ownerId);
            TopFaces.Add(topFace);

            //New bottom face
            HorizontalFace bottomFace = new HorizontalFace(r.Top, r.Left, r.Right, 5, this.AutoRouter.Options.WireVerticalCushion, TunnelableWeight.Opaque, 0, ownerId);
            BottomFaces.Add(bottomFace);
        }

        /// <summary>
        /// Sorts all 4 obstacle lists
        /// </summary>
        internal void Sort()
        {
            LeftFaces.Sort();
            RightFaces.Sort();
            TopFaces.Sort();
            BottomFaces.Sort();
        }

        /// <summary>
        /// Cast a ray to the left from an escape point.
        /// This means that we're looking for vertical faces to our left.
        /// If we find one, then we compute the intersection between its rightmost end and the ray.
        /// </summary>
        /// <param name="escapePoint">Escape point</param>
        /// <param name="obstacleIndex">Obstacle index</param>
        /// <param name="crossingsList">List containing which wire does which segment cross</param>
        /// <returns>New position</returns>
        internal Point RayLeft(Point escapePoint, ref int obstacleIndex, List<CrossingCoordinate> crossingsList)
        {
            List<VerticalFace> faceList = this.RightFaces;
            int index = 0;

            Point newPoint = new Point();
            newPoint.X = this.RayBack<VerticalFace>(escapePoint.X, escapePoint.Y, faceList, ref index, crossingsList);
            newPoint.Y = escapePoint.Y;

            obstacleIndex = index;

            return newPoint;
        }

        /// <summary>
        /// Cast a ray upwards from an escape point.
        /// This means that we're looking for horizontal faces to our upwards.
        /// If we find one, then we compute the intersection between its lowest end and the ray.
        /// </summary>
        /// <param name="escapePoint">Escape point</param>
        /// <param name="obstacleIndex">Obstacle index</param>
        /// <param name="crossingsList">List containing which wire does which segment cross</param>
        /// <returns>New position</returns>
        internal Point RayUp(Point escapePoint, ref int obstacleIndex, List<CrossingCoordinate> crossingsList)
        {
            List<HorizontalFace> faceList = this.BottomFaces;
            int index = 0;

            Point newPoint = new Point();
            newPoint.Y = this.RayBack<HorizontalFace>(escapePoint.Y, escapePoint.X, faceList, ref index, crossingsList);
            newPoint.X = escapePoint.X;

            obstacleIndex = index;

            return newPoint;
        }

        /// <summary>
        /// Cast a ray to the right from an escape point.
        /// This means that we're looking for vertical faces to our right.
        /// If we find one, then we compute the intersection between its leftmost end and the ray.
        /// </summary>
        /// <param name="escapePoint">Escape point</param>
        /// <param name="obstacleIndex">Obstacle index</param>
        /// <param name="crossingsList">List containing which wire does which segment cross</param>
        /// <returns>New position</returns>
        internal Point RayRight(Point escapePoint, ref int obstacleIndex, List<CrossingCoordinate> crossingsList)
        {
            List<VerticalFace> faceList = this.LeftFaces;
            int index = 0;

            Point newPoint = new Point();
            newPoint.X = this.RayForward<VerticalFace>(escapePoint.X, escapePoint.Y, faceList, ref index, crossingsList);
            newPoint.Y = escapePoint.Y;

            obstacleIndex = index;

            return newPoint;
        }

        /// <summary>
        /// Cast a ray downwards from an escape point.
        /// This means that we're looking for horizontal faces to our downwards.
        /// If we find one, then we compute the intersection between its upmost end and the ray.
        /// </summary>
        /// <param name="escapePoint">Escape point</param>
        /// <param name="obstacleIndex">Obstacle index</param>
        /// <param name="crossingsList">List containing which wire does which segment cross</param>
        /// <returns>New position</returns>
        internal Point RayDown(Point escapePoint, ref int obstacleIndex, List<CrossingCoordinate> crossingsList)
        {
            List<HorizontalFace> faceList = this.TopFaces;
            int index = 0;

            Point newPoint = new Point();
            newPoint.Y = this.RayForward<HorizontalFace>(escapePoint.Y, escapePoint.X, faceList, ref index, crossingsList);
            newPoint.X = escapePoint.X;

            obstacleIndex = index;

            return newPoint;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal int ListBinSearch<T>(List<T> faceList, double rayStartCoordinate)
        {
            int i;

            // Both branches depend on the face types sorting by their X or Y field, so a probe
            // face with only that coordinate set is enough for the search. Any list that is not a
            // List<HorizontalFace> is treated as a list of vertical faces.
            if (typeof(List<HorizontalFace>) == faceList.GetType())
            {
                List<HorizontalFace> newFaceList = faceList as List<HorizontalFace>;
                HorizontalFace sampleFaceA = new HorizontalFace();
                sampleFaceA.Y = rayStartCoordinate;
                i = newFaceList.BinarySearch(sampleFaceA);
            }
            else
            {
                List<VerticalFace> newFaceList = faceList as List<VerticalFace>;
                VerticalFace sampleFaceA = new VerticalFace();
                sampleFaceA.X = rayStartCoordinate;
                i = newFaceList.BinarySearch(sampleFaceA);
            }

            return i;
        }

        /// <summary>
        /// This takes a list of rectangles and transforms it into a series of faces
        /// </summary>
        /// <param name="bounds">Rectangles</param>
        /// <param name="thickness">Thickness</param>
        /// <param name="offset">Amount the node is offset from the diagram</param>
        /// <param name="ownerId">The id of the owner of these obstacles</param>
        internal void InsertStructureBorderObstacles(List<Rect> bounds, Thickness thickness, System.Windows.Point offset, string ownerId)
        {
            for (int i = 0; i < bounds.Count; i++)
            {
                Rect rect = bounds[i];
                rect.X += offset.X;
                rect.Y += offset.Y;
                // The last rectangle is treated as the inner border and gets corner and tunnel
                // obstacles; every other rectangle becomes a solid obstacle whose cushion grows by
                // the right and bottom thickness.
                if (i == bounds.Count - 1) // inner
                {
                    this.InsertCorners(rect, thickness, ownerId);
                }
                else
                {
                    this.Insert(rect, AutoRouter.Options.BlockHorizontalCushion + (int)thickness.Right, AutoRouter.Options.BlockVerticalCushion + (int)thickness.Bottom, TunnelableWeight.Opaque, 0, false, ownerId);
                }
            }
        }

        /// <summary>
        /// Pop an escape point out of an obstacle.
        /// The rule is that first we search for an obstacle which holds the coordinate of the point
        /// somewhere in between its two ends in the proper axis.
        /// Next, we check if the point is in between the other two ends in the other axis.
        /// If we check, that means that the point is within the obstacle,
        /// So we should pop it out, or more specifically, push it to the back side of the obstacle facing us.
        /// </summary>
        /// <param name="seedPoint">Seed point</param>
        /// <param name="faceListType">The type of obstacle list to look at</param>
        /// <param name="floor">In case of overlaps with multiple obstacles, should we choose the first, or the last obstacle?</param>
        /// <param name="iterateAllObstacles">Should all of the obstacles be looked at or only the suitable one for front/back search?</param>
        /// <returns>The new escape point after popping the point out of the overlapping obstacle</returns>
        public Point AdjustPointIfOverlapWithObstacle(Point seedPoint, FaceList faceListType, bool floor, bool iterateAllObstacles)
        {
            double constantCoordinate, variableCoordinate;
            if (faceListType == FaceList.Left || faceListType == FaceList.Right)
            {
                constantCoordinate = seedPoint.X;
                variableCoordinate = seedPoint.Y;
            }
            else
            {
                constantCoordinate = seedPoint.Y;
                variableCoordinate = seedPoint.X;
            }

            switch (faceListType)
            {
                case FaceList.Left:
                    List<VerticalFace> leftFaces = LeftFaces;
                    // The arguments are passed swapped, so the ref value that gets moved is X for
                    // vertical face lists and Y for horizontal ones, while the other coordinate is
                    // checked against the face span.
                    this.AdjustPointIfOverlapWithBackObstacle<VerticalFace>(variableCoordinate, ref constantCoordinate, leftFaces, floor, AutoRouter.Options.WireVerticalCushion, iterateAllObstacles);
                    break;
                case FaceList.Right:
                    List<VerticalFace> rightFaces = RightFaces;
                    this.AdjustPointIfOverlapWithForwardObstacle<VerticalFace>(variableCoordinate, ref constantCoordinate, rightFaces, floor, AutoRouter.Options.WireVerticalCushion, iterateAllObstacles);
                    break;
                case FaceList.Top:
                    List<HorizontalFace> topFaces = TopFaces;
                    this.AdjustPointIfOverlapWithBackObstacle<HorizontalFace>(variableCoordinate, ref constantCoordinate, topFaces, floor, AutoRouter.Options.WireHorizontalCushion, iterateAllObstacles);
                    break;
                case FaceList.Bottom:
                    List<HorizontalFace> bottomFaces = BottomFaces;
                    this.AdjustPointIfOverlapWithForwardObstacle<HorizontalFace>(variableCoordinate, ref constantCoordinate, bottomFaces, floor, AutoRouter.Options.WireHorizontalCushion, iterateAllObstacles);
                    break;
            }

            if (faceListType == FaceList.Left || faceListType == FaceList.Right)
            {
                seedPoint.X = constantCoordinate;
                seedPoint.Y = variableCoordinate;
            }
            else
            {
                seedPoint.Y = constantCoordinate;
                seedPoint.X = variableCoordinate;
            }

            return seedPoint;
        }

        /// <summary>
        /// Empty all lists of obstacles
        /// </summary>
        internal void Clear()
        {
            LeftFaces.Clear();
            RightFaces.Clear();
            TopFaces.Clear();
            BottomFaces.Clear();
        }

        /// <summary>
        /// Backs up the current faces list
        /// </summary>
        internal void BackupFaces()
        {
            // The full lists are snapshots taken before filtering; FilterFaces always rebuilds the
            // working lists from these, so faces inserted after this call are lost on the next
            // refilter.
            AllLeftFaces = LeftFaces.ToList();
            AllRightFaces = RightFaces.ToList();
            AllTopFaces = TopFaces.ToList();
            AllBottomFaces = BottomFaces.ToList();
            FilterFaces(true);
            Sort();
        }

        /// <summary>
        /// Filters wire faces if we're in edit mode
        /// </summary>
        /// <param name="ignoreCopy">Determines whether we should copy all obstacles when in create mode</param>
        internal void FilterFaces(bool ignoreCopy)
        {
            // Refiltering runs only when the router's end wire segment has changed since the last
            // call, so repeated calls for the same segment keep the current lists untouched.
            if (this.EndWireSegment != AutoRouter.EndWireSegment)
            {
                if (AutoRouter.EndWire != null)
                {
                    string endingWireId = AutoRouter.EndWire.Identifier;
                    // In edit mode every face owned by the wire being edited is dropped from the
                    // backed-up full lists, and the wire is re-added below as translucent segment
                    // obstacles with a small extra margin, so the router can run along or cross
                    // its own wire instead of being blocked by it.
                    this.LeftFaces = AllLeftFaces.Where(f => f.OwnerId != endingWireId).ToList();
                    this.RightFaces = AllRightFaces.Where(f => f.OwnerId != endingWireId).ToList();
                    this.TopFaces = AllTopFaces.Where(f => f.OwnerId != endingWireId).ToList();
                    this.BottomFaces = AllBottomFaces.Where(f => f.OwnerId != endingWireId).ToList();
                    InsertFilteredEndWireSegments();
                    // The filtered lists are new lists with faces appended at the end, so they
                    // must be sorted again before any ray or binary search uses them.
                    Sort();
                }
                else if (!ignoreCopy)
                {
                    this.LeftFaces = AllLeftFaces.ToList();
                    this.RightFaces = AllRightFaces.ToList();
                    this.TopFaces = AllTopFaces.ToList();
                    this.BottomFaces = AllBottomFaces.ToList();
                    Sort();
                }

                // The segment is remembered even when no copy was made, so a second call with the
                // same segment does nothing.
                this.EndWireSegment = AutoRouter.EndWireSegment;
            }
        }

        /// <summary>
        /// Insert an obstacle into the obstacle lists, with faces as thick as the cushions
        /// </summary>
        /// <param name="rectangle">Rectangle in which the faces are being inserted</param>
        /// <param name="horizontalCushion">Cushion around the horizontal faces</param>
        /// <param name="verticalCushion">Cushion around the vertical faces</param>
        /// <param name="tunnelable">Describes the level of wire tunnelability across the four faces of the obstacle</param>
        /// <param name="weight">Level of desirablity for routing over obstacle faces to tunnel from within an obstacle</param>
        /// <param name="reversed">Should the faces be added to the opposite lists?</param>
        /// <param name="ownerId">Id of the owner of these obstacles</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tunnelable", Justification = "TODO")]
        public void Insert(Rect rectangle, int horizontalCushion, int verticalCushion, TunnelableWeight tunnelable, int weight, bool reversed, string ownerId)
        {
            rectangle.X -= horizontalCushion;
            rectangle.Width += 2 * horizontalCushion;
            rectangle.Y -= verticalCushion;
            rectangle.Height += 2 * verticalCushion;
            VerticalFace leftFace = new VerticalFace(rectangle.Left, rectangle.Top, rectangle.Bottom, rectangle.Width, horizontalCushion, tunnelable, weight, ownerId);
            VerticalFace rightFace = new VerticalFace(rectangle.Right - horizontalCushion, rectangle.Top, rectangle.Bottom, rectangle.Width, horizontalCushion, tunnelable, weight, ownerId);
            HorizontalFace topFace = new HorizontalFace(rectangle.Top, rectangle.Left, rectangle.Right, rectangle.Height, verticalCushion, tunnelable, weight, ownerId);
            HorizontalFace bottomFace = new HorizontalFace(rectangle.Bottom - verticalCushion, rectangle.Left, rectangle.Right, rectangle.Height, verticalCushion, tunnelable, weight, ownerId);
            // With reversed set, each face goes into the opposite list, so rays coming from inside
            // the rectangle are stopped by its walls.
            if (reversed)
            {
                LeftFaces.Add(rightFace);
                RightFaces.Add(leftFace);
                TopFaces.Add(bottomFace);
                BottomFaces.Add(topFace);
            }
            else
            {
                LeftFaces.Add(leftFace);
                RightFaces.Add(rightFace);
                TopFaces.Add(topFace);
                BottomFaces.Add(bottomFace);
            }
        }

        /// <summary>
        /// Insert a wire joint or segment as a single face shared by the opposite obstacle lists
        /// </summary>
        /// <param name="rectangle">Rectangle of the joint or segment</param>
        /// <param name="horizontalCushion">Cushion around the horizontal faces</param>
        /// <param name="verticalCushion">Cushion around the vertical faces</param>
        /// <param name="weight">Level of desirablity for routing over the obstacle</param>
        /// <param name="horizontalSegment">Is the segment horizontal?</param>
        /// <param name="ownerId">Id of the owner of these obstacles</param>
        /// <param name="isJoint">Is the rectangle a joint?</param>
        public void InsertSameObstacleInMultipleLists(Rect rectangle, int horizontalCushion, int verticalCushion, int weight, bool horizontalSegment, string ownerId, bool isJoint)
        {
            rectangle.X -= horizontalCushion;
            rectangle.Width += 2 * horizontalCushion;
            rectangle.Y -= verticalCushion;
            rectangle.Height += 2 * verticalCushion;

            if (isJoint)
            {
                // One face object is shared by both lists of an axis, so a change to it shows in
                // both lists. Its thickness equals its full cushioned size.
                VerticalFace verticalFace = new VerticalFace(rectangle.X, rectangle.Top, rectangle.Bottom, rectangle.Width, rectangle.Width, TunnelableWeight.Opaque, weight, ownerId);
                HorizontalFace horizontalFace = new HorizontalFace(rectangle.Top, rectangle.Left, rectangle.Right, rectangle.Height, rectangle.Height, TunnelableWeight.Opaque, weight, ownerId);
                TopFaces.Add(horizontalFace);
                BottomFaces.Add(horizontalFace);
                LeftFaces.Add(verticalFace);
                RightFaces.Add(verticalFace);
            }
            else if (horizontalSegment)
            {
                HorizontalFace horizontalFace = new HorizontalFace(rectangle.Top, rectangle.Left, rectangle.Right, rectangle.Height, rectangle.Height, TunnelableWeight.Translucent, weight, ownerId);
                TopFaces.Add(horizontalFace);
                BottomFaces.Add(horizontalFace);
            }
            else
            {
                VerticalFace verticalFace = new VerticalFace(rectangle.Left, rectangle.Top, rectangle.Bottom, rectangle.Width, rectangle.Width, TunnelableWeight.Translucent, weight, ownerId);
                LeftFaces.Add(verticalFace);
                RightFaces.Add(verticalFace);
            }
        }

        /// <summary>
        /// Insert an obstacle into the obstacle lists with a weight of 1 and no owner
        /// </summary>
        /// <param name="rectangle">Rectangle in which the faces are being inserted</param>
        /// <param name="horizontalCushion">Cushion around the horizontal faces</param>
        /// <param name="verticalCushion">Cushion around the vertical faces</param>
        /// <param name="tunnelable">Describes the level of wire tunnelability across the four faces of the obstacle</param>
        /// <param name="reversed">Should the faces be added to the opposite lists?</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tunnelable", Justification = "TODO")]
        public void Insert(Rect rectangle, int horizontalCushion, int verticalCushion, TunnelableWeight tunnelable, bool reversed)
        {
            // This overload always uses weight 1 and an empty owner id.
            Insert(rectangle, horizontalCushion, verticalCushion, tunnelable, 1, reversed, string.Empty);
        }
    }
}
