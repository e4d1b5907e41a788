/*
 * Builds a fixed table that pairs compiler switch names with static handlers, each of which writes
 * one or more related properties of a VCCLCompilerTool. A caller finds an entry through Switches
 * and invokes its Handler with the tool, the setting text, the switch name and a flag saying
 * whether the switch is being added or removed. Handlers that take a value pass the setting and
 * switch name to StringUtil.GetSwitchValue. List-valued properties are merged through
 * StringUtil.HandleDelimitedValues. Enumerated properties are picked by comparing the value or the
 * switch name with strings from StringDecoder.Decode. Several entries share one handler, which
 * tells them apart by the switch name it receives.
 */
using Microsoft.VisualStudio.VCProjectEngine;
using NationalInstruments.VSDesigner.Utilities;

/// <summary>
/// Maps a compiler command-line switch to the handler that applies it to a compiler tool.
/// </summary>
internal class CompilerSwitch
{
  /// <summary>
  /// Assigned only by the private constructor, so an entry's name never changes after the static
  /// table is built.
  /// </summary>
  private string switchArgument;
  /// <summary>
  /// Delegate run for this entry; the same handler instance type can appear in several entries that
  /// differ only by name.
  /// </summary>
  private SwitchHandler argumentHandler;

  /// <summary>
  /// Private, so the only instances are the ones created in the static switches initializer below.
  /// </summary>
  private CompilerSwitch(string switchArgument, SwitchHandler argumentHandler)
  {
    this.switchArgument = switchArgument;
    this.argumentHandler = argumentHandler;
  }

  /// <summary>
  /// Gets the switch handled by this entry.
  /// </summary>
  public string Switch
  {
    get
    {
      return switchArgument;
    }
  }

  /// <summary>
  /// Gets the handler that applies the switch.
  /// </summary>
  public SwitchHandler Handler
  {
    get
    {
      return argumentHandler;
    }
  }

  /// <summary>
  /// Gets all known compiler switches.
  /// </summary>
  public static CompilerSwitch[] Switches
  {
    // Returns the static array itself rather than a copy, so every caller sees the same entry
    // objects in table order.
    get
    {
      return switches;
    }
  }

  /// <summary>
  /// Extracts the switch's value from the setting, then passes the tool's current include-directory
  /// list to HandleDelimitedValues together with isAdding. The tool property is replaced with
  /// whatever that call returns.
  /// </summary>
  private static void SetAdditionalIncludeDirectories(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.AdditionalIncludeDirectories = StringUtil.HandleDelimitedValues(tool.AdditionalIncludeDirectories, value, isAdding);
  }

  /// <summary>
  /// Same pattern as the include-directory handler, but applied to the using-directory list.
  /// </summary>
  private static void SetAdditionalUsingDirectories(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.AdditionalUsingDirectories = StringUtil.HandleDelimitedValues(tool.AdditionalUsingDirectories, value, isAdding);
  }

  /// <summary>
  /// Unlike the other list handlers, this one is public and ignores switchName. It hands the whole
  /// setting, not an extracted value, to HandleDelimitedValues and uses a space as the delimiter
  /// instead of that helper's default.
  /// </summary>
  public static void SetAdditionalOptions(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.AdditionalOptions = StringUtil.HandleDelimitedValues(tool.AdditionalOptions, setting, isAdding, ' ');
  }

  /// <summary>
  /// When adding, stores the extracted value as the listing location. When removing, clears the
  /// location to an empty string without reading the setting.
  /// </summary>
  private static void SetAssemblerListingLocation(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.AssemblerListingLocation = isAdding ? StringUtil.GetSwitchValue(setting, switchName) : string.Empty;
  }

  /// <summary>
  /// Removing always resets the output to asmListingNone. When adding, three specific values select
  /// the machine, source or combined listing. Any other value, including an empty one, falls
  /// through to asmListingAssemblyOnly, so the property is always assigned.
  /// </summary>
  private static void SetAssemblerOutput(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.AssemblerOutput = asmListingOption.asmListingNone;
      return;
    }
    // Read only after the removal check, so a removal never depends on the setting text.
    string value = StringUtil.GetSwitchValue(setting, switchName);
    if (value == StringDecoder.Decode("9"))
    {
      tool.AssemblerOutput = asmListingOption.asmListingAsmMachine;
    }
    else if (value == StringDecoder.Decode(")"))
    {
      tool.AssemblerOutput = asmListingOption.asmListingAsmSrc;
    }
    else if (value == StringDecoder.Decode("9)"))
    {
      tool.AssemblerOutput = asmListingOption.asmListingAsmMachineSrc;
    }
    else
    {
      tool.AssemblerOutput = asmListingOption.asmListingAssemblyOnly;
    }
  }

  /// <summary>
  /// Removal resets the checks to runtimeBasicCheckNone. When adding, two distinct values both
  /// select runtimeBasicCheckAll, and two others select the stack-frame and uninitialized-variable
  /// checks.
  /// </summary>
  private static void SetBasicRuntimeChecks(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.BasicRuntimeChecks = basicRuntimeCheckOption.runtimeBasicCheckNone;
      return;
    }
    string value = StringUtil.GetSwitchValue(setting, switchName);
    // A value matching none of the four strings leaves BasicRuntimeChecks at whatever it held
    // before the call.
    if (value == StringDecoder.Decode("k") || value == StringDecoder.Decode(")/"))
    {
      tool.BasicRuntimeChecks = basicRuntimeCheckOption.runtimeBasicCheckAll;
    }
    else if (value == StringDecoder.Decode(")"))
    {
      tool.BasicRuntimeChecks = basicRuntimeCheckOption.runtimeCheckStackFrame;
    }
    else if (value == StringDecoder.Decode("/"))
    {
      tool.BasicRuntimeChecks = basicRuntimeCheckOption.runtimeCheckUninitVariables;
    }
  }

  /// <summary>
  /// Handles both browse-information entries in the table. The value is extracted before isAdding
  /// is checked, so the setting is parsed even on removal, although only the adding branch uses it.
  /// </summary>
  private static void SetBrowseInformation(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    if (isAdding)
    {
      // The entry whose name matches this string requests browse information without local
      // symbols. Every other name reaching this handler gets full information.
      if (switchName == StringDecoder.Decode("u\u001C\u0008"))
      {
        tool.BrowseInformation = browseInfoOption.brNoLocalSymbols;
      }
      else
      {
        tool.BrowseInformation = browseInfoOption.brAllInfo;
      }
      // The file name is written only when a value was supplied. Adding the switch without one
      // keeps any previously stored file name.
      if (value != string.Empty)
      {
        tool.BrowseInformationFile = value;
      }
    }
    else
    {
      // Removal clears both the mode and the file name, so no stale file name survives once browse
      // information is turned off.
      tool.BrowseInformation = browseInfoOption.brInfoNone;
      tool.BrowseInformationFile = string.Empty;
    }
  }

  /// <summary>
  /// Like the other one-line boolean handlers below, this sets the property directly to isAdding:
  /// adding turns the option on and removing turns it off. Neither the setting nor the switch name
  /// is read.
  /// </summary>
  private static void SetBufferSecurityCheck(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.BufferSecurityCheck = isAdding;
  }

  /// <summary>
  /// Removal is ignored here, so the calling convention keeps its previous value. Only adding one
  /// of the three named switches changes it.
  /// </summary>
  private static void SetCallingConvention(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      return;
    }
    // Each of the three comparisons uses the same decoded string as one CallingConvention entry in
    // the table. A caller must pass that entry's Switch as switchName for the right branch to be
    // taken.
    if (switchName == StringDecoder.Decode("u\u001D>"))
    {
      tool.CallingConvention = callingConventionOption.callConventionCDecl;
    }
    else if (switchName == StringDecoder.Decode("u\u001D("))
    {
      tool.CallingConvention = callingConventionOption.callConventionFastCall;
    }
    else if (switchName == StringDecoder.Decode("u\u001D "))
    {
      tool.CallingConvention = callingConventionOption.callConventionStdCall;
    }
  }

  /// <summary>
  /// Removal leaves CompileAs untouched. When adding, the two matching switch names choose C or
  /// C++.
  /// </summary>
  private static void SetCompileAs(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      return;
    }
    if (switchName == StringDecoder.Decode("u\u000E\u0019"))
    {
      tool.CompileAs = CompileAsOptions.compileAsC;
    }
    else if (switchName == StringDecoder.Decode("u\u000E\n"))
    {
      tool.CompileAs = CompileAsOptions.compileAsCPlusPlus;
    }
    else
    {
      // Any other switch name reaching this handler sets compileAsDefault, so adding through this
      // handler always assigns a value.
      tool.CompileAs = CompileAsOptions.compileAsDefault;
    }
  }

  /// <summary>
  /// Both removal and one specific value give managedNotSet. Any other value supplied while adding,
  /// including an empty one, selects managedAssembly.
  /// </summary>
  private static void SetCompileAsManaged(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (isAdding)
    {
      string value = StringUtil.GetSwitchValue(setting, switchName);
      if (value == StringDecoder.Decode("`45\u001B))?786#"))
      {
        tool.CompileAsManaged = compileAsManagedOptions.managedNotSet;
        return;
      }
      // Reached for every added value except the single special one checked above.
      tool.CompileAsManaged = compileAsManagedOptions.managedAssembly;
      return;
    }
    tool.CompileAsManaged = compileAsManagedOptions.managedNotSet;
  }

  private static void SetCompileOnly(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.CompileOnly = isAdding;
  }

  /// <summary>
  /// Removal disables debug information. Adding picks one of four formats by comparing switch
  /// names, so the four table entries that share this handler each map to their own format.
  /// </summary>
  private static void SetDebugInformationFormat(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.DebugInformationFormat = debugOption.debugDisabled;
      return;
    }
    // A switch name matching none of the four leaves DebugInformationFormat unchanged even when
    // adding.
    if (switchName == StringDecoder.Decode("u\0m"))
    {
      tool.DebugInformationFormat = debugOption.debugOldStyleInfo;
    }
    else if (switchName == StringDecoder.Decode("u\0>"))
    {
      tool.DebugInformationFormat = debugOption.debugLineInfoOnly;
    }
    else if (switchName == StringDecoder.Decode("u\03"))
    {
      tool.DebugInformationFormat = debugOption.debugEnabled;
    }
    else if (switchName == StringDecoder.Decode("u\0\u0013"))
    {
      tool.DebugInformationFormat = debugOption.debugEditAndContinue;
    }
  }

  private static void SetDefaultCharIsUnsigned(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.DefaultCharIsUnsigned = isAdding;
  }

  private static void SetDetect64BitPortabilityProblems(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.Detect64BitPortabilityProblems = isAdding;
  }

  private static void SetDisableLanguageExtensions(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.DisableLanguageExtensions = isAdding;
  }

  /// <summary>
  /// Merges the extracted warning list into the tool's existing DisableSpecificWarnings through
  /// HandleDelimitedValues. Whether the value is added to or taken from the list depends on
  /// isAdding.
  /// </summary>
  private static void SetDisableSpecificWarnings(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.DisableSpecificWarnings = StringUtil.HandleDelimitedValues(tool.DisableSpecificWarnings, value, isAdding);
  }

  private static void SetEnableFiberSafeOptimizations(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.EnableFiberSafeOptimizations = isAdding;
  }

  private static void SetEnableFunctionLevelLinking(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.EnableFunctionLevelLinking = isAdding;
  }

  private static void SetEnableIntrinsicFunctions(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.EnableIntrinsicFunctions = isAdding;
  }

  /// <summary>
  /// Two table entries share this handler, and both simply set ExceptionHandling to isAdding
  /// regardless of which name was matched.
  /// </summary>
  private static void SetExceptionHandling(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.ExceptionHandling = isAdding;
  }

  private static void SetExpandAttributedSource(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.ExpandAttributedSource = isAdding;
  }

  /// <summary>
  /// Removal resets to favorNone. Adding selects size or speed by switch name, and an unmatched
  /// name leaves the property as it was.
  /// </summary>
  private static void SetFavorSizeOrSpeed(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.FavorSizeOrSpeed = favorSizeOrSpeedOption.favorNone;
      return;
    }
    if (switchName == StringDecoder.Decode("u\u0015)"))
    {
      tool.FavorSizeOrSpeed = favorSizeOrSpeedOption.favorSize;
    }
    else if (switchName == StringDecoder.Decode("u\u0015."))
    {
      tool.FavorSizeOrSpeed = favorSizeOrSpeedOption.favorSpeed;
    }
  }

  private static void SetForceConformanceInForLoopScope(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.ForceConformanceInForLoopScope = isAdding;
  }

  /// <summary>
  /// Uses the same extract-then-merge pattern for forced include files; the forced-using handler
  /// below does the same for ForcedUsingFiles.
  /// </summary>
  private static void SetForcedIncludeFiles(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.ForcedIncludeFiles = StringUtil.HandleDelimitedValues(tool.ForcedIncludeFiles, value, isAdding);
  }

  private static void SetForcedUsingFiles(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.ForcedUsingFiles = StringUtil.HandleDelimitedValues(tool.ForcedUsingFiles, value, isAdding);
  }

  /// <summary>
  /// Removal turns preprocessing off. Adding chooses between output with and without line numbers
  /// by switch name, and any other name leaves the setting unchanged.
  /// </summary>
  private static void SetGeneratePreprocessedFile(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.GeneratePreprocessedFile = preprocessOption.preprocessNo;
      return;
    }
    if (switchName == StringDecoder.Decode("u\u001F\n"))
    {
      tool.GeneratePreprocessedFile = preprocessOption.preprocessNoLineNumbers;
    }
    else if (switchName == StringDecoder.Decode("u\n"))
    {
      tool.GeneratePreprocessedFile = preprocessOption.preprocessYes;
    }
  }

  private static void SetGlobalOptimizations(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.GlobalOptimizations = isAdding;
  }

  private static void SetIgnoreStandardIncludePath(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.IgnoreStandardIncludePath = isAdding;
  }

  /// <summary>
  /// Two switch names drive the same boolean in opposite directions. Adding the first sets the
  /// property true, while adding the second sets it false.
  /// </summary>
  private static void SetImproveFloatingPointConsistency(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (switchName == StringDecoder.Decode("u\u0015*"))
    {
      tool.ImproveFloatingPointConsistency = isAdding;
    }
    else if (switchName == StringDecoder.Decode("u\u0015*w"))
    {
      // Negated, so removing this switch sets ImproveFloatingPointConsistency to true. A name
      // matching neither string leaves the property alone.
      tool.ImproveFloatingPointConsistency = !isAdding;
    }
  }

  /// <summary>
  /// Three table entries share this handler. It reads the level from the extracted value rather
  /// than comparing switch names.
  /// </summary>
  private static void SetInlineFunctionExpansion(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.InlineFunctionExpansion = inlineExpansionOption.expandDisable;
      return;
    }
    // Three values map to disable, inline-only and any-suitable. Any other value leaves
    // InlineFunctionExpansion unchanged.
    string value = StringUtil.GetSwitchValue(setting, switchName);
    if (value == StringDecoder.Decode("j"))
    {
      // Adding with this value and removing the switch both end at expandDisable.
      tool.InlineFunctionExpansion = inlineExpansionOption.expandDisable;
    }
    else if (value == StringDecoder.Decode("k"))
    {
      tool.InlineFunctionExpansion = inlineExpansionOption.expandOnlyInline;
    }
    else if (value == StringDecoder.Decode("h"))
    {
      tool.InlineFunctionExpansion = inlineExpansionOption.expandAnySuitable;
    }
  }

  private static void SetKeepComments(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.KeepComments = isAdding;
  }

  private static void SetMinimalRebuild(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.MinimalRebuild = isAdding;
  }

  /// <summary>
  /// The value is extracted before isAdding is checked. Adding stores it, even when it is empty,
  /// and removal clears the object file name.
  /// </summary>
  private static void SetObjectFile(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.ObjectFile = isAdding ? value : string.Empty;
  }

  private static void SetOmitFramePointers(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.OmitFramePointers = isAdding;
  }

  /// <summary>
  /// Removal sets optimizeDisabled, which is also what adding the first of the four named switches
  /// selects. Either path leaves optimization off.
  /// </summary>
  private static void SetOptimization(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.Optimization = optimizeOption.optimizeDisabled;
      return;
    }
    // Each comparison matches one Optimization entry in the table. An unmatched name leaves the
    // property unchanged.
    if (switchName == StringDecoder.Decode("u\u0015>"))
    {
      tool.Optimization = optimizeOption.optimizeDisabled;
    }
    else if (switchName == StringDecoder.Decode("u\u0015k"))
    {
      tool.Optimization = optimizeOption.optimizeMinSpace;
    }
    else if (switchName == StringDecoder.Decode("u\u0015h"))
    {
      tool.Optimization = optimizeOption.optimizeMaxSpeed;
    }
    else if (switchName == StringDecoder.Decode("u\u0015\""))
    {
      tool.Optimization = optimizeOption.optimizeFull;
    }
  }

  /// <summary>
  /// Removal is a no-op, so the processor target keeps its previous value. Adding one of three
  /// names selects Pentium, Pentium Pro and above, or blended.
  /// </summary>
  private static void SetOptimizeForProcessor(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      return;
    }
    if (switchName == StringDecoder.Decode("u\u001Do"))
    {
      tool.OptimizeForProcessor = ProcessorOptimizeOption.procOptimizePentium;
    }
    else if (switchName == StringDecoder.Decode("u\u001Dl"))
    {
      tool.OptimizeForProcessor = ProcessorOptimizeOption.procOptimizePentiumProAndAbove;
    }
    else if (switchName == StringDecoder.Decode("u\u001D\u0018"))
    {
      tool.OptimizeForProcessor = ProcessorOptimizeOption.procOptimizeBlended;
    }
  }

  private static void SetOptimizeForWindowsApplication(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.OptimizeForWindowsApplication = isAdding;
  }

  /// <summary>
  /// Same pattern as the object file handler: adding stores the extracted value and removal stores
  /// an empty string.
  /// </summary>
  private static void SetPrecompiledHeaderFile(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.PrecompiledHeaderFile = isAdding ? value : string.Empty;
  }

  /// <summary>
  /// Merges the extracted definitions into the existing PreprocessorDefinitions list through
  /// HandleDelimitedValues.
  /// </summary>
  private static void SetPreprocessorDefinitions(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.PreprocessorDefinitions = StringUtil.HandleDelimitedValues(tool.PreprocessorDefinitions, value, isAdding);
  }

  /// <summary>
  /// Adding stores the extracted program database name and removal empties it.
  /// </summary>
  private static void SetProgramDataBaseFileName(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.ProgramDataBaseFileName = isAdding ? value : string.Empty;
  }

  /// <summary>
  /// Removal leaves RuntimeLibrary unchanged. There is no neutral value to fall back to here,
  /// unlike handlers that reset on removal.
  /// </summary>
  private static void SetRuntimeLibrary(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      return;
    }
    // Six table entries map to six runtime library options, one comparison each. Any other name
    // leaves the property as it was.
    if (switchName == StringDecoder.Decode("u\u0017\u000E"))
    {
      tool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreaded;
    }
    else if (switchName == StringDecoder.Decode("u\u0017\u000E>"))
    {
      tool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebug;
    }
    else if (switchName == StringDecoder.Decode("u\u0017\u001E"))
    {
      tool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL;
    }
    else if (switchName == StringDecoder.Decode("u\u0017\u001E>"))
    {
      tool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebugDLL;
    }
    else if (switchName == StringDecoder.Decode("u\u0017\u0016"))
    {
      tool.RuntimeLibrary = runtimeLibraryOption.rtSingleThreaded;
    }
    else if (switchName == StringDecoder.Decode("u\u0017\u0016>"))
    {
      tool.RuntimeLibrary = runtimeLibraryOption.rtSingleThreadedDebug;
    }
  }

  /// <summary>
  /// Works like the floating-point handler. One name sets RuntimeTypeInfo to isAdding and the other
  /// to its negation, so removing the second name turns type information on.
  /// </summary>
  private static void SetRuntimeTypeInfo(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (switchName == StringDecoder.Decode("u\u001D\u0008"))
    {
      tool.RuntimeTypeInfo = isAdding;
    }
    else if (switchName == StringDecoder.Decode("u\u001D\u0008w"))
    {
      tool.RuntimeTypeInfo = !isAdding;
    }
  }

  private static void SetShowIncludes(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.ShowIncludes = isAdding;
  }

  private static void SetSmallerTypeCheck(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.SmallerTypeCheck = isAdding;
  }

  private static void SetStringPooling(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.StringPooling = isAdding;
  }

  /// <summary>
  /// Removal resets alignment to alignNotSet. When adding, five values map to 1, 2, 4, 8 and 16
  /// byte alignment.
  /// </summary>
  private static void SetStructMemberAlignment(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.StructMemberAlignment = structMemberAlignOption.alignNotSet;
      return;
    }
    // A value outside those five leaves StructMemberAlignment unchanged rather than reset.
    string value = StringUtil.GetSwitchValue(setting, switchName);
    if (value == StringDecoder.Decode("k"))
    {
      tool.StructMemberAlignment = structMemberAlignOption.alignSingleByte;
    }
    else if (value == StringDecoder.Decode("h"))
    {
      tool.StructMemberAlignment = structMemberAlignOption.alignTwoBytes;
    }
    else if (value == StringDecoder.Decode("n"))
    {
      tool.StructMemberAlignment = structMemberAlignOption.alignFourBytes;
    }
    else if (value == StringDecoder.Decode("b"))
    {
      tool.StructMemberAlignment = structMemberAlignOption.alignEightBytes;
    }
    else if (value == StringDecoder.Decode("kl"))
    {
      tool.StructMemberAlignment = structMemberAlignOption.alignSixteenBytes;
    }
  }

  private static void SetSuppressStartupBanner(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.SuppressStartupBanner = isAdding;
  }

  private static void SetTreatWChar_tAsBuiltInType(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.TreatWChar_tAsBuiltInType = isAdding;
  }

  private static void SetUndefineAllPreprocessorDefinitions(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.UndefineAllPreprocessorDefinitions = isAdding;
  }

  /// <summary>
  /// Merges the extracted names into UndefinePreprocessorDefinitions through HandleDelimitedValues.
  /// </summary>
  private static void SetUndefinePreprocessorDefinitions(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    string value = StringUtil.GetSwitchValue(setting, switchName);
    tool.UndefinePreprocessorDefinitions = StringUtil.HandleDelimitedValues(tool.UndefinePreprocessorDefinitions, value, isAdding);
  }

  /// <summary>
  /// Removal clears both the header-through name and the mode. Adding stores the extracted value
  /// before the mode is chosen.
  /// </summary>
  private static void SetUsePrecompiledHeader(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      tool.PrecompiledHeaderThrough = string.Empty;
      tool.UsePrecompiledHeader = pchOption.pchNone;
      return;
    }
    string value = StringUtil.GetSwitchValue(setting, switchName);
    // Assigned for every added switch name, so an unmatched name still updates
    // PrecompiledHeaderThrough while leaving UsePrecompiledHeader unchanged.
    tool.PrecompiledHeaderThrough = value;
    // The three comparisons select create, automatic generation or use, matching the three table
    // entries that share this handler.
    if (switchName == StringDecoder.Decode("u\u00039"))
    {
      tool.UsePrecompiledHeader = pchOption.pchCreateUsingSpecific;
    }
    else if (switchName == StringDecoder.Decode("u\u0003\u0002"))
    {
      tool.UsePrecompiledHeader = pchOption.pchGenerateAuto;
    }
    else if (switchName == StringDecoder.Decode("u\u0003/"))
    {
      tool.UsePrecompiledHeader = pchOption.pchUseUsingSpecific;
    }
  }

  private static void SetWarnAsError(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.WarnAsError = isAdding;
  }

  /// <summary>
  /// Removal leaves WarningLevel unchanged. When adding, five values select levels 0 through 4, and
  /// any other value also leaves the level as it was.
  /// </summary>
  private static void SetWarningLevel(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    if (!isAdding)
    {
      return;
    }
    // The level comes from the extracted value, not from the switch name, because only one table
    // entry uses this handler.
    string value = StringUtil.GetSwitchValue(setting, switchName);
    if (value == StringDecoder.Decode("j"))
    {
      tool.WarningLevel = warningLevelOption.warningLevel_0;
    }
    else if (value == StringDecoder.Decode("k"))
    {
      tool.WarningLevel = warningLevelOption.warningLevel_1;
    }
    else if (value == StringDecoder.Decode("h"))
    {
      tool.WarningLevel = warningLevelOption.warningLevel_2;
    }
    else if (value == StringDecoder.Decode("i"))
    {
      tool.WarningLevel = warningLevelOption.warningLevel_3;
    }
    else if (value == StringDecoder.Decode("n"))
    {
      tool.WarningLevel = warningLevelOption.warningLevel_4;
    }
  }

  private static void SetWholeProgramOptimization(VCCLCompilerTool tool, string setting, string switchName, bool isAdding)
  {
    tool.WholeProgramOptimization = isAdding;
  }

  /// <summary>
  /// Built once during type initialization and exposed through Switches in this order. Names are
  /// produced by StringDecoder.Decode as each entry is constructed. Entries that share a handler
  /// rely on that handler comparing switchName against the same decoded strings, so a name changed
  /// here must be changed in the matching handler branch as well.
  /// </summary>
  private static readonly CompilerSwitch[] switches = new CompilerSwitch[]
  {
    new CompilerSwitch(StringDecoder.Decode("u\u0013"), new SwitchHandler(SetAdditionalIncludeDirectories)),
    new CompilerSwitch(StringDecoder.Decode("u\u001B\u0013"), new SwitchHandler(SetAdditionalUsingDirectories)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C;"), new SwitchHandler(SetAssemblerListingLocation)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C\u001B"), new SwitchHandler(SetAssemblerOutput)),
    new CompilerSwitch(StringDecoder.Decode(""), new SwitchHandler(SetBasicRuntimeChecks)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C\u0008"), new SwitchHandler(SetBrowseInformation)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C("), new SwitchHandler(SetBrowseInformation)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\t"), new SwitchHandler(SetBufferSecurityCheck)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D>"), new SwitchHandler(SetCallingConvention)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D("), new SwitchHandler(SetCallingConvention)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D "), new SwitchHandler(SetCallingConvention)),
    new CompilerSwitch(StringDecoder.Decode("u\u000E\u0019"), new SwitchHandler(SetCompileAs)),
    new CompilerSwitch(StringDecoder.Decode("u\u000E\n"), new SwitchHandler(SetCompileAs)),
    new CompilerSwitch(StringDecoder.Decode("u96("), new SwitchHandler(SetCompileAsManaged)),
    new CompilerSwitch(StringDecoder.Decode("u9"), new SwitchHandler(SetCompileOnly)),
    new CompilerSwitch(StringDecoder.Decode("u\0m"), new SwitchHandler(SetDebugInformationFormat)),
    new CompilerSwitch(StringDecoder.Decode("u\0>"), new SwitchHandler(SetDebugInformationFormat)),
    new CompilerSwitch(StringDecoder.Decode("u\03"), new SwitchHandler(SetDebugInformationFormat)),
    new CompilerSwitch(StringDecoder.Decode("u\0\u0013"), new SwitchHandler(SetDebugInformationFormat)),
    new CompilerSwitch(StringDecoder.Decode("u\u0010"), new SwitchHandler(SetDefaultCharIsUnsigned)),
    new CompilerSwitch(StringDecoder.Decode(""), new SwitchHandler(SetDetect64BitPortabilityProblems)),
    new CompilerSwitch(StringDecoder.Decode("u\0;"), new SwitchHandler(SetDisableLanguageExtensions)),
    new CompilerSwitch(StringDecoder.Decode("u->"), new SwitchHandler(SetDisableSpecificWarnings)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u000E"), new SwitchHandler(SetEnableFiberSafeOptimizations)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D#"), new SwitchHandler(SetEnableFunctionLevelLinking)),
    new CompilerSwitch(StringDecoder.Decode("u\u00153"), new SwitchHandler(SetEnableIntrinsicFunctions)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u0002"), new SwitchHandler(SetExceptionHandling)),
    new CompilerSwitch(StringDecoder.Decode("u\u001F\u0012)9"), new SwitchHandler(SetExceptionHandling)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C\""), new SwitchHandler(SetExpandAttributedSource)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015)"), new SwitchHandler(SetFavorSizeOrSpeed)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015."), new SwitchHandler(SetFavorSizeOrSpeed)),
    new CompilerSwitch(StringDecoder.Decode(""), new SwitchHandler(SetForceConformanceInForLoopScope)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C\u0013"), new SwitchHandler(SetForcedIncludeFiles)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C\u000F"), new SwitchHandler(SetForcedUsingFiles)),
    new CompilerSwitch(StringDecoder.Decode("u\u001F\n"), new SwitchHandler(SetGeneratePreprocessedFile)),
    new CompilerSwitch(StringDecoder.Decode("u\n"), new SwitchHandler(SetGeneratePreprocessedFile)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015="), new SwitchHandler(SetGlobalOptimizations)),
    new CompilerSwitch(StringDecoder.Decode("u\u0002"), new SwitchHandler(SetIgnoreStandardIncludePath)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015*w"), new SwitchHandler(SetImproveFloatingPointConsistency)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015*"), new SwitchHandler(SetImproveFloatingPointConsistency)),
    new CompilerSwitch(StringDecoder.Decode("u\u00158j"), new SwitchHandler(SetInlineFunctionExpansion)),
    new CompilerSwitch(StringDecoder.Decode("u\u00158k"), new SwitchHandler(SetInlineFunctionExpansion)),
    new CompilerSwitch(StringDecoder.Decode("u\u00158h"), new SwitchHandler(SetInlineFunctionExpansion)),
    new CompilerSwitch(StringDecoder.Decode("u\u0019"), new SwitchHandler(SetKeepComments)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D7"), new SwitchHandler(SetMinimalRebuild)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C5"), new SwitchHandler(SetObjectFile)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015#"), new SwitchHandler(SetOmitFramePointers)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015>"), new SwitchHandler(SetOptimization)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015k"), new SwitchHandler(SetOptimization)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015h"), new SwitchHandler(SetOptimization)),
    new CompilerSwitch(StringDecoder.Decode("u\u0015\""), new SwitchHandler(SetOptimization)),
    new CompilerSwitch(StringDecoder.Decode("u\u001Do"), new SwitchHandler(SetOptimizeForProcessor)),
    new CompilerSwitch(StringDecoder.Decode("u\u001Dl"), new SwitchHandler(SetOptimizeForProcessor)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u0018"), new SwitchHandler(SetOptimizeForProcessor)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u001B"), new SwitchHandler(SetOptimizeForWindowsApplication)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C*"), new SwitchHandler(SetPrecompiledHeaderFile)),
    new CompilerSwitch(StringDecoder.Decode("u\u001E"), new SwitchHandler(SetPreprocessorDefinitions)),
    new CompilerSwitch(StringDecoder.Decode("u\u001C>"), new SwitchHandler(SetProgramDataBaseFileName)),
    new CompilerSwitch(StringDecoder.Decode("u\u0017\u000E"), new SwitchHandler(SetRuntimeLibrary)),
    new CompilerSwitch(StringDecoder.Decode("u\u0017\u000E>"), new SwitchHandler(SetRuntimeLibrary)),
    new CompilerSwitch(StringDecoder.Decode("u\u0017\u001E"), new SwitchHandler(SetRuntimeLibrary)),
    new CompilerSwitch(StringDecoder.Decode("u\u0017\u001E>"), new SwitchHandler(SetRuntimeLibrary)),
    new CompilerSwitch(StringDecoder.Decode("u\u0017\u0016"), new SwitchHandler(SetRuntimeLibrary)),
    new CompilerSwitch(StringDecoder.Decode("u\u0017\u0016>"), new SwitchHandler(SetRuntimeLibrary)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u0008w"), new SwitchHandler(SetRuntimeTypeInfo)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u0008"), new SwitchHandler(SetRuntimeTypeInfo)),
    new CompilerSwitch(StringDecoder.Decode("u)25-\u0013496/>?)"), new SwitchHandler(SetShowIncludes)),
    new CompilerSwitch(StringDecoder.Decode(""), new SwitchHandler(SetSmallerTypeCheck)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u001C"), new SwitchHandler(SetStringPooling)),
    new CompilerSwitch(StringDecoder.Decode("u\0*"), new SwitchHandler(SetStructMemberAlignment)),
    new CompilerSwitch(StringDecoder.Decode(""), new SwitchHandler(SetSuppressStartupBanner)),
    new CompilerSwitch(StringDecoder.Decode("u\09`-92;(\u0005."), new SwitchHandler(SetTreatWChar_tAsBuiltInType)),
    new CompilerSwitch(StringDecoder.Decode("u/"), new SwitchHandler(SetUndefineAllPreprocessorDefinitions)),
    new CompilerSwitch(StringDecoder.Decode("u\u000F"), new SwitchHandler(SetUndefinePreprocessorDefinitions)),
    new CompilerSwitch(StringDecoder.Decode("u\u00039"), new SwitchHandler(SetUsePrecompiledHeader)),
    new CompilerSwitch(StringDecoder.Decode("u\u0003\u0002"), new SwitchHandler(SetUsePrecompiledHeader)),
    new CompilerSwitch(StringDecoder.Decode("u\u0003/"), new SwitchHandler(SetUsePrecompiledHeader)),
    new CompilerSwitch(StringDecoder.Decode("u\r\u0002"), new SwitchHandler(SetWarnAsError)),
    new CompilerSwitch(StringDecoder.Decode("u\r"), new SwitchHandler(SetWarningLevel)),
    new CompilerSwitch(StringDecoder.Decode("u\u001D\u0016"), new SwitchHandler(SetWholeProgramOptimization))
  };

  /// <summary>
  /// Applies a compiler switch to a compiler tool.
  /// </summary>
  public delegate void SwitchHandler(VCCLCompilerTool cl, string setting, string switchArgument, bool isAdding);
}
