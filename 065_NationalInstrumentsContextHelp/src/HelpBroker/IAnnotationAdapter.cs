namespace NationalInstruments.ContextHelp.HelpBroker
{
    /// <summary>
    /// Interface for Annotation Adapter
    /// </summary>
    public interface IAnnotationAdapter
    {
        /// <summary>
        /// Gets the value for annotation.
        /// </summary>
        /// <param name="annotation">Contains the name of the annotation and the filter parameter.</param>
        /// <returns>Annotation value according to the filter parameter</returns>
        string GetValueForAnnotation(Annotation annotation);
    }
}
