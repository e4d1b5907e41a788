using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Runtime.TypesEditor;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Typed;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.Design.BlockDiagram;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.PanelCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell.Commands;
using NationalInstruments.WindowsServices;
using NationalInstruments.Core.IO;
using NationalInstruments.Design.Controls.Options;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a node that calls a .NET method; it keeps a per-instance cache of method
    /// choices for the class currently entered on the node.
    /// </summary>
    internal class DotNetInvokeViewModel : NodeViewModel
    {
        private ValriTor _dotNetMethod;

        /// <summary>
        /// Creates a new instance of <see cref="DotNetInvokeViewModel"/>
        /// </summary>
        /// <param name="modelElement"></param>
        public DotNetInvokeViewModel(Node modelElement)
            : base(modelElement)
        {
            // The cache starts empty and unpopulated so the first monitor pass of the method combo
            // box builds it.
            MethodChoicesPopulated = false;
            MethodChoiceCache = new List<ChoiceCommandParameterChoice>();
        }

        /// <summary>
        /// Flag to determine whether the method choices have been populated
        /// </summary>
        public bool MethodChoicesPopulated { get; set; }

        /// <summary>
        /// A cache of all the available method choices for the currently selected class.
        /// </summary>
        public List<ChoiceCommandParameterChoice> MethodChoiceCache { get; set; }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/DotNetInvoke");

        /// <summary>
        /// Returns the SourceModel element being presented
        /// </summary>
        public DotNetMethodCall DotNetInvokeElement => Element as DotNetMethodCall;
        /// <summary>
        /// The method of the DotNet Invoke block.
        /// </summary>
        public ValriTor DotNetMethod
        {
            get
            {
                // Reads from the element rather than _dotNetMethod, so the value shown always
                // follows the model even after undo or reload.
                return DotNetInvokeElement.DotNetMethodType;
            }

            private set
            {
                // Skips the transaction when the same method is picked again, so reselecting adds
                // no undo entry.
                if (this.DotNetInvokeElement.DotNetMethodType == value)
                {
                    return;
                }

                // The field and the call target change inside one transaction so a single undo
                // restores the previous method.
                using (var transaction = this.TransactionManager.BeginTransaction("Method selection changed"))
                {
                    this._dotNetMethod = value;
                    var target = new DotNetMethodCallTarget(this._dotNetMethod);

                    this.DotNetInvokeElement.CallTarget = target;

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Creates the shell command content for this view model.
        /// </summary>
        /// <param name="context">The context for creating the command content.</param>
        /// <exception cref="ArgumentNullException"><paramref name="context"/> is null.</exception>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(DotNetInvokeCommand);
                    context.Add(DotNetAssemblyClassName);
                }
            }
        }

        /// <summary>
        /// A HandleCommand callback for <see cref="DotNetInvokeCommand"/>.
        /// </summary>
        /// <param name="parameter">The switching parameter.</param>
        /// <param name="selection">The shell selection.</param>
        /// <param name="host">The composition host;</param>
        /// <param name="site">The editing site.</param>
        private static void DotNetInvokeSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected node is updated; other selected nodes keep their methods.
            var first = selection.First() as DotNetInvokeViewModel;
            if (first != null)
            {
                ValriTor dotNetClassType = first.DotNetInvokeElement.DotNetClassType;
                //
                // The only reason this command is turned on is that it is a .net class
                // type in the first place, so just double check we got the right class
                // type.
                //
                if (dotNetClassType.IsClass())
                {
                    var newMethodInfo = (MethodInfo)ChoiceCommandParameter.GetChosen(parameter);
                    first.DotNetMethod = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(
                        newMethodInfo, dotNetClassType);
                }
            }
        }

        /// <summary>
        /// A MonitorCommand callback for <see cref="DotNetInvokeCommand"/>.
        /// </summary>
        /// <returns><see langword="true"/> if update performed, otherwise <see langword="false"/>.</returns>
        private static bool UpdateDotNetInvokeOptions(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The direct cast throws if the first selected item is not this view model; the
            // command is expected to appear only for these nodes.
            DotNetInvokeViewModel first = (DotNetInvokeViewModel)selection.First();
            ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
            DotNetMethodCall element = first.DotNetInvokeElement;
            ValriTor dotNetClassType = element.DotNetClassType;

            // A class type that is not a class, for example after a failed parse that yields
            // Unknown, leaves the combo box unpopulated and returns false.
            if (choiceParameter != null && dotNetClassType.IsClass())
            {
                // The cache is not built while the method type is void.
                if (!first.MethodChoicesPopulated && !element.DotNetMethodType.IsVoid())
                {
                    // Populate our cache with all the choices for our method
                    // we avoid this by checking we have populated before and by the time
                    // we have to rebuild the cache because the assembly or class name
                    // changes (by using DotNetInvokeViewModel.HandleDotNetAssemblyClassNameChanged).
                    if (!first.MethodChoiceCache.Any())
                    {
                        // IsSpecialName filters out property accessors, event accessors and
                        // operators, leaving only ordinary public methods.
                        IEnumerable<MethodInfo> methods = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(dotNetClassType).GetMethods()
                            .Where(m => !m.IsSpecialName);
                        foreach (MethodInfo methodInfo in methods)
                        {
                            string methodName = CreateMethodName(methodInfo);
                            first.MethodChoiceCache.Add(
                                new ChoiceCommandParameterChoice(methodInfo, null, methodName));
                        }
                    }

                    // Sorting runs even when an existing cache was reused, so choices always
                    // appear alphabetically by label.
                    first.MethodChoicesPopulated = true;
                    // Lastly sort by the label to make our choices appear alphabetically.
                    first.MethodChoiceCache.Sort(
                        (first1, second) => string.Compare(first1.Label, second.Label, StringComparison.CurrentCulture));
                }

                // The parameter is given the current cache whenever it holds another list, so a
                // rebuilt cache replaces the previous choices.
                if (choiceParameter.Choices != first.MethodChoiceCache)
                {
                    choiceParameter.Choices = first.MethodChoiceCache;
                }

                // Chosen is matched by the method name, not the full label, so overloads share the
                // same name.
                choiceParameter.Chosen = first.DotNetMethod.GetName();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Helper method for obtaining the method of the method call derived from the method info.
        /// </summary>
        /// <param name="methodInfo">The method info that defines our method call</param>
        /// <returns>The string representation of that method call.</returns>
        static string CreateMethodName(MethodInfo methodInfo)
        {
            // Builds a label from parameter names only; types are left out, e.g. Add(int x, int y)
            // becomes "Add( x, y )" and a method with no parameters becomes "Foo(  )".
            string parameterList = string.Empty;
            int count = methodInfo.GetParameters().Count();
            foreach (ParameterInfo parameterInfo in methodInfo.GetParameters())
            {
                // The decrement marks the last parameter, which gets no trailing separator.
                if (--count == 0)
                {
                    parameterList += parameterInfo.Name;
                }
                else
                {
                    parameterList += parameterInfo.Name + ", ";
                }
            }
            string method = methodInfo.Name + "( " + parameterList + " )";
            return method;
        }

        /// <summary>
        /// A handler command callback for <see cref="DotNetAssemblyClassName"/>
        /// </summary>
        private static void HandleDotNetAssemblyClassNameChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // All selected models change inside one transaction, so one undo reverts the whole
            // edit.
            var text = parameter as TextCommandParameter;

            ICollection<DotNetMethodCall> models = selection.GetSelectedModels<DotNetMethodCall>();
            if (models.Any())
            {
                using (var transaction = models.First().TransactionManager.BeginTransaction("Set AssemblyClass Name"))
                {
                    foreach (DotNetMethodCall model in models)
                    {
                        string commandParameterText = text.Text;
                        string assemblyClassName = model.AssemblyClassName;

                        if (!string.IsNullOrEmpty(commandParameterText))
                        {
                            // Two comma-separated parts are read as "file path, class name"; five
                            // parts are read as an assembly display name plus the class name, with
                            // "key=value" fields in positions two to four.
                            IEnumerable<string> strings = commandParameterText.Split(',').Select(s => s.Trim());
                            bool validAssemblyBlock = false;
                            if (strings.Count() == 2)
                            {
                                validAssemblyBlock = true;
                                // When the path does not exist the model is left unchanged, but
                                // the method caches are still reset below.
                                if (LongPathFile.Exists(strings.First()))
                                {
                                    Type mainType;
                                    ValriTor newDotNetClassType = ParseAssembly(strings.First(), strings.Last(), out mainType);
                                    // The model changes only if the type was found in the file;
                                    // the stored name becomes the type's full name.
                                    if (mainType != null)
                                    {
                                        model.AssemblyClassName = mainType.FullName;
                                        model.DotNetClassType = newDotNetClassType;
                                    }
                                }
                            }
                            else if (strings.Count() == 5 && strings.Skip(1).Take(3).All(s => s.Contains("=")))
                            {
                                validAssemblyBlock = true;
                                string fileName = strings.First();
                                // Each of these fields must contain '=', or ElementAt(1) throws.
                                string version = strings.ElementAt(1).Split('=').ElementAt(1).Trim();
                                string culture = strings.ElementAt(2).Split('=').ElementAt(1).Trim();
                                string publicKeyToken = strings.ElementAt(3).Split('=').ElementAt(1).Trim();
                                string className = strings.ElementAt(4).Trim();

                                fileName = commandParameterText.Replace(className, string.Empty);
                                fileName = fileName.Trim().TrimEnd(',').Trim();

                                ValriTor newDotNetClassType = ParseAssembly(className, fileName, version, culture, publicKeyToken);
                                // In the five-part form the raw text is stored, not the resolved
                                // type name.
                                if (newDotNetClassType != PFTypes.Unknown)
                                {
                                    model.AssemblyClassName = commandParameterText;
                                    model.DotNetClassType = newDotNetClassType;
                                }
                            }

                            // A recognised format clears every selected view model's cache so the
                            // method list is rebuilt for the new class.
                            if (validAssemblyBlock)
                            {
                                foreach (var viewModel in selection.OfType<DotNetInvokeViewModel>())
                                {
                                    viewModel.MethodChoicesPopulated = false;
                                    viewModel.MethodChoiceCache = new List<ChoiceCommandParameterChoice>();
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Fills the text box from the selected models' AssemblyClassName.
        /// </summary>
        private static bool HandleDotNetAssemblyClassNameCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter text = parameter as TextCommandParameter;
            if (text != null)
            {
                string assemblyClassName = selection.GetSelectedValueClass<DotNetMethodCall, string>(m => m.AssemblyClassName);
                text.Text = assemblyClassName;
            }

            return true;
        }
        /// <summary>
        /// AssemblyResolve handler: looks first for "&lt;name&gt;.dll" in the directory stored
        /// under NI_ASSEMBLY_LOAD_DIRECTORY, then falls back to loading by full display name.
        /// </summary>
        public static Assembly CustomReflectionOnlyResolver(
            object sender, ResolveEventArgs e)
        {
            // Extract name, version, culture, public key and public key token from
            // AssemblyName class argument.          
            AssemblyName name = new AssemblyName(e.Name);
            // The directory is passed through AppDomain data because the handler gets only the
            // requested assembly name.
            string dir = AppDomain.CurrentDomain.GetData("NI_ASSEMBLY_LOAD_DIRECTORY") as string;
            string assemblyPath = LongPath.Combine(dir, $"{name.Name}.dll");
            if (LongPathFile.Exists(assemblyPath))
            {
                return Assembly.LoadFrom(assemblyPath);
            }
            return Assembly.ReflectionOnlyLoad(name.FullName);
        }

        public static ValriTor ParseAssembly(string typeName, string assemblyName, string version, string culture, string publicKeyToken)
        {
            try
            {
                // The stored directory is taken from the assembly name string, so it holds only
                // when that string contains a path.
                AppDomain.CurrentDomain.SetData("NI_ASSEMBLY_LOAD_DIRECTORY",
                    LongPath.GetDirectoryName(assemblyName));
                ResolveEventHandler resolver = CustomReflectionOnlyResolver;
                // Any earlier registration is removed first so only one handler stays attached.
                AppDomain.CurrentDomain.AssemblyResolve -= resolver;
                AppDomain.CurrentDomain.AssemblyResolve += resolver;
                //
                // We are loading the assembly from the assembly name here because we want to load
                // it from the GAC.
                //
                return DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(Assembly.Load(assemblyName).GetType(typeName));
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                /* We eat the exception for loading assemblies for now. System.Reflection.Assembly.Load() does
                   potentially throw a lot of exceptions.  Some of the exceptions are BadImageFormat, FileLoad, FileNotFound, TypeLoad, ...
                   http://msdn.microsoft.com/en-us/library/system.reflection.assembly.loadfrom.aspx#exceptions.
                   Since we do not have users wanting to see the stack trace, we eat it.  One possible solution is
                   to use the ErrorInfo to popup the exception to the user in case of failure.          */
            }
            // Any load or type failure produces Unknown, which later makes IsClass false.
            return PFTypes.Unknown;
        }

        /// <summary>
        /// Loads by file path and returns the named type; mainType stays null on failure so callers
        /// can tell whether to update the model.
        /// </summary>
        public static ValriTor ParseAssembly(string filename, string typeName, out Type mainType)
        {
            mainType = null;
            try
            {
                // The resolver directory is the parent of the assembly's folder, not the folder
                // itself.
                AppDomain.CurrentDomain.SetData("NI_ASSEMBLY_LOAD_DIRECTORY",
                    LongPath.GetDirectoryName(LongPath.GetDirectoryName(filename)));
                ResolveEventHandler resolver = CustomReflectionOnlyResolver;
                AppDomain.CurrentDomain.AssemblyResolve -= resolver;
                AppDomain.CurrentDomain.AssemblyResolve += resolver;
                //
                // We are loading the assembly from the filepath because we want to
                // also allow the user to select user created dll's (which are not in
                // the GAC)
                //
                Assembly assembly = Assembly.LoadFrom(filename);

                // GetType returns null when the name is not found; the model update is then
                // skipped by the caller's null check.
                mainType = assembly.GetType(typeName);
                return DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(mainType);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                /* We eat the exception for loading assemblies for now. System.Reflection.Assembly.Load() does
                   potentially throw a lot of exceptions.  Some of the exceptions are BadImageFormat, FileLoad, FileNotFound, TypeLoad, ...
                   http://msdn.microsoft.com/en-us/library/system.reflection.assembly.loadfrom.aspx#exceptions.
                   Since we do not have users wanting to see the stack trace, we eat it.  One possible solution is
                   to use the ErrorInfo to popup the exception to the user in case of failure.          */
            }
            return PFTypes.Unknown;
        }

        /// <summary>
        /// The "Dot Net Invoke (Method Call)" shell command instance for choosing the method call name.
        /// </summary>
        public static readonly ICommandEx DotNetInvokeCommand = new ShellSelectionRelayCommand(DotNetInvokeSelectionChanged, UpdateDotNetInvokeOptions)
        {
            UniqueId = "NI.LabVIEW.VI:DotNetMethodCall.DotNetInvoke",
            LabelTitle = LocalizedStrings.DotNetInvokeViewModel_DotNetInvokeCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_32x32.png"),
            UIType = "comboBox"
        };

        /// <summary>
        /// The shell command instance for entering the assembly and class name.
        /// </summary>
        public static readonly ICommandEx DotNetAssemblyClassName = new ShellSelectionRelayCommand(HandleDotNetAssemblyClassNameChanged, HandleDotNetAssemblyClassNameCommand)
        {
            UniqueId = "NI.LabVIEW.VI:DotNetMethodCall.DotNetAssemblyClassName",
            LabelTitle = LocalizedStrings.DotNetInvokeViewModel_DotNetAssemblyCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_32x32.png"),
            UIType = "textBox"
        };
    }
}
