namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents an element that renders in steps, doing part of its pending work per call.
    /// </summary>
    public interface IGradualRender
    {
        /// <summary>Does the next step of pending render work.</summary>
        /// <returns>True while work remains to be done.</returns>
        bool DoRenderWork();
    }
}
