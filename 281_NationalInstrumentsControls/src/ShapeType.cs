namespace NationalInstruments.Controls
{
    /// <summary>Specifies the shape drawn for a point or a tick.</summary>
    public enum ShapeType
    {
        /// <summary>A rectangle.</summary>
        Rectangle = 0,
        /// <summary>An ellipse.</summary>
        Ellipse,
        /// <summary>A diamond.</summary>
        Diamond,
        /// <summary>A triangle that points inward.</summary>
        InwardTriangle,
        /// <summary>A triangle that points outward.</summary>
        OutwardTriangle,
        /// <summary>A diagonal cross.</summary>
        Cross,
        /// <summary>A plus sign.</summary>
        Plus,
        /// <summary>A shape given by a user-defined geometry.</summary>
        UserDefined,
    }
}
