namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Position of a thumb around an element
    /// </summary>
    public enum ThumbPlacement
    {
        /// <summary>North</summary>
        North,
        /// <summary>NorthEast</summary>
        NorthEast,
        /// <summary>East</summary>
        East,
        /// <summary>SouthEast</summary>
        SouthEast,
        /// <summary>South</summary>
        South,
        /// <summary>SouthWest</summary>
        SouthWest,
        /// <summary>West</summary>
        West,
        /// <summary>NorthWest</summary>
        NorthWest
    }
}
