namespace NationalInstruments.PanelCommon.Design
{
    // Written new (no part declares it): the rule the array constant's CanAddChildren and the literal commands ask of
    // an element's view model (through QueryService) before making it an array's element; 309's literal view models and
    // 362's control view model answer it.

    /// <summary>Tells whether an element may be made the element of an array.</summary>
    public interface IArrayable
    {
        /// <summary>Gets whether the element may be made the element of an array.</summary>
        bool IsArrayable { get; }
    }
}
