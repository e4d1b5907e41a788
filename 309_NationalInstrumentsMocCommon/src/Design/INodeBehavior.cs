namespace NationalInstruments.MocCommon.Design
{
    // Written new (no part declares it): marks the view model of a literal that behaves as a node of the diagram (the
    // literal's and the literal parent's view models declare it).

    /// <summary>
    /// A view model that behaves as a diagram node.
    /// </summary>
    public interface INodeBehavior
    {
    }
}
