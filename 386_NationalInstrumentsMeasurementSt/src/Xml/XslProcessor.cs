using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace NationalInstruments.MeasurementStudio.Xml
{   
    public class XslProcessor
    {
		private const string DataFileOutput = "dataFile: ";
		private const string TemplateFileOutput = "\r\ntemplateFile: ";
		private const string OutputFileOutput = "\r\noutputFile: ";
		private const string NullParamNameError = "Param name is null.";
		private const string EmptyParamNameError = "Param name is empty.";
		private const string NullParamValueError = "Param value is null.";
		private const string NullDataFileError = "Data file is null.";
		private const string EmptyDataFileError = "Data file is empty.";
		private const string NullTemplateFileError = "Template file is null.";
		private const string EmptyTemplateFileError = "Template file is empty.";
		private const string NullOutputFileError = "Output file is null.";
		private const string EmptyOutputFileError = "Output file is empty.";
        
		/// <summary>
		/// Parameters accumulate across calls and are sent to every later transform.
		/// </summary>
		private XsltArgumentList _params;

        public XslProcessor()
        {
            _params = new XsltArgumentList();
        }

        /// <summary>
        /// Gets the arguments compiled into an XsltArgumentList
        /// @prop
        /// </summary>
        public XsltArgumentList Params
        {
            get
            {
                return _params;
            }
        }

        /// <summary>
        /// Adds a string parameter to the XML document. Does not verify namespace.
        /// </summary>
        /// <param name="paramName">The name of the param.</param>
        /// <param name="paramValue">The value of the param.</param>
		public void AddParam( string paramName, string paramValue ) 
		{
			// The name must be non-empty. A value may be an empty string but not null.
			ParameterCheck.ValidateNotEmpty(paramName, "paramName");
			ParameterCheck.ValidateNotNull(paramValue, "paramValue");
            // Always uses the empty namespace URI, so stylesheet parameters declared in a
            // namespace will not receive these values.
            _params.AddParam(paramName, string.Empty, paramValue);
		}

        /// <summary>
        /// Generates a file from the XML provided.
        /// </summary>
        /// <param name="dataFile">The XML data file.</param>
        /// <param name="templateFile">The XSLT template file</param>
        /// <param name="outputFile">The output file</param>
		public void GenerateFileFromTemplate(string dataFile, string templateFile, string outputFile)
		{
			ParameterCheck.ValidateFileExists(dataFile, "dataFile");
			ParameterCheck.ValidateFileExists(templateFile, "templateFile");
			// Refuses to overwrite output. Callers must remove an existing file first.
			ParameterCheck.ValidateFileDoesNotExist(outputFile, "outputFile");
            
            XslCompiledTransform transformer = new XslCompiledTransform();
            // The template is compiled on every call. Nothing is cached between calls.
            transformer.Load(templateFile);

            // Output is written as ASCII, so the writer emits non-ASCII characters as character
            // references or replaces them. The using block closes the file even if the transform
            // throws, leaving a partial file behind.
            using( XmlTextWriter writer = new XmlTextWriter( outputFile, Encoding.ASCII ) )
            {
                transformer.Transform( dataFile, _params, writer );
            }
		}
	}
}
