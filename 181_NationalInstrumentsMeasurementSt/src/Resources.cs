using System.ComponentModel;
using System.Globalization;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region Resources Class

    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        #region Private Members

        private static System.Resources.ResourceManager resourceMan = null;
        private static System.Globalization.CultureInfo resourceCulture = null;

        #endregion

        #region Private Constructor

        internal Resources() { }

        #endregion

        #region Internal Members

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    System.Resources.ResourceManager temp =
                        new System.Resources.ResourceManager("NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration.Resources",
                        typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static string EnumNotDefinedError
        {
            get
            {
                return ResourceManager.GetString("EnumNotDefinedError", resourceCulture);
            }
        }
        internal static string IntegerParameterLessThanZeroError
        {
            get
            {
                return ResourceManager.GetString("IntegerParameterLessThanZeroError", resourceCulture);
            }
        }
        internal static string PageIsNotRecipeSourceFile
        {
            get
            {
                return ResourceManager.GetString("PageIsNotRecipeSourceFile", resourceCulture);
            }
        }
        internal static string ParameterMismatchError
        {
            get
            {
                return ResourceManager.GetString("ParameterMismatchError", resourceCulture);
            }
        }
        internal static string ParameterNotArrayError
        {
            get
            {
                return ResourceManager.GetString("ParameterNotArrayError", resourceCulture);
            }
        }
        internal static string ParameterNotFoundError
        {
            get
            {
                return ResourceManager.GetString("ParameterNotFoundError", resourceCulture);
            }
        }
        internal static string ParameterNullError
        {
            get
            {
                return ResourceManager.GetString("ParameterNullError", resourceCulture);
            }
        }
        internal static string StringParameterNullOrEmptyError
        {
            get
            {
                return ResourceManager.GetString("StringParameterNullOrEmptyError", resourceCulture);
            }
        }
        internal static string TemplateNotFoundError
        {
            get
            {
                return ResourceManager.GetString("TemplateNotFoundError", resourceCulture);
            }
        }
        internal static string WrongTypeInCacheError
        {
            get
            {
                return ResourceManager.GetString("WrongTypeInCacheError", resourceCulture);
            }
        }

        #endregion
    }

    #endregion
}
