using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.Generator.Documentation
{
    /// <summary>
    /// Method Documentation: Takes each additional method you wish to comment on
    /// and lets you add comments for each.  Will print them out in the order the
    /// classes were added to this list.  
    /// 
    /// Example of Use:
    /// 
    ///         MethodDocumentation methodInfo = new MethodDocumentation();   
    ///         methodInfo.ClassName = "VIClient";  
    ///         methodInfo.MethodName = "AddText";  
    ///         methodInfo.Summary = @"Append to the string.";
    ///         methodInfo.Returns = @"void"
    /// 
    /// </summary>
    public class MethodDocumentation
    {

        #region Protected Variables

        protected List<ParameterDocumentation> paramList;
        protected string className;
        protected string methodName;
        protected string summary;
        protected string returns;

        #region Default Constructor
        public MethodDocumentation()
        {
            // Empty defaults matter: writeMethodInfo compares ClassName and Returns with "" to
            // decide on the prefix and on a returns element.
            className = "";
            methodName = "";
            summary = "";
            returns = "";
            paramList = new List<ParameterDocumentation>();
        }
        #endregion

        #region Complete Constructor
        public MethodDocumentation(string className, string methodName, string summary, string returns)
        {
            this.className = className;
            this.methodName = methodName;
            this.summary = summary;
            this.returns = returns;
            // The parameter list always exists, so ParameterList never returns null, even when no
            // parameter is added.
            paramList = new List<ParameterDocumentation>();
        }
        #endregion

        #region  Parameter List Functions

        /// <summary>
        /// Parameters are written in the order added, and that order forms the member signature, so
        /// it must follow the method's declared order.
        /// </summary>
        public void addParameter(ParameterDocumentation paramInfo)
        {
            paramList.Add(paramInfo);
        }

        public List<ParameterDocumentation> ParameterList
        {
            get { return paramList; }
        }

        #endregion


        #endregion

        #region Accessors and Setters
        /// <summary>
        /// Accessors and Setters
        /// </summary>
        public string Returns
        {
            get { return returns; }
            set { returns = value; }
        }
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }
        public string MethodName
        {
            get { return methodName; }
            set { methodName = value; }
        }
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }
        #endregion

    }
}
