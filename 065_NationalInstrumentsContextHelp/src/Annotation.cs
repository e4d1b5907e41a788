using System.Windows;

namespace NationalInstruments.ContextHelp
{
    /// <summary>
    /// Represents an annotation containing the annotation name and a parameter or value, if any exists.
    /// </summary>
    public class Annotation
    {
        /// <summary>
        /// Gets or sets Annotation Name
        /// </summary>
        public string AnnotationName { get; set; }
        /// <summary>
        /// Gets or sets parameter
        /// </summary>
        public string AnnotationParameter { get; set; }

        /// <summary>
        /// Creates an instance of the class with no values
        /// </summary>
        public Annotation()
        {
        }

        /// <summary>
        /// Creates an instance of the class with the annotation name. Parameter is set to an empty string.
        /// </summary>
        /// <param name="annotation">Annotation Name</param>
        public Annotation(string annotation)
            : this(annotation, string.Empty)
        {
        }

        /// <summary>
        /// Creates an instance of the class with the annotation name and parameter.
        /// </summary>
        /// <param name="annotationName">Annotation Name</param>
        /// <param name="parameter">Parameter</param>
        public Annotation(string annotationName, string parameter)
        {
            // Neither value is checked, so null passes through as given. Only the one-argument
            // constructor substitutes an empty parameter; after the parameterless constructor
            // AnnotationParameter stays null.
            AnnotationName = annotationName;
            AnnotationParameter = parameter;
        }
    }
}
