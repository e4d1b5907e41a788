namespace NationalInstruments.Core
{
    /// <summary>
    /// Dash style of a stroke.
    /// </summary>
    public enum LineStyle
    {
        Solid = 0,
        Dash,
        Dot,
        DashDot,
        MediumDash,
        LargeDash,
        None,
    }
}
