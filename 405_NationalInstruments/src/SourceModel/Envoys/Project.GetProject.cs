namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part of this generation declares it): the project of an element, which 309's probe and
    // breakpoint managers look up.
    public partial class Project
    {
        /// <summary>
        /// Gets the project an element belongs to (through its envoy), or null.
        /// </summary>
        /// <param name="element">The element.</param>
        public static Project GetProject(Element element) =>
            element as Project ?? element?.GetFirstAncestorOfType<Project>() ?? Envoy.GetEnvoy(element)?.Project;
    }
}
