/*
 * Backs a diagram node that calls a .NET method, offering a text box for the assembly and class
 * and a combo box for the method in the configuration pane. Text entered in the text box is split
 * on commas and read either as a file path plus type name or as a five-part assembly name. The
 * assembly is then loaded, and the resulting type is stored on each selected model in one
 * transaction. Each selected view model's method cache is then reset. The combo box's update
 * handler refills and sorts that cache from the type's public constructors and methods, and
 * picking an entry writes a new call target to the model. Both loaders store a directory in
 * AppDomain data and attach a resolver that loads dependencies from there or by reflection-only
 * load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.NativeTarget.VI.Resources;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.VI.Design;
using System.Reflection;

namespace NationalInstruments.NativeTarget.VI.Design
{
    // Represents a viewmodel for a .NET Invocation.
    class DotNetInvokeViewModel : NodeViewModel
    {
        /// <summary>
        /// Combo box command: picking an entry calls DotNetInvokeSelectionChanged, and the choices
        /// and current value are refreshed by UpdateDotNetInvokeOptions.
        /// </summary>
        public static readonly ICommandEx DotNetInvokeCommand;
        /// <summary>
        /// Once true, UpdateDotNetInvokeOptions skips filling and sorting the cache;
        /// HandleDotNetAssemblyClassNameChanged sets it back to false when the class text is
        /// parsed.
        /// </summary>
        public bool MethodChoicesPopulated { get; set; }
        /// <summary>
        /// Handed by reference to the combo box as its Choices list; it is replaced with a new list
        /// rather than cleared, so the reference check in UpdateDotNetInvokeOptions sees the
        /// change.
        /// </summary>
        public List<ChoiceCommandParameterChoice> MethodChoiceCache { get; set; }

        /// <summary>
        /// Text box command that reads and writes the node's assembly and class text.
        /// </summary>
        public static readonly ICommandEx DotNetAssemblyClassName;

        /// <summary>
        /// Constructs a new <see cref="DotNetInvokeViewModel"/> around the specified <see cref="Node"/> model.
        /// </summary>
        /// <param name="modelElement">A <see cref="Node"/> model to wrap in the viewmodel.</param>
        public DotNetInvokeViewModel(Node modelElement)
            : base(modelElement)
        {
            this.MethodChoicesPopulated = false;
            this.MethodChoiceCache = new List<ChoiceCommandParameterChoice>();
        }

        /// <summary>
        /// Gets the URI that specifies which version of the node's foreground image to retrieve.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/DotNetInvoke"); }
        }

        /// <summary>
        /// Gets a strongly typed reference to the backing .NET method call model.
        /// </summary>
        public DotNetMethodCall DotNetInvokeElement
        {
            // Null if the element is not a DotNetMethodCall; NativeVIViewModelProvider creates
            // this view model only for DotNetMethodCall models.
            get { return this.Element as DotNetMethodCall; }
        }

        /// <summary>
        /// Shadow of the last value assigned through the setter; the getter reads the model instead.
        /// </summary>
        ValriTor _dotNetMethod;

        /// <summary>
        /// Gets the .NET method to call.
        /// </summary>
        public ValriTor DotNetMethod
        {
            get
            {
                return this.DotNetInvokeElement.DotNetMethodType;
            }
            private set
            {
                // Compared against the model, so a method chosen again after an undo is set again.
                if (this.DotNetInvokeElement.DotNetMethodType != value)
                {
                    // The new call target is written inside one committed transaction, so the
                    // method change is a single undoable edit.
                    using (IActiveTransaction transaction = this.TransactionManager.BeginTransaction("Method selection changed"))
                    {
                        _dotNetMethod = value;
                        // A fresh call target wrapping the chosen method replaces the model's
                        // CallTarget; the old one is not edited in place.
                        DotNetMethodCallTarget methodCallTarget = new DotNetMethodCallTarget(_dotNetMethod);
                        this.DotNetInvokeElement.CallTarget = methodCallTarget;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Creates command content for this view model.
        /// </summary>
        /// <param name="context">Context used to add command registry elements.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Both commands go into the Behavior group of the configuration pane.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                context.Add(DotNetInvokeCommand);
                context.Add(DotNetAssemblyClassName);
            }
        }

        static DotNetInvokeViewModel()
        {
            DotNetInvokeCommand = new ShellSelectionRelayCommand(DotNetInvokeSelectionChanged, UpdateDotNetInvokeOptions)
            {
                UniqueId = $"NI.LabVIEW.VI:{nameof(DotNetMethodCall)}.DotNetInvoke",
                LabelTitle = LocalizedStrings.DotNetInvokeViewModel_DotNetInvokeCommandName,
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_16x16.png"),
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_32x32.png"),
                // registered formatter for combobox
                UIType = "comboBox"
            };

            DotNetAssemblyClassName = new ShellSelectionRelayCommand(HandleDotNetAssemblyClassNameChanged, HandleDotNetAssemblyClassNameCommand)
            {
                UniqueId = $"NI.LabVIEW.VI:{nameof(DotNetMethodCall)}.DotNetAssemblyClassName",
                LabelTitle = LocalizedStrings.DotNetInvokeViewModel_DotNetAssemblyCommandName,
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_16x16.png"),
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Placeholder_32x32.png"),
                UIType = "textBox"
            };
        }

        /// <summary> 
        /// Handle the change in the method selected 
        /// </summary> 
        private static void DotNetInvokeSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected item is used; if it is not this view model, the choice is
            // ignored.
            var selectedVm = selection.First() as DotNetInvokeViewModel;
            if (selectedVm != null)
            {
                var dotNetClassType = selectedVm.DotNetInvokeElement.DotNetClassType;
                // A choice is applied only when the node's class type is a class.
                if (dotNetClassType.IsClass())
                {
                    // The chosen object is the MethodBase stored when the cache was built, either
                    // a ConstructorInfo or a MethodInfo.
                    var choice = (MethodBase)ChoiceCommandParameter.GetChosen(parameter);
                    // Goes through the private setter, which opens a transaction only when the
                    // converted value differs from the model's current method.
                    selectedVm.DotNetMethod = choice.ConvertDotNetMethodInfoToValriTorDeprecated(dotNetClassType);
                }
            }
        }

        private static bool UpdateDotNetInvokeOptions(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedDotNetInvokeViewModel = (DotNetInvokeViewModel)selection.First();
            var choiceCommandParameter = (ChoiceCommandParameter)parameter;
            var dotNetInvokeElement = selectedDotNetInvokeViewModel.DotNetInvokeElement;
            var dotNetClassType = dotNetInvokeElement.DotNetClassType;
            // Returns false, leaving the parameter untouched, when there is no choice parameter or
            // the class type is not a class; otherwise it returns true.
            if ((choiceCommandParameter != null) && dotNetClassType.IsClass())
            {
                // Filling and sorting run only once per class, and not at all while the model's
                // method type is void.
                if (!selectedDotNetInvokeViewModel.MethodChoicesPopulated &&
                    !dotNetInvokeElement.DotNetMethodType.IsVoid())
                {
                    // An empty cache is filled here; a cache that already holds entries is only
                    // re-sorted below.
                    if (!selectedDotNetInvokeViewModel.MethodChoiceCache.Any())
                    {
                        Type type = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(dotNetClassType);

                        // Public instance constructors are added first and labeled with the
                        // declaring type's name.
                        foreach (var constructor in type.GetConstructors(BindingFlags.Public | BindingFlags.Instance))
                        {
                            // Format as neat name
                            var constructorName = CreateMethodName(constructor);
                            selectedDotNetInvokeViewModel.MethodChoiceCache.Add(new ChoiceCommandParameterChoice(constructor, label: constructorName));
                        }

                        // IsSpecialName filters out property and event accessors and operator
                        // methods; static and inherited public methods remain.
                        foreach (var method in type.GetMethods().Where(m => !m.IsSpecialName))
                        {
                            // Format as neat name
                            var methodName = CreateMethodName(method);
                            selectedDotNetInvokeViewModel.MethodChoiceCache.Add(new ChoiceCommandParameterChoice(method, label: methodName));
                        }
                    }

                    // The flag is set before sorting, so later updates reuse the sorted list
                    // unchanged.
                    selectedDotNetInvokeViewModel.MethodChoicesPopulated = true;

                    // Must sort the items in order to satisfy the ValueConverter since the
                    // sorted selectedIndex is derived from the first selected item in the
                    // selection
                    selectedDotNetInvokeViewModel.MethodChoiceCache.Sort(
                        (first, second) =>
                        String.Compare(first.Label, second.Label, StringComparison.CurrentCulture));
                }

                // The parameter is given the current cache whenever it holds another list, so a
                // rebuilt cache replaces the previous choices.
                if (choiceCommandParameter.Choices != selectedDotNetInvokeViewModel.MethodChoiceCache)
                {
                    choiceCommandParameter.Choices = selectedDotNetInvokeViewModel.MethodChoiceCache;
                }
                // The current selection is given by the model's method name, not by a choice
                // object.
                choiceCommandParameter.Chosen = selectedDotNetInvokeViewModel.DotNetMethod.GetName();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a label from the member name and its parameter names, without parameter types.
        /// For example, Add(int a, int b) gives "Add(a, b)", and a parameterless constructor of
        /// class Foo gives "Foo()". Overloads that differ only in parameter types get identical
        /// labels.
        /// </summary>
        private static string CreateMethodName(MethodBase methodInfo)
        {
            string methodParameterAndName = string.Empty;
            var parameters = methodInfo.GetParameters();
            var length = parameters.Count();

            foreach (var parameter in parameters)
            {
                // Counts down the parameters still to be added so the last one gets no trailing
                // separator: with two parameters a and b, the first pass leaves 1 and appends "a,
                // ", and the second reaches 0 and appends "b".
                if (--length == 0)
                {
                    methodParameterAndName += parameter.Name;
                }
                else
                {
                    methodParameterAndName = methodParameterAndName + parameter.Name + ", ";
                }
            }

            string methodName;

            if (methodInfo.IsConstructor)
            {
                methodName = methodInfo.DeclaringType.Name + "(" + methodParameterAndName + ")";
            }
            else
            {
                methodName = methodInfo.Name + "(" + methodParameterAndName + ")";
            }

            return methodName;
        }

        /// <summary> 
        /// Handle the change in .Net Assembly class Name 
        /// </summary> 
        private static void HandleDotNetAssemblyClassNameChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The text parameter is read once per selected call, so every call receives the same
            // text.
            var parameterCommand = parameter as TextCommandParameter;
            var calls = selection.GetSelectedModels<DotNetMethodCall>();
            if (calls.Any())
            {
                // One transaction, taken from the first call's manager, covers the edits to every
                // selected call and is committed even when no model changed.
                using (IActiveTransaction transaction = calls.First().TransactionManager.BeginTransaction("Set AssemblyClass Name"))
                {
                    foreach (var call in calls)
                    {
                        var strValue = parameterCommand.Text;
                        if (!string.IsNullOrEmpty(strValue))
                        {
                            // The text is split on every comma and each part is trimmed; the
                            // number of parts picks the format.
                            var input = strValue.Split(',').Select(s => s.Trim());
                            bool changed = false;
                            // We'll accept either: Assembly filename + class name, or the Reflection Full name of an Assembly+Class.
                            if (input.Count() == 2)
                            {
                                // Marks the text as parsed even when the file is missing or the
                                // type is not found, so the method caches are still reset below.
                                changed = true;
                                // The form is "path, type name", for example "lib\Foo.dll,
                                // Ns.Bar": the first part must be an existing file.
                                if (LongPathFile.Exists(input.First()))
                                {
                                    Type classType;
                                    ValriTor valriTor = ParseAssembly(input.First(), input.Last(), out classType);
                                    if (classType != null)
                                    {
                                        // Stores the type's full name rather than the entered
                                        // text, and stores nothing when the type lookup returned
                                        // null.
                                        call.AssemblyClassName = classType.FullName;
                                        call.DotNetClassType = valriTor;
                                    }
                                }
                            }
                            else
                            {
                                // Five parts whose second to fourth contain '=' are read as an
                                // assembly name with version, culture and token, followed by a
                                // type name in the last part.
                                if (input.Count() == 5 && input.Skip(1).Take(3).All(s => s.Contains("=")))
                                {
                                    changed = true;
                                    var value = input.First();
                                    string version = input.ElementAt(1).Split('=').ElementAt(1).Trim();
                                    string culture = input.ElementAt(2).Split('=').ElementAt(1).Trim();
                                    string publicKeyToken = input.ElementAt(3).Split('=').ElementAt(1).Trim();
                                    string assemblyName = input.ElementAt(4).Trim();
                                    value = strValue.Replace(assemblyName, string.Empty);
                                    value = value.Trim().TrimEnd(',').Trim();
                                    ValriTor valriTor = ParseAssembly(assemblyName, value, version, culture, publicKeyToken);
                                    // Unknown means the load or conversion threw a caught
                                    // exception, and the model is then left unchanged.
                                    if (valriTor != PFTypes.Unknown)
                                    {
                                        // Unlike the path form, this form keeps the entered text
                                        // as the stored name.
                                        call.AssemblyClassName = strValue;
                                        call.DotNetClassType = valriTor;
                                    }
                                }
                            }
                            if (changed)
                            {
                                // Only view models in the selection are reset; each gets a new
                                // empty list so its next update rebuilds the choices from the new
                                // class.
                                foreach (var viewModel in selection.OfType<DotNetInvokeViewModel>())
                                {
                                    // Empty out the method menu so it gets repopulated based on the new
                                    // class that was chosen.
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
        /// Handle the addition of selected .Net Assembly class Name to command parameter 
        /// </summary> 
        private static bool HandleDotNetAssemblyClassNameCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null)
            {
                var command = parameter as TextCommandParameter;
                if (command != null)
                {
                    // Fills the text box from the selected calls' AssemblyClassName; the handler
                    // returns true whether or not a text parameter was given.
                    var args = selection.GetSelectedValueClass<DotNetMethodCall, string>(m => m.AssemblyClassName);
                    command.Text = args;
                }
            }
            return true;
        }

        public static Assembly CustomReflectionOnlyResolver(object sender, ResolveEventArgs e)
        {
            // When we query for an assemblies, we need to Scope them somehow in AppDomain data
            AssemblyName requestedAssembly = new AssemblyName(e.Name);
            string customPath = LongPath.Combine((string) AppDomain.CurrentDomain.GetData("NI_ASSEMBLY_LOAD_DIRECTORY"), requestedAssembly.Name + ".dll");

            if (LongPathFile.Exists(customPath))
            {
                // A file found there is loaded with a full LoadFrom, not a reflection-only load.
                return Assembly.LoadFrom(customPath);
            }
            else
            {
                return TryLoadAssemblyFromGac(requestedAssembly);
            }
        }

        private static Assembly TryLoadAssemblyFromGac(AssemblyName name)
        {
            try
            {
                // A reflection-only load by full display name; a FileNotFoundException gives null,
                // which tells the runtime this handler did not resolve the assembly.
                return Assembly.ReflectionOnlyLoad(name.FullName);
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the assembly by display name and converts the named type to a ValriTor, returning
        /// PFTypes.Unknown if a caught exception occurs. The version, culture and token arguments
        /// are not read here.
        /// </summary>
        public static ValriTor ParseAssembly(string typeName, string assemblyName, string version, string culture, string publicKeyToken)
        {
            ValriTor type = PFTypes.Unknown;
            try
            {
                // This directory is what CustomReflectionOnlyResolver searches when a dependency
                // cannot be found by normal probing.
                AppDomain.CurrentDomain.SetData("NI_ASSEMBLY_LOAD_DIRECTORY", LongPath.GetDirectoryName(assemblyName));
                ResolveEventHandler myResolver = new ResolveEventHandler(CustomReflectionOnlyResolver);
                // Any earlier registration is removed first so only one handler stays attached.
                AppDomain.CurrentDomain.AssemblyResolve -= myResolver;
                AppDomain.CurrentDomain.AssemblyResolve += myResolver;

                // The resolver attached above is consulted for this load and for its dependencies
                // whenever normal lookup fails.
                var assembly = Assembly.Load(assemblyName);
                var classType = assembly.GetType(typeName);
                type = DotNetValriTorHelper.CreateValriTorForDotNetType(classType);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
            return type;
        }

        /// <summary>
        /// Loads an assembly from a file path and returns both the Type and its ValriTor. On a
        /// caught failure, mainType stays null and the result stays PFTypes.Unknown, which the path
        /// branch checks through the null type.
        /// </summary>
        public static ValriTor ParseAssembly(string filename, string typeName, out Type mainType)
        {
            mainType = null;
            ValriTor type = PFTypes.Unknown;
            try
            {
                // Goes two directory levels up from the file: for "root\sub\Foo.dll" the resolver
                // searches "root".
                AppDomain.CurrentDomain.SetData("NI_ASSEMBLY_LOAD_DIRECTORY", LongPath.GetDirectoryName(LongPath.GetDirectoryName(filename)));
                ResolveEventHandler myResolver = new ResolveEventHandler(CustomReflectionOnlyResolver);
                // The handler is removed before being added again, as in the other overload, so
                // repeated parses attach it only once.
                AppDomain.CurrentDomain.AssemblyResolve -= myResolver;
                AppDomain.CurrentDomain.AssemblyResolve += myResolver;

                var assembly = Assembly.LoadFrom(filename);
                // GetType returns null when the name is not found in the assembly; callers test
                // this value.
                mainType = assembly.GetType(typeName);
                type = DotNetValriTorHelper.CreateValriTorForDotNetType(mainType);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
            return type;
        }
    }
}
