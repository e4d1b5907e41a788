/*
 * Vertex holding a two-float position for Direct3D vertex buffers, described by a single POSITION
 * input element in R32G32_Float format at offset 0. The factories narrow double coordinates to
 * float. Equality compares X and Y with IsExactly, and the hash combines the two component hashes.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Point = System.Windows.Point;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal struct VertexSingle : IEquatable<VertexSingle>
    {
        internal static readonly VertexSingle NaN = new VertexSingle(float.NaN, float.NaN);
        /// <summary>
        /// Two 4-byte floats give a stride of 8 bytes, which must match the R32G32_Float layout
        /// declared in Direct3DElements.
        /// </summary>
        internal static readonly int Stride = Utilities.SizeOf<Vector2>();

        private readonly Vector2 _privateBackingFieldForProperty_Position;

        internal VertexSingle(float x, float y)
            : this(new Vector2(x, y))
        {
        }

        internal static VertexSingle FromPoint(Point point)
        {
            // The casts narrow to float, so precision is lost, and magnitudes beyond the float
            // range become infinity.
            return new VertexSingle((float)point.X, (float)point.Y);
        }

        internal static VertexSingle FromDouble(double x, double y)
        {
            return new VertexSingle((float)x, (float)y);
        }

        /// <summary>
        /// Returns a new vertex; the struct is read-only and is never changed in place.
        /// </summary>
        internal VertexSingle Shift(float horizontalDelta, float verticalDelta)
        {
            return new VertexSingle(Position.X + horizontalDelta, Position.Y + verticalDelta);
        }

        internal static InputElement[] Direct3DElements
        {
            get
            {
                // A new array is built on every read. The element uses semantic POSITION, index 0,
                // input slot 0 and byte offset 0, so a shader's vertex input must declare
                // POSITION.
                return new[] {
                    new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0)
                };
            }
        }

        public Vector2 Position => _privateBackingFieldForProperty_Position;

        public override string ToString()
        {
            return "Position={0}".FormatWithCurrentCulture(Position);
        }

        public bool Equals(VertexSingle other)
        {
            return EqualsCore(other);
        }

        private bool EqualsCore(VertexSingle other)
        {
            // No tolerance is applied, so for example 1.0f and 1.0000001f make unequal vertices.
            return other.Position.X.IsExactly(Position.X) &&
                   other.Position.Y.IsExactly(Position.Y);
        }

        public static bool operator ==(VertexSingle left, VertexSingle right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(VertexSingle left, VertexSingle right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // Returns false for null and for any boxed value that is not a VertexSingle.
            return obj is VertexSingle && Equals((VertexSingle)obj);
        }

        public override int GetHashCode()
        {
            return GetHashCodeCore();
        }

        private int GetHashCodeCore()
        {
            // Built from the same two components that EqualsCore compares.
            return MathUtility.CombineHashCodes(Position.X.GetHashCode(), Position.Y.GetHashCode());
        }

        private VertexSingle(Vector2 position)
        {
            _privateBackingFieldForProperty_Position = position;
        }
    }
}
