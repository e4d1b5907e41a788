using System;

namespace NationalInstruments.LabVIEW.Generator.Documentation
{
    /// <summary>
    /// ParameterDocumentation.cs: Class for holding information for parameters in a
    /// method call.  
    /// 
    /// Example of Use:
    ///         ParameterDocumentation paramInfo = new ParameterDocumentation();
    ///         paramInfo.ParameterName = "index";
    ///         paramInfo.ParameterComment = "Location to add a VI";
    ///         paramInfo.ParameterType = "System.Int32";
    /// </summary>
    public class ParameterDocumentation
    {
        /// 
        /// Protected Variables
        /// 
        protected string type;
        protected string name;
        protected string comment;

        /// 
        /// Default Constructor
        /// 
        public ParameterDocumentation()
        {
            // The type is left null here; a parameter built this way adds nothing to the signature
            // text until ParameterType is set.
            name = "";
            comment = "";
        }

        /// 
        /// Complete Constructor
        /// 
        public ParameterDocumentation(string parameterName, string parameterComment, string parameterType)
        {
            // Values are stored as given; a null comment is not equal to "", so writeMethodInfo
            // would still emit a param element for it.
            name = parameterName;
            comment = parameterComment;
            type = parameterType;
        }

        /// 
        /// Partial Constructor
        /// 
        public ParameterDocumentation(string parameterType)
        {
            // The type string is put straight into the member ID, so it should be the full type
            // name, such as "System.Int32".
            ParameterType = parameterType;
            ParameterName = "";
            ParameterComment = "";
        }

        /// 
        /// Accessors and Setters
        /// 
        public string ParameterType
        {
            get { return type; }
            set { type = value; }
        }
        public string ParameterName
        {
            get { return name; }
            set { name = value; }
        }
        public string ParameterComment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
