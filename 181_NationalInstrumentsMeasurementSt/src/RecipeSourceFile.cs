using System;
using System.Collections;
using System.Globalization;
using System.Web;
using System.Web.UI;


namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Base class for the recipe source code. This class wraps a recipe and a
    /// template formatter for customized output.
    /// </summary>
    public abstract class RecipeSourceFile : Page
    {
        #region Private Constant(s)

        /// <summary>
        /// Every cache key is read with Cache.Remove, so each value can be consumed by only one
        /// page instance; constructing a second page without refilling the cache fails on the first
        /// key.
        /// </summary>
        private const string InputFilePathCacheKey = "InputFilePath";

        private const string NamespaceCacheKey = "NamespaceName";

        private const string ClassNameCacheKey = "ClassName";

        private const string FileNameCacheKey = "FileName";

        private const string ArgumentsCacheKey = "Arguments";

        private const string InsertTabsCacheKey = "InsertTabs";

        private const string TabSizeCacheKey = "TabSize";

        private const string IsEvalOrBetaCacheKey = "IsEvalOrBeta";

        private const string RuntimeVersionCacheKey = "RuntimeVersion";

        private const string IsMaxTaskCacheKey = "IsMaxTask";

        private const string MaxTaskNameCacheKey = "MaxTaskName";

        private const string ExampleCodeRecipeCacheKey = "ExampleCodeRecipe";

        /// <summary>
        /// Error messages read "&lt;resource text&gt;: &lt;cache key&gt;", so the failing key is
        /// always named.
        /// </summary>
        private const string ErrorFormat = "{0}: {1}";

        /// <summary>
        /// "auto" lets ASP.NET pick the culture from the request's browser languages.
        /// </summary>
        private const string DefaultCulture = "auto";

        #endregion


        #region Private Data Member(s)

        private bool _isEvalOrBeta = false;

        private string _runtimeVersion = string.Empty;

        private string _fileName = string.Empty;

        private Recipe _recipe;

        /// <summary>
        /// Formatter to use when generating code.
        /// </summary>
        private TemplateParameterFormatter _formatter;

        #endregion


        /// <summary>
        /// Initializes the <see cref="RecipeSourceFile"/> instance.
        /// </summary>
        public RecipeSourceFile()
        {
            // Get all the data that was in the cache.
            object obj;

            // Get the input file path.
            obj = HttpRuntime.Cache.Remove(InputFilePathCacheKey);
            // A missing key and a value of the wrong type raise different messages, so both checks
            // are needed to tell the two cases apart.
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, InputFilePathCacheKey));
            }
            else if (!(obj is string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, InputFilePathCacheKey));
            }
            string inputFile = obj as string;

            // Get the namespace name.
            obj = HttpRuntime.Cache.Remove(NamespaceCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, NamespaceCacheKey));
            }
            else if (!(obj is string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, NamespaceCacheKey));
            }
            string namespaceName = obj as string;

            // Get the class name.
            obj = HttpRuntime.Cache.Remove(ClassNameCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, ClassNameCacheKey));
            }
            else if (!(obj is string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, ClassNameCacheKey));
            }
            string className = obj as string;

            // Get the source file name.
            obj = HttpRuntime.Cache.Remove(FileNameCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, FileNameCacheKey));
            }
            else if (!(obj is string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, FileNameCacheKey));
            }
            // The file name is stored on the page rather than passed to the recipe, and is exposed
            // only through FileName.
            _fileName = (string)obj;

            // Get the insert tabs flag.
            obj = HttpRuntime.Cache.Remove(InsertTabsCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, InsertTabsCacheKey));
            }
            else if (!(obj is bool))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, InsertTabsCacheKey));
            }
            // Tab settings must be boxed exactly as bool and short; an int tab size is rejected as
            // the wrong type.
            bool insertTabs = (bool)obj;

            // Get the tab size.
            obj = HttpRuntime.Cache.Remove(TabSizeCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, TabSizeCacheKey));
            }
            else if (!(obj is short))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, TabSizeCacheKey));
            }
            short tabSize = (short)obj;

            // Get the IsBetaOrEval flag.
            obj = HttpRuntime.Cache.Remove(IsEvalOrBetaCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, IsEvalOrBetaCacheKey));
            }
            else if (!(obj is bool))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, IsEvalOrBetaCacheKey));
            }
            _isEvalOrBeta = (bool)obj;

            // Get the RuntimeVersion string.
            obj = HttpRuntime.Cache.Remove(RuntimeVersionCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, RuntimeVersionCacheKey));
            }
            else if (!(obj is string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, RuntimeVersionCacheKey));
            }
            _runtimeVersion = obj as string;

            // Get the arguments.
            obj = HttpRuntime.Cache.Remove(ArgumentsCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, ArgumentsCacheKey));
            }
            else if (!(obj is System.IntPtr))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, ArgumentsCacheKey));
            }
            // The arguments arrive as an IntPtr handle, not a managed object, and are handed to
            // the recipe unchanged.
            IntPtr ptr = (IntPtr)obj;

            // Get the IsMaxTask flag.
            obj = HttpRuntime.Cache.Remove(IsMaxTaskCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, IsMaxTaskCacheKey));
            }
            else if (!(obj is bool))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, IsMaxTaskCacheKey));
            }
            bool isMaxTask = (bool)obj;


            // Get the MaxTaskName string.
            obj = HttpRuntime.Cache.Remove(MaxTaskNameCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, MaxTaskNameCacheKey));
            }
            else if (!(obj is string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, MaxTaskNameCacheKey));
            }
            string maxTaskName = (string)obj;

            // Get the example code.
            obj = HttpRuntime.Cache.Remove(ExampleCodeRecipeCacheKey);
            if (obj == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.ParameterNullError, ExampleCodeRecipeCacheKey));
            }
            else if (!(obj is IDictionary))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ErrorFormat, Resources.WrongTypeInCacheError, ExampleCodeRecipeCacheKey));
            }
            // Any IDictionary implementation is accepted for the example code entry.
            IDictionary exampleCodeRecipe = (IDictionary)obj;

            // Create the recipe with the previously cached data.
            _recipe = new Recipe(inputFile, namespaceName, className, ptr, insertTabs, tabSize, isMaxTask, maxTaskName, exampleCodeRecipe);
        }

        /// <summary>
        /// Abstract method for formatting recipe input/output parameters.
        /// </summary>
        /// <returns>The TemplateParameterFormatter that will format recipe input/output parameters for a specific language.</returns>
        protected abstract TemplateParameterFormatter GetFormatter();


        #region Protected Member(s)

        /// <summary>
        /// Called when a page is loaded.
        /// </summary>
        /// <param name="e">Object that encapsulates event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first so page and child load handlers fire before Formatter is
            // assigned; code that reads Formatter during those handlers sees null.
            base.OnLoad(e);

            // Get the parameter formatter and save it in a member field
            // so that it can be accessed by the codebehind pages.
            Formatter = GetFormatter();
        }

        /// <summary>
        /// Called right before a page is rendered.
        /// </summary>
        /// <param name="e">Object that encapsulates event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Culture and code page are set only before rendering, so output is encoded with the
            // machine's default ANSI code page rather than UTF-8.
            Culture = DefaultCulture;
            CodePage = System.Text.Encoding.Default.CodePage;
        }

        #endregion


        #region Public Member(s)

        /// <summary>
        /// Gets a value to indicate if the current runtime is an Eval or Beta.
        /// </summary>
        public bool IsEvalOrBeta
        {
            get
            {
                return _isEvalOrBeta;
            }
        }

        /// <summary>
        /// Gets the runtime version as a string.
        /// </summary>
        public string RuntimeVersion
        {
            get
            {
                return _runtimeVersion;
            }
        }

        /// <summary>
        /// Gets the name of the template file generating the code.
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
        }

        /// <summary>
        /// Gets the recipe to use when generating source code.
        /// </summary>
        public Recipe Recipe
        {
            get
            {
                return _recipe;
            }
        }

        /// <summary>
        /// Gets or sets the formatter to use when generating code.
        /// </summary>
        public TemplateParameterFormatter Formatter
        {
            get
            {
                return _formatter;
            }

            set
            {
                // A null formatter is rejected here, so once OnLoad has run Formatter is never
                // null.
                if (value == null)
                {
                    throw new ArgumentNullException("value", Resources.ParameterNullError);
                }
                _formatter = value;
            }
        }

        #endregion
    }
}
