using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.LabVIEW.StringUtilities;
using MethodAttributes = System.Reflection.MethodAttributes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
	{
	/// <summary>
	/// A VirtualInstrument is a single LabVIEW VI (in the LabVIEW VI Editor) or a single method in a LabVIEW Class.
	/// It contains all the diagrams in the VI. It also contains the data-context for the VI.
	/// </summary>
	public class VirtualInstrument : Element
		{
		private uint _dataContextCount;

		/// <summary>
		/// Visibility
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be used in the future")]
		internal Visibility Visibility { get; private set; }

		/// <summary>
		/// The Name of the VI without the extension.
		/// The name of the Class and the method is VINAme.Method
		/// </summary>
		public string VIName { get; private set; }

		#region private variables
		/// <summary>
		/// A reference to the HashSet of DataContext fields in the parent Class that have the same Name Casing as this VI.
		/// <remarks>This is used for finding the next unique name for a DataContextField because of reentrancy.</remarks>
		/// </summary>
		internal HashSet<string> DataContextFieldsLookup;

		private FrontPanel FrontPanel { get; set; }

		/// <summary>
		/// The main Glob for the VI.
		/// With all the current features this value is set during ILCompile and shouldn't be null once ILCompile is finished.
		/// </summary>
		public Glob MainGlob
			{
			get
				{
				// Throws if no glob has been added yet; the first glob added is the main one,
				// which is why AddGlob passes true only when the list is empty.
				return GlobList.First();
				}
			}

		/// <summary>
		/// The MethodBuilder for the main glob.
		/// </summary>
		public MethodBuilderInfo MainMethod
			{
			get { return MainGlob.MethodBuilder; }
			}

		/// <summary>
		/// The DataContext for the VI
		/// </summary>
		internal DataContext DataContext { get; private set; }

		private MethodBuilder CallerMethodBuilder { get; set; }

		private List<Glob> GlobList { get; set; }
		#endregion

		#region public variables
		/// <summary>
		/// The Class that this VI resides in, if this VI is a method in a Class.
		/// </summary>
		public Class Class
			{
			get
				{
				// Only valid for a VI whose parent is a Class; CompileTypes relies on this to
				// build the DataContext type name.
				LogicException.Assert(Parent is Class);
				return Parent as Class;
				}
			}

		/// <summary>
		/// All the DataItems in the VI
		/// </summary>
		public IEnumerable<DataItem> DataItems
			{
			get
				{
				return from child in Children
							 where child is DataItem
							 select child as DataItem;
				}
			}

		/// <summary>
		/// All the DataContextFields in the VI
		/// </summary>
		public IEnumerable<DataContextField> DataContextFields
			{
			get
				{
				return from child in Children
							 where child is DataContextField
							 select child as DataContextField;
				}
			}

		/// <summary>
		/// This is true if the VI supports reentrancy.
		/// </summary>
		internal bool IsReEntrant
			{
			get
				{
				var reentrantAttribute = Attributes.Find(attribute => attribute is ReentrantAttribute);

				return (reentrantAttribute != null);
				}
			}
		#endregion

		/// <summary>
		/// Constructor for a VirtualInstrument.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="viName"></param>
		/// <param name="methodName"></param>
		/// <param name="visibility"></param>
		/// <param name="attributes"></param>
		/// <param name="panelXaml"></param>
		public VirtualInstrument(Element parent, string viName, string methodName, Visibility visibility, IEnumerable<Attribute> attributes, string panelXaml)
			: base(parent, methodName, attributes)
			{
			VIName = viName;
			Visibility = visibility;
			FrontPanel = new FrontPanel(this, "Panel", panelXaml);
			GlobList = new List<Glob>();
			}

		/// <summary>
		/// Add a new glob to the VI.
		/// </summary>
		/// <returns></returns>
		public Glob AddGlob()
			{
			// The first glob added becomes the main glob, whose method is the VI's entry point and
			// the target of the caller method.
			var glob = new Glob(this, GlobList.Count == 0);
			GlobList.Add(glob);

			return glob;
			}

		private void CompileCallerMethod()
			{
			var generator = CompilerHelper.CreateILGeneratorWrapper(CallerMethodBuilder.GetILGenerator(), Parent);

			var prepareForTopLevelRunInfo = typeof(ExecutionContextManager).GetMethod("PrepareForTopLevelRun", new[] { typeof(RunContext) });

			// local variable for the DataContext
			var dataContextLocal = generator.DeclareLocal(DataContext.TypeBuilder);

			// Using the DataContextAttribute from the main method, create a DataContext and load it onto the stack.
			generator.Emit(OpCodes.Ldarg_0); // Pass in the RunContext as the argument.
			// PrepareForTopLevelRun returns the data context for this run; the type check leaves
			// null in the local if the object is not this VI's DataContext type.
			generator.EmitCall(prepareForTopLevelRunInfo);
			generator.Emit(OpCodes.Isinst, DataContext.TypeBuilder);
			generator.StoreLocal(dataContextLocal);
			// Later loads of the data context in this method read from this local instead of from
			// an argument.
			generator.SetDataContextLoader(new LocalDataContextLoader(dataContextLocal));

			// begin abort exception block
			generator.BeginExceptionBlock();

			// Prepare the local variables. Don't actually call the method yet.
			var parameterLocals = new Dictionary<Parameter, LocalBuilder>();
			// Every parameter of the main method gets a local, so that by-reference parameters
			// have an address to pass. Parameters bound to a data item start at the type default;
			// other parameters use their DefaultAttribute value when one is present.
			foreach (Parameter parameter in MainGlob.Parameters)
				{
				var parameterLocal = generator.DeclareLocal(parameter.ParameterType.CompiledType);
				parameterLocals.Add(parameter, parameterLocal);

				if (parameter.DataItem != null)
					{
					generator.EmitLoadDefaultValue(parameter.ParameterType);
					generator.StoreLocal(parameterLocal);
					}
				else
					{
					var defaultAttribute = parameter.Attributes.Where(attribute => attribute is DefaultAttribute).Select(attribute => attribute as DefaultAttribute).FirstOrDefault();
					if (defaultAttribute != null)
						{
						generator.LoadConstantOnTheStack(defaultAttribute.Value, parameter.ParameterType);
						}
					else
						{
						generator.EmitLoadDefaultValue(parameter.ParameterType);
						}
					generator.StoreLocal(parameterLocal);
					}
				}

			// Load the parameters onto the stack.
			foreach (Parameter parameter in MainGlob.Parameters)
				{
				// Arguments are pushed in the same order as MainGlob.Parameters, which must match
				// the main method's signature.
				generator.LoadLocal(parameterLocals[parameter], parameter.IsPassByReference);
				}

			// Call the actual ILGeneratorWrapper method.
			generator.EmitCall((MethodInfo)MainGlob.MethodBuilder.CompiledMethod);

			// begin catch block
			generator.BeginCatchBlock(typeof(AbortVIException));
			// An AbortVIException ends a top-level run quietly; the caught exception object is
			// dropped so that the stack is empty before leaving the protected region.
			generator.Emit(OpCodes.Pop); // consume execution status passed to the catch block
			generator.EndExceptionBlock();

			generator.Emit(OpCodes.Ret);
			}

		private void DefineCallerMethod(TypeBuilderInfo callerTypeBuilder)
			{
			// The caller method has the VI's method name and takes only the RunContext, so a host
			// can start a run without supplying any inputs.
			CallerMethodBuilder = callerTypeBuilder.TypeBuilder.DefineMethod(Name,
				MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.HideBySig,
				typeof(void),
				new[] { typeof(RunContext) });
			}

		/// <summary>
		/// Compile
		/// </summary>
		/// <param name="assemblyBuilder"></param>
		/// <param name="moduleBuilder"></param>
		/// <param name="mainTypeBuilderInfo"></param>
		/// <param name="callerTypeBuilderInfo"></param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "assemblyBuilder", Justification = "TODO")]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "mainTypeBuilderInfo", Justification = "TODO")]
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "callerTypeBuilderInfo", Justification = "TODO")]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "moduleBuilder", Justification = "TODO")]
		internal void Compile(AssemblyBuilder assemblyBuilder, ModuleBuilder moduleBuilder, TypeBuilderInfo mainTypeBuilderInfo, TypeBuilderInfo callerTypeBuilderInfo)
			{
			var ilGenerator = MainGlob.ILGenerator;

			// local variable for the DataContext
			var dataContextLocal = ilGenerator.DeclareLocal(DataContext.TypeBuilder);

			// determine if this VI should be entered
			const bool simulateReentrant = true;
			// Because simulateReentrant is a constant true, every VI gets the enter/exit wrapping
			// whether or not it carries a ReentrantAttribute.
			bool enterExit = (simulateReentrant || IsReEntrant);

			//determine if there are input parameters
			bool hasInputParameters = DataItems.FirstOrDefault(dataitem => (dataitem is ParameterDataItem) &&
			 (!((ParameterDataItem)dataitem).Parameter.IsPassByReference || !((ParameterDataItem)dataitem).Parameter.IsOutputOnly)) != null;

			// determine if there are PBR params
			bool hasPBR = DataItems.FirstOrDefault(dataitem => (dataitem is ParameterDataItem) &&
				 ((ParameterDataItem)dataitem).Parameter.IsPassByReference) != null;

			LocalBuilder doingRunLocal = null;
			LocalBuilder enteredLocal = null;
			// Both labels are always defined, but each is marked only under the same condition as
			// the branch that jumps to it, so no branch can target an unmarked label.
			Label exitLabel = ilGenerator.DefineLabel();
			Label passThroughLabel = ilGenerator.DefineLabel();

			if (enterExit)
				{
				doingRunLocal = ilGenerator.DeclareLocal(typeof(bool));
				enteredLocal = ilGenerator.DeclareLocal(typeof(bool));

				// doingRun defaults to false
				ilGenerator.LoadConstantOnTheStack(false);
				ilGenerator.StoreLocal(doingRunLocal);

				// start of the try block
				ilGenerator.BeginExceptionBlock();

				// The locals are passed in the order (entered, doingRun), while
				// GenerateCallEntry's parameters are named (doingRun, entered), so both sides have
				// to be kept in step when either one changes.
				GenerateCallEntry(ilGenerator, dataContextLocal, enteredLocal, doingRunLocal);

				// only check for this if there are inputs
				if (hasInputParameters)
					{
					// this must be there because if the call is not entered then we need to exit the VI immediately
					ilGenerator.LoadLocal(enteredLocal, false);
					// When EnterCall returns true, the parameter copy-in is skipped and execution
					// goes straight to the glob bodies.
					ilGenerator.Emit(OpCodes.Brtrue, exitLabel);
					}
				}
			else
				{
				// Without enter/exit the data context is fetched and stored directly, and no
				// try/finally is emitted.
				DataContext.GetDataContext(ilGenerator);
				DataContext.StoreToLocal(ilGenerator, dataContextLocal);
				}

			// Copy in any parameters passed in.
			DataContext.CopyInParameters(ilGenerator);

			// Exit the VI if the call was not entered
			if (enterExit && hasInputParameters)
				{
				// this is where the exit will go
				ilGenerator.MarkLabel(exitLabel);
				}

			// Generate the body of the Main Method.
			// Generate each glob sequentially.
			foreach (var glob in GlobList)
				{
				// Globs are emitted in the order they were added, with the main glob first, into
				// the single main method body.
				glob.Compile();
				}

			// If the call was entered and there are PBR params, skip the copy out.
			if (enterExit && hasPBR)
				{
				// This must be there because if the call is entered (and we are calling with PBR params) 
				// we need to be at the end of Main. Otherwise, we have to skip to the finally block
				ilGenerator.LoadLocal(enteredLocal, false);
				// For an entered call that has pass-by-reference parameters, copy-out is skipped
				// by jumping to the end of the try block.
				ilGenerator.Emit(OpCodes.Brtrue, passThroughLabel);
				}

			// Copy out
			DataContext.CopyOutParameters(ilGenerator);

			if (enterExit)
				{
				// this is where the end of the method is
				// The method needs to end up here if it successfully entered the call
				// (in this case, it is either a PBR call or the VI takes no parameters
				if (hasPBR)
					{
					ilGenerator.MarkLabel(passThroughLabel);
					}

				// The finally block runs ExitCall only when doingRun was set to true by
				// SetupDataContext, so a run that never started is not exited.
				ilGenerator.BeginFinallyBlock();

				var skipExitLabel = ilGenerator.DefineLabel();

				// if the VI called enter and it returned true
				ilGenerator.LoadLocal(doingRunLocal, false);

				// skip the call to exit if doingRun was false
				ilGenerator.Emit(OpCodes.Brfalse, skipExitLabel);

				// the actual code
				GenerateCallExit(ilGenerator);

				// this is where the VI goes if the call exited with out entering
				ilGenerator.MarkLabel(skipExitLabel);

				ilGenerator.EndExceptionBlock();
				}

			ilGenerator.Emit(OpCodes.Ret);

			// The caller method is emitted last because it calls MainGlob's compiled method and
			// uses the DataContext type built in CompileTypes.
			CompileCallerMethod();
			}

		internal uint GetNextDataContextFieldCount()
			{
			// Post-increment returns 0, 1, 2 and so on, giving a distinct number for each field
			// name in this VI; the counter is not thread-safe.
			return _dataContextCount++;
			}
		
		/// <summary>
		/// Compile Types
		/// </summary>
		/// <param name="assemblyBuilder"></param>
		/// <param name="moduleBuilder"></param>
		/// <param name="mainTypeBuilderInfo"></param>
		/// <param name="callerTypeBuilderInfo"></param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "assemblyBuilder", Justification = "TODO")]
		internal void CompileTypes(AssemblyBuilder assemblyBuilder, ModuleBuilder moduleBuilder, TypeBuilderInfo mainTypeBuilderInfo, TypeBuilderInfo callerTypeBuilderInfo)
			{
			// Declare the DataContext type
			DataContext = new DataContext(this);
			// For a namespace N and a method M this gives the type name "N.Internal.M".
			DataContext.DeclareType(moduleBuilder, Class.Namespace.Name + ".Internal." + Name);

			// From parent to child, create each of the glob's types.
			foreach (var glob in GlobList)
				{
				// Glob types must be declared after the DataContext type is declared and before it
				// is created, so that wire fields can be added to it.
				glob.CompileTypes(mainTypeBuilderInfo);
				}

			// Create the DataContext type
			DataContext.CreateType(mainTypeBuilderInfo);

			// Create the caller method
			DefineCallerMethod(callerTypeBuilderInfo);

			// Setup attributes
			SetupPanelXamlAttribute(moduleBuilder);
			// The attribute setups run after DefineCallerMethod and CreateType, because they read
			// CallerMethodBuilder and DataContext.TypeBuilder.
			SetupVIAttribute();
			SetupDataContextAttribute();
			SetupViCallerAttribute(callerTypeBuilderInfo);
			SetupViInfoAttributes(mainTypeBuilderInfo);
			}

		private void GenerateCallEntry(ILGeneratorWrapper ilGenerator, LocalBuilder dataContextLocal, LocalBuilder doingRunLocal, LocalBuilder enteredLocal)
			{
			DataContext.SetupDataContext(ilGenerator, dataContextLocal, doingRunLocal);

			// EnterCall's bool result is stored in the second local argument; that local is then
			// tested at the start and near the end of the main method.
			var enterCallInfo = typeof(ExecutionContextManager).GetMethod("EnterCall", new[] { typeof(IDataContext) });
			ilGenerator.LoadDataContextOntoStack();
			ilGenerator.EmitCall(enterCallInfo);
			ilGenerator.StoreLocal(enteredLocal);
			}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private void GenerateCallExit(ILGeneratorWrapper ilGenerator)
			{
			var exitCallInfo = typeof(ExecutionContextManager).GetMethod("ExitCall", new[] { typeof(IDataContext) });
			ilGenerator.LoadDataContextOntoStack();
			ilGenerator.EmitCall(exitCallInfo);
			}

		internal void SetupViCallerAttribute(TypeBuilderInfo callerTypeBuilderInfo)
			{
			// Get the constructor to the attribute
			ConstructorInfo attributeConstructor = typeof(VICallerAttribute).GetConstructor(new[] { typeof(string), typeof(string) });

			// Create a VICallerAttribute and place it on to the callerMethod. This is used by the PlainVIHost.
			var callerAttributeBuilder = new CustomAttributeBuilder(attributeConstructor, new object[] { callerTypeBuilderInfo.TypeBuilder.FullName, Name });
			// Records the caller type's full name and the method name on the main method, so the
			// caller can be located from the entry point.
			MainGlob.MethodBuilder.SetCustomAttribute(callerAttributeBuilder);
			}

		internal void SetupViInfoAttributes(TypeBuilderInfo mainTypeBuilderInfo)
			{
			// Get the constructor to the attribute
			ConstructorInfo attributeConstructor = typeof(VIInfoAttribute).GetConstructor(new[] { typeof(string), typeof(string) });

			// Create the VIInfoAttribute and place it on to the DataContext type and the caller method. This is used by the PlainVIHost.
			var attributeBuilder = new CustomAttributeBuilder(attributeConstructor, new object[] { mainTypeBuilderInfo.TypeBuilder.FullName, VIName });
			// The same attribute instance is applied to both targets; it holds the main type's
			// name and the VI name.
			DataContext.TypeBuilder.SetCustomAttribute(attributeBuilder);
			CallerMethodBuilder.SetCustomAttribute(attributeBuilder);
			}

		internal void SetupDataContextAttribute()
			{
			// Get the constructor to the attribute
			ConstructorInfo attributeConstructor = typeof(DataContextAttribute).GetConstructor(new[] { typeof(string) });

			// Create the DataContextAttribute and place it on to the main method.
			var dataContextAttributeBuilder = new CustomAttributeBuilder(attributeConstructor, new object[] { DataContext.TypeBuilder.FullName });
			MainGlob.MethodBuilder.SetCustomAttribute(dataContextAttributeBuilder);
			}

		internal void SetupVIAttribute()
			{
			ConstructorInfo constructorInfo = typeof(VirtualInstrumentAttribute).GetConstructor(new[] { typeof(string) });

			var virtualInstrumentAttributeBuilder = new CustomAttributeBuilder(constructorInfo, new object[] { VIName });
			MainGlob.MethodBuilder.SetCustomAttribute(virtualInstrumentAttributeBuilder);
			}

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "The stream can't be disposed here. It is registered to be disposed by the NameSpace later.")]
		internal void SetupPanelXamlAttribute(ModuleBuilder moduleBuilder)
			{
			bool panelStreamPersistent;

			// A panel attribute is emitted only when there is non-empty XAML; otherwise the main
			// method carries no PanelXamlAttribute.
			if (FrontPanel != null && !String.IsNullOrEmpty(FrontPanel.Xaml))
				{
				// The persistence flag tells the attribute whether the module is going to be
				// saved, meaning it is not transient.
				panelStreamPersistent = !moduleBuilder.IsTransient();
				var xamlString = FrontPanel.Xaml;


				var panelXamlAttributeConstructorInfo = typeof(PanelXamlAttribute).GetConstructor(new[] { typeof(string), typeof(bool) });
				var panelXamlAttributeBuilder = new CustomAttributeBuilder(panelXamlAttributeConstructorInfo, new object[] { xamlString, panelStreamPersistent });
				MainGlob.MethodBuilder.SetCustomAttribute(panelXamlAttributeBuilder);
				}
			}
		}
	}
