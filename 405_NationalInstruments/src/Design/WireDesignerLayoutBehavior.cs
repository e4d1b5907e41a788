namespace NationalInstruments.Design
{
    /// <summary>
    /// The layout behavior of a diagram designer, whose selections hold wires beside nodes (309's
    /// DiagramDocumentEditControlViewModel makes it; the VI diagram's behavior derives to add its placement).
    /// The designer behaviors it makes already take wires into account: alignment and distribution act on the
    /// selected wire segments (<see cref="AlignmentCommandHelper"/>) and leave the wires out of the elements they align.
    /// </summary>
    public class WireDesignerLayoutBehavior : DesignerLayoutBehavior
    {
    }
}
