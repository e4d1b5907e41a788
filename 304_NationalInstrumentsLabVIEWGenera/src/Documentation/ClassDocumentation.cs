using System;

namespace NationalInstruments.LabVIEW.Generator.Documentation
{
    /// <summary>
    /// Outside Version Usage: Inputs information for a Class's assembly
    /// to be generated into the XML Comments file:
    ///     ClassName: Class name to be given
    ///     Summary: This class is for documentation.
    ///     
    /// Inside Version:
    ///     ClassName: Assembly name
    ///     Summary: summary to be given for the documentation
    ///     
    /// Example of use:
    ///         ClassDocumentation classInfo = new ClassDocumentation();
    ///         classInfo.ClassName = "VIClient";
    ///         classInfo.Summary = @"Client for calling the LabVIEW VI.";
    /// </summary>
    public class ClassDocumentation
    {
        /// <summary>
        /// Protected Variables
        /// </summary>
        protected string className;
        protected string summary;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ClassDocumentation()
        {
            // Empty strings, not null, so the Trim in DocumentationGenerator.writeClassDoc does
            // not fail on a class built with this constructor.
            className = "";
            summary = "";
        }

        /// <summary>
        /// Complete Constructor
        /// </summary>
        /// <param name="className">Name of the Class to be commented</param>
        /// <param name="summary">Comment information for the class</param>
        public ClassDocumentation(string className, string summary)
        {
            // This constructor stores its arguments as given, so a null summary here makes
            // writeClassDoc throw when it calls Trim.
            this.className = className;
            this.summary = summary;
        }

        /// <summary>
        /// Accessors and Setters
        /// </summary>
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }
    }
}
