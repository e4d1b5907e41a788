using NationalInstruments.ContextHelp.HelpBroker;

namespace NationalInstruments.ContextHelp.HelpContent
{
    /// <summary>
    /// Interface for Help Content
    /// </summary>
    public interface IHelpContent
    {
        /// <summary>
        /// Returns the Help type that the class represents.
        /// </summary>
        string HelpType { get; }

        /// <summary>
        /// Help Content object
        /// </summary>
        object HelpContent { get; set; }
        
        /// <summary>
        /// Modifies the help content
        /// </summary>
        /// <param name="annotationParser">Annotation Adapter object</param>
        void ProcessDynamicHelp(IAnnotationAdapter annotationParser);
    }
}
