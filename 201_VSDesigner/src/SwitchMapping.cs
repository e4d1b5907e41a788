/*
 * Maps Microsoft linker switch texts to handlers that apply or undo each switch on a VCLinkerTool
 * from the Visual C++ project engine. Each SwitchMapping pairs an option text with a SwitchHandler
 * delegate, and the static s_linkerSwitches table, exposed through LinkerSwitches, holds one
 * instance per listed switch text. A caller that has chosen an entry invokes its handler with the
 * tool, the argument text, the entry's option text and an isAdding flag. Handlers take a few
 * shapes: boolean flags set to isAdding, single strings set to a value or cleared, delimited lists
 * passed through StringUtil.HandleDelimitedValues, enumerations chosen from a value, and numeric
 * sizes parsed from text.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualStudio.VCProjectEngine;
using NationalInstruments.VSDesigner.Utilities;
using NationalInstruments.VSDesigner.ErrorHandling;

/// <summary>
/// A class for defining a Microsoft Linker switch and provides a delegate for implementing the addition or removal of the switch.
/// </summary>
internal class SwitchMapping
{
	/// <summary>
	/// Every handler has this shape: the tool to change, the argument text, the option text
	/// registered in the mapping, and true to apply the switch or false to undo it. Handlers return
	/// nothing and write their result straight into properties of the tool.
	/// </summary>
	public delegate void SwitchHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding);

	private string m_switch;
	private SwitchHandler m_argumentHandler;

	/// <summary>
	/// Both values are stored as given, with no check for null or empty, so an entry can hold an
	/// empty option text or a null handler.
	/// </summary>
	public SwitchMapping(string switchArgument, SwitchHandler argumentHandler)
	{
		m_switch = switchArgument;
		m_argumentHandler = argumentHandler;
	}

	/// <summary>
	/// Gets the switch information for this instance.
	/// </summary>
	public string Option
	{
		get { return m_switch; }
	}
	
	/// <summary>
	/// Gets the implementation for adding or removing this switch.
	/// </summary>
	public SwitchHandler SwitchArgumentHandler
	{
		get { return m_argumentHandler; }
	}

	/// <summary>
	/// Gets the collection of known linker switches.
	/// </summary>
	public static SwitchMapping[] LinkerSwitches
	{
		// Returns the same static array instance, not a copy, so an element replaced by one caller
		// is seen by every later caller.
		get { return s_linkerSwitches; }
	}

	#region Argument Handlers
	#region Additional Dependencies
	/// <summary>
	/// Hands the whole argument, not a value extracted from it, to HandleDelimitedValues with a
	/// space delimiter, and stores the returned text as the new dependency list.
	/// </summary>
	public static void AddAdditionalDependencies(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.AdditionalDependencies = StringUtil.HandleDelimitedValues(link.AdditionalDependencies, argument, isAdding, ' ');
	}
	#endregion
	#region Additional Library Directories Handler
	/// <summary>
	/// Extracts the value that follows the option text, then merges it into or out of the directory
	/// list through HandleDelimitedValues with that helper's default delimiter, unlike the space
	/// used for dependencies.
	/// </summary>
	private static void AdditionalLibraryDirectoriesHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string libPaths = StringUtil.GetSwitchValue(argument, switchArgument);
		link.AdditionalLibraryDirectories = StringUtil.HandleDelimitedValues(link.AdditionalLibraryDirectories, libPaths, isAdding);
	}
	#endregion

	#region Additional Options Handler
	/// <summary>
	/// Like AddAdditionalDependencies, the full argument text is merged into or out of
	/// AdditionalOptions with a space delimiter.
	/// </summary>
	public static void SetAdditionalOptions(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.AdditionalOptions = StringUtil.HandleDelimitedValues(link.AdditionalOptions, argument, isAdding, ' ');
	}
	#endregion

	#region Add Module Names To Assembly Handler
	private static void AddModuleNamesToAssemblyHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.AddModuleNamesToAssembly = StringUtil.HandleDelimitedValues(link.AddModuleNamesToAssembly, switchValue, isAdding);
	}
	#endregion

	#region Base Address Handler
	/// <summary>
	/// Single-value pattern shared by many handlers below: when adding, the extracted value
	/// replaces the property; when removing, the property is cleared to an empty string whatever
	/// value the argument carried.
	/// </summary>
	private static void BaseAddressHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.BaseAddress = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Delay Loaded DLLs Handler
	private static void DelayLoadedDLLsHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.DelayLoadDLLs = StringUtil.HandleDelimitedValues(link.DelayLoadDLLs, switchValue, isAdding);
	}
	#endregion

	#region Enable Comdat Folding Handler
	/// <summary>
	/// Branches on the registered option text itself rather than on a value taken from the
	/// argument. An empty text selects optFolding and NOWIN98 selects optNoFolding; any other text
	/// leaves EnableCOMDATFolding unchanged. Removal always resets it to optFoldingDefault.
	/// </summary>
	private static void EnableComdatFoldingHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			switch (switchArgument)
			{
				case "":
					link.EnableCOMDATFolding = optFoldingType.optFolding;
					break;
				case "NOWIN98":
					link.EnableCOMDATFolding = optFoldingType.optNoFolding;
					break;
			}
		}

		else
		{
			link.EnableCOMDATFolding = optFoldingType.optFoldingDefault;
		}
	}
	#endregion

	#region Entry Point Symbol Handler
	/// <summary>
	/// Sets or clears EntryPointSymbol using the single-value pattern described at
	/// BaseAddressHandler.
	/// </summary>
	private static void EntryPointSymbolHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.EntryPointSymbol = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Force Symbol References Handler
	/// <summary>
	/// Merges the extracted symbol names into or out of ForceSymbolReferences through
	/// HandleDelimitedValues, as the library directory handler does.
	/// </summary>
	private static void ForceSymbolReferencesHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.ForceSymbolReferences = StringUtil.HandleDelimitedValues(link.ForceSymbolReferences, switchValue, isAdding);
	}
	#endregion

	#region Function Order Handler
	private static void FunctionOrderHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.FunctionOrder = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Generate Debug Information Handler
	/// <summary>
	/// Flag pattern used by several handlers below: the property becomes true when adding and false
	/// when removing, and neither argument text is read.
	/// </summary>
	private static void GenerateDebugInfoHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.GenerateDebugInformation = (isAdding == true);
	}
	#endregion

	#region Generate Map File Handler
	/// <summary>
	/// Turns map file generation on or off and, when the argument carries a file name, sets or
	/// clears MapFileName along with it.
	/// </summary>
	private static void GenerateMapFileHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		// A colon is appended to the option text before extraction, so the entry registered as MAP
		// is searched for as MAP: and a bare MAP argument can yield an empty value.
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument + ':');

		if (isAdding)
		{
			link.GenerateMapFile = true;
			// An empty value keeps whatever MapFileName was already set, so enabling the map
			// without a name does not erase an existing one.
			if (switchValue != string.Empty)
				link.MapFileName = switchValue;
		}

		else
		{
			link.GenerateMapFile = false;

			// MapFileName is cleared only when the removed argument named a file; removing a bare
			// switch turns generation off and leaves the name in place.
			if (switchValue != string.Empty)
				link.MapFileName = string.Empty;
		}
	}
	#endregion

	#region Heap Handler
	/// <summary>
	/// Parses one or two comma-separated integers into the heap reserve and commit sizes. For a
	/// value of 1048576,4096 the split yields two parts, so reserve is 1048576 and commit 4096; a
	/// value of 1048576 alone sets only the reserve and leaves the commit size as it was. Parts
	/// after the second are ignored.
	/// </summary>
	private static void HeapHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			// A FormatException from any part is swallowed and leaves both sizes unchanged, since
			// in the two-part case both numbers are parsed before either is assigned. Only
			// FormatException is caught, so an OverflowException from a number beyond the int
			// range propagates to the caller.
			try
			{
				string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
				string[] heapSizes = switchValue.Split(',');

				if (heapSizes.Length == 1)
				{
					int heapSize = int.Parse(heapSizes[0]);
					link.HeapReserveSize = heapSize;
				}

				else
				{
					int reserveSize = int.Parse(heapSizes[0]);
					int commitSize = int.Parse(heapSizes[1]);

					link.HeapReserveSize = reserveSize;
					link.HeapCommitSize = commitSize;
				}
			}

			catch (FormatException)
			{
			}
		}

		else
		{
			// Removal zeroes both sizes regardless of what the argument contained.
			link.HeapCommitSize = 0;
			link.HeapReserveSize = 0;
		}
	}
	#endregion

	#region Ignore All Default Libraries Handler
	/// <summary>
	/// Sets or clears the flag that ignores all default libraries, following the flag pattern
	/// described at GenerateDebugInfoHandler.
	/// </summary>
	private static void IgnoreAllDefaultLibrariesHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.IgnoreAllDefaultLibraries = (isAdding == true);
	}
	#endregion

	#region Ignore Default Library Names Handler
	/// <summary>
	/// The named-library form merges the extracted names into or out of IgnoreDefaultLibraryNames,
	/// separately from the flag handled by IgnoreAllDefaultLibrariesHandler.
	/// </summary>
	private static void IgnoreDefaultNamesHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.IgnoreDefaultLibraryNames = StringUtil.HandleDelimitedValues(link.IgnoreDefaultLibraryNames, switchValue, isAdding);
	}
	#endregion

	#region Ignore Embedded IDL Handler
	private static void IgnoreEmbeddedIDLHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.IgnoreEmbeddedIDL = (isAdding == true);
	}
	#endregion

	#region Import Library Handler
	private static void ImportLibraryHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.ImportLibrary = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Large Address Aware Handler
	/// <summary>
	/// Enumeration pattern shared with several handlers below: when adding, the extracted value
	/// picks the enum member, with an empty value meaning plain on and NO meaning off.
	/// </summary>
	private static void LargeAddressAwareHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
			// A value matching no case falls through the switch and leaves LargeAddressAware
			// unchanged rather than raising an error.
			switch (switchValue)
			{
				case "":
					link.LargeAddressAware = addressAwarenessType.addressAware;
					break;
				case "NO":
					link.LargeAddressAware = addressAwarenessType.addressNotAware;
					break;
			}
		}

		else
		{
			// Removal always restores the default member, whatever value the argument carried.
			link.LargeAddressAware = addressAwarenessType.addressAwarenessDefault;
		}
	}
	#endregion

	#region LinkDLL Handler
	private static void LinkDLLHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.LinkDLL = (isAdding == true);
	}
	#endregion

	#region Link Incremental Handler
	/// <summary>
	/// Follows the enumeration pattern of LargeAddressAwareHandler: an empty value selects
	/// linkIncrementalYes, NO selects linkIncrementalNo, and removal restores
	/// linkIncrementalDefault.
	/// </summary>
	private static void LinkIncrementalHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
			switch (switchValue)
			{
				case "":
					link.LinkIncremental = linkIncrementalType.linkIncrementalYes;
					break;
				case "NO":
					link.LinkIncremental = linkIncrementalType.linkIncrementalNo;
					break;
			}
		}

		else
		{
			link.LinkIncremental = linkIncrementalType.linkIncrementalDefault;
		}
	}
	#endregion

	#region Link Time Code Generation Handler
	private static void LinkTimeCodeGenerationHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.LinkTimeCodeGeneration = (isAdding == true);
	}
	#endregion

	#region Manage Resource File Handler
	/// <summary>
	/// Sets or clears EmbedManagedResourceFile from the extracted value using the single-value
	/// pattern.
	/// </summary>
	private static void ManagedResourceFileHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.EmbedManagedResourceFile = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Map Exports Handler
	/// <summary>
	/// Turns export mapping on or off, and changes MapLines as well only when the value is exactly
	/// LINES.
	/// </summary>
	private static void MapExportsHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		// As in the map file handler, a colon is appended before extraction, so the text searched
		// for is MAPINFO:EXPORTS: and the remainder after it is compared with LINES.
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument + ':');

		if (isAdding)
		{
			link.MapExports = true;
			// Any value other than LINES, including an empty one, leaves MapLines untouched, so
			// enabling exports alone keeps an earlier line setting.
			if (switchValue == "LINES")
				link.MapLines = true;
		}

		else
		{
			link.MapExports = false;
			if (switchValue == "LINES")
				link.MapLines = false;
		}
	}
	#endregion

	#region MergedIDLBaseFileName Handler
	private static void MergedIDLBaseFileNameHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.MergedIDLBaseFileName = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Merge Sections Handler
	private static void MergeSectionsHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.MergeSections = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Midl Command File Handler
	private static void MidlCommandFileHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.MidlCommandFile = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Module Definition File Handler
	private static void DefinitionFileHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.ModuleDefinitionFile = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region OptimizeForWindows98 Handler
	/// <summary>
	/// Like EnableComdatFoldingHandler, this branches on the registered option text rather than an
	/// extracted value: an empty text gives optWin98Yes, NO gives optWin98No, any other text leaves
	/// the property unchanged, and removal resets it to optWin98Default.
	/// </summary>
	private static void OptimizeForWindows98Handler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			switch (switchArgument)
			{
				case "":
					link.OptimizeForWindows98 = optWin98Type.optWin98Yes;
					break;
				case "NO":
					link.OptimizeForWindows98 = optWin98Type.optWin98No;
					break;
			}
		}

		else
		{
			link.OptimizeForWindows98 = optWin98Type.optWin98Default;
		}
	}
	#endregion

	#region OptimizedReferences Handler
	/// <summary>
	/// Also branches on the option text: an empty text selects optReferences and NOREF selects
	/// optNoReferences, other texts change nothing, and removal restores optReferencesDefault.
	/// </summary>
	private static void OptimizeReferencesHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			switch (switchArgument)
			{
				case "":
					link.OptimizeReferences = optRefType.optReferences;
					break;
				case "NOREF":
					link.OptimizeReferences = optRefType.optNoReferences;
					break;
			}
		}

		else
		{
			link.OptimizeReferences = optRefType.optReferencesDefault;
		}
	}
	#endregion

	#region Output File Handler
	/// <summary>
	/// OutputFile and ProgramDatabaseFile below both use the single-value pattern, so removing
	/// either switch leaves the property empty rather than restoring an earlier value.
	/// </summary>
	private static void OutputFileHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.OutputFile = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Program Database File Handler
	private static void ProgramDatabaseFileHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.ProgramDatabaseFile = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Resource Only DLL Handler
	private static void ResourceOnlyDLLHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.ResourceOnlyDLL = (isAdding == true);
	}
	#endregion

	#region Set Checksum Handler
	private static void SetChecksumHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.SetChecksum = (isAdding == true);
	}
	#endregion

	#region Show Progress Handler
	/// <summary>
	/// When adding, an empty value selects linkProgressAll and NOALL selects linkProgressLibs;
	/// other values leave ShowProgress unchanged, and removal sets linkProgressNotSet.
	/// </summary>
	private static void ShowProgressHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
			switch (switchValue)
			{
				case "":
					link.ShowProgress = linkProgressOption.linkProgressAll;
					break;
				case "NOALL":
					link.ShowProgress = linkProgressOption.linkProgressLibs;
					break;
			}
		}

		else
		{
			link.ShowProgress = linkProgressOption.linkProgressNotSet;
		}
	}
	#endregion

	#region Stack Handler
	/// <summary>
	/// Same parsing as HeapHandler applied to the stack sizes: one number sets the reserve only,
	/// two comma-separated numbers set reserve then commit, and further parts are ignored.
	/// </summary>
	private static void StackHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			// A FormatException leaves both stack sizes as they were; an OverflowException is not
			// caught and reaches the caller.
			try
			{
				string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
				string[] stackSizes = switchValue.Split(',');

				if (stackSizes.Length == 1)
				{
					int stackSize = int.Parse(stackSizes[0]);
					link.StackReserveSize = stackSize;
				}

				else
				{
					int reserveSize = int.Parse(stackSizes[0]);
					int commitSize = int.Parse(stackSizes[1]);

					link.StackReserveSize = reserveSize;
					link.StackCommitSize = commitSize;
				}
			}

			catch (FormatException)
			{
			}
		}

		else
		{
			// Removal zeroes both stack sizes unconditionally.
			link.StackCommitSize = 0;
			link.StackReserveSize = 0;
		}
	}
	#endregion

	#region StripPrivateSymbols Handler
	/// <summary>
	/// Sets or clears StripPrivateSymbols from the extracted value using the single-value pattern.
	/// </summary>
	private static void StripPrivateSymbolsHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.StripPrivateSymbols = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region SubSystem Handler
	/// <summary>
	/// When adding, an empty value selects subSystemConsole and WINDOWS selects subSystemWindows;
	/// other values leave SubSystem unchanged, and removal sets subSystemNotSet.
	/// </summary>
	private static void SubSystemHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			// The value is extracted with the fixed text SUBSYSTEM instead of the switchArgument
			// passed in, so the registered option text has no effect on what is searched for.
			string switchValue = StringUtil.GetSwitchValue(argument, "SUBSYSTEM");
			switch (switchValue)
			{
				case "":
					link.SubSystem = subSystemOption.subSystemConsole;
					break;
				case "WINDOWS":
					link.SubSystem = subSystemOption.subSystemWindows;
					break;
			}
		}

		else
		{
			link.SubSystem = subSystemOption.subSystemNotSet;
		}
		
	}
	#endregion

	#region SupportUnloadOfDelayLoadedDLL Handler
	/// <summary>
	/// SupportUnloadOfDelayLoadedDLL, SuppressStartupBanner and the two swap-run flags below all
	/// follow the flag pattern and ignore both argument texts.
	/// </summary>
	private static void SupportUnloadOfDelayLoadedDLLHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.SupportUnloadOfDelayLoadedDLL = (isAdding == true);
	}
	#endregion

	#region SuppressStartupBanner Handler
	private static void SuppressStartupBannerHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.SuppressStartupBanner = (isAdding == true);
	}
	#endregion

	#region Swap Run From CD Handler
	private static void SwapRunFromCDHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.SwapRunFromCD = (isAdding == true);
	}
	#endregion

	#region Swap Run From Net Handler
	private static void SwapRunFromNetHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.SwapRunFromNet = (isAdding == true);
	}
	#endregion

	#region Target Machine Handler
	/// <summary>
	/// Neither argument text is read: adding always selects machineX86 whatever machine the
	/// argument names, and removal sets machineNotSet.
	/// </summary>
	private static void TargetMachineHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.TargetMachine = (isAdding) ? machineTypeOption.machineX86 : machineTypeOption.machineNotSet;
	}
	#endregion

	#region Terminal Server Aware Handler
	/// <summary>
	/// An empty value marks the output as terminal server aware and NO marks it as not aware; other
	/// values change nothing, and removal restores termSvrAwarenessDefault.
	/// </summary>
	private static void TerminalServerAwareHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
			switch (switchValue)
			{
				case "":
					link.TerminalServerAware = termSvrAwarenessType.termSvrAwarenessAware;
					break;
				case "NO":
					link.ShowProgress = linkProgressOption.linkProgressLibs;
					link.TerminalServerAware = termSvrAwarenessType.termSvrAwarenessNotAware;
					break;
			}
		}

		else
		{
			link.TerminalServerAware = termSvrAwarenessType.termSvrAwarenessDefault;
		}
	}
	#endregion

	#region TurnOffAssemblyGeneration Handler
	/// <summary>
	/// Sets or clears TurnOffAssemblyGeneration following the flag pattern.
	/// </summary>
	private static void TurnOffAssemblyGenerationHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		link.TurnOffAssemblyGeneration = (isAdding == true);
	}
	#endregion

	#region Type Library File Handler
	/// <summary>
	/// Sets or clears TypeLibraryFile from the extracted value using the single-value pattern.
	/// </summary>
	private static void TypeLibraryFileHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.TypeLibraryFile = isAdding ? switchValue : string.Empty;
	}
	#endregion

	#region Type Library Resource ID Handler
	/// <summary>
	/// When adding, the extracted value must parse as a decimal integer to become
	/// TypeLibraryResourceID; a non-numeric or empty value raises FormatException, which is
	/// swallowed and leaves the ID unchanged.
	/// </summary>
	private static void TypeLibraryResourceIDHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		if (isAdding)
		{
			string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
			try
			{
				int typeLibResourceID = int.Parse(switchValue);
				link.TypeLibraryResourceID = typeLibResourceID;
			}

			catch (FormatException)
			{
			}
		}

		else
		{
			// Removal resets the ID to zero.
			link.TypeLibraryResourceID = 0;
		}
	}
	#endregion

	#region Version Handler
	/// <summary>
	/// Stores the extracted text as given, with no check that it is in a numeric version form.
	/// </summary>
	private static void VersionHandler(VCLinkerTool link, string argument, string switchArgument, bool isAdding)
	{
		string switchValue = StringUtil.GetSwitchValue(argument, switchArgument);
		link.Version = isAdding ? switchValue : string.Empty;
	}
	#endregion
	#endregion

	#region Helpers
	#region Assertion

	/// <summary>
	/// Because of the Conditional attribute, calls to this method take effect only in builds that
	/// define DEBUG; each such call throws an MStudioException naming the switch text, with no
	/// condition checked first.
	/// </summary>
	[Conditional("DEBUG")]
	private static void AssertSwitch(string sw)
	{
		throw new MStudioException(string.Format("Invalid linker switch: {0}.", sw));
	}

	#endregion
	#endregion

	#region Static Collection of Linker Switches
	/// <summary>
	/// Each entry pairs an option text with the handler that applies or undoes it. Some handlers
	/// are registered under two texts, such as OPT:ICF and OPT:NOICF, so the same method serves
	/// both forms and receives the registered text as switchArgument. NODEFAULTLIB: and
	/// NODEFAULTLIB are separate entries that reach different handlers, one for named libraries and
	/// one for the all-libraries flag.
	/// </summary>
	private static readonly SwitchMapping[] s_linkerSwitches = {
		new SwitchMapping("LIBPATH:", new SwitchMapping.SwitchHandler(AdditionalLibraryDirectoriesHandler)),
		new SwitchMapping("ASSEMBLYMODULE:", new SwitchMapping.SwitchHandler(AddModuleNamesToAssemblyHandler)),
		new SwitchMapping("BASE:", new SwitchMapping.SwitchHandler(BaseAddressHandler)),
		new SwitchMapping("DELAYLOAD:Filename", new SwitchMapping.SwitchHandler(DelayLoadedDLLsHandler)),
		new SwitchMapping("OPT:ICF", new SwitchMapping.SwitchHandler(EnableComdatFoldingHandler)),
		new SwitchMapping("OPT:NOICF", new SwitchMapping.SwitchHandler(EnableComdatFoldingHandler)),
		new SwitchMapping("ENTRY:", new SwitchMapping.SwitchHandler(EntryPointSymbolHandler)),
		new SwitchMapping("INCLUDE:", new SwitchMapping.SwitchHandler(ForceSymbolReferencesHandler)),
		new SwitchMapping("ORDER:@FILENAME", new SwitchMapping.SwitchHandler(FunctionOrderHandler)),
		new SwitchMapping("Debug", new SwitchMapping.SwitchHandler(GenerateDebugInfoHandler)),
		new SwitchMapping("MAP", new SwitchMapping.SwitchHandler(GenerateMapFileHandler)),
		new SwitchMapping("HEAP:", new SwitchMapping.SwitchHandler(HeapHandler)),
		new SwitchMapping("NODEFAULTLIB:", new SwitchMapping.SwitchHandler(IgnoreDefaultNamesHandler)),
		new SwitchMapping("NODEFAULTLIB", new SwitchMapping.SwitchHandler(IgnoreAllDefaultLibrariesHandler)),
		new SwitchMapping("IGNOREIDL", new SwitchMapping.SwitchHandler(IgnoreEmbeddedIDLHandler)),
		new SwitchMapping("IMPLIB:", new SwitchMapping.SwitchHandler(ImportLibraryHandler)),
		new SwitchMapping("LARGEADDRESSAWARE", new SwitchMapping.SwitchHandler(LargeAddressAwareHandler)),
		new SwitchMapping("DLL", new SwitchMapping.SwitchHandler(LinkDLLHandler)),
		new SwitchMapping("INCREMENTAL", new SwitchMapping.SwitchHandler(LinkIncrementalHandler)),
		new SwitchMapping("LTCG", new SwitchMapping.SwitchHandler(LinkTimeCodeGenerationHandler)),
		new SwitchMapping("MANAGEDRESOURCEFILE:", new SwitchMapping.SwitchHandler(ManagedResourceFileHandler)),
		new SwitchMapping("MAPINFO:EXPORTS", new SwitchMapping.SwitchHandler(MapExportsHandler)),
		new SwitchMapping("IDLOUT:", new SwitchMapping.SwitchHandler(MergedIDLBaseFileNameHandler)),
		new SwitchMapping("MERGE:", new SwitchMapping.SwitchHandler(MergeSectionsHandler)),
		new SwitchMapping("MIDL:", new SwitchMapping.SwitchHandler(MidlCommandFileHandler)),
		new SwitchMapping("DEF:", new SwitchMapping.SwitchHandler(DefinitionFileHandler)),
		new SwitchMapping("OPT:WIN98", new SwitchMapping.SwitchHandler(OptimizeForWindows98Handler)),
		new SwitchMapping("OPT:NOWIN98", new SwitchMapping.SwitchHandler(OptimizeForWindows98Handler)),
		new SwitchMapping("OPT:REF", new SwitchMapping.SwitchHandler(OptimizeReferencesHandler)),
		new SwitchMapping("OPT:NOREF", new SwitchMapping.SwitchHandler(OptimizeReferencesHandler)),
		new SwitchMapping("OUT:", new SwitchMapping.SwitchHandler(OutputFileHandler)),
		new SwitchMapping("PDB:", new SwitchMapping.SwitchHandler(ProgramDatabaseFileHandler)),
		new SwitchMapping("NORES", new SwitchMapping.SwitchHandler(ResourceOnlyDLLHandler)),
		new SwitchMapping("RELEASE", new SwitchMapping.SwitchHandler(SetChecksumHandler)),
		new SwitchMapping("VERBOSE", new SwitchMapping.SwitchHandler(ShowProgressHandler)),
		new SwitchMapping("STACK:", new SwitchMapping.SwitchHandler(StackHandler)),
		new SwitchMapping("PDBSTRIPPED:", new SwitchMapping.SwitchHandler(StripPrivateSymbolsHandler)),
		new SwitchMapping("SUBSYSTEM:", new SwitchMapping.SwitchHandler(SubSystemHandler)),
		new SwitchMapping("SUBSYSTEM:", new SwitchMapping.SwitchHandler(SubSystemHandler)),
		new SwitchMapping("DELAY:", new SwitchMapping.SwitchHandler(SupportUnloadOfDelayLoadedDLLHandler)),
		new SwitchMapping("", new SwitchMapping.SwitchHandler(SuppressStartupBannerHandler)),
		new SwitchMapping("SWAPRUN:CD", new SwitchMapping.SwitchHandler(SwapRunFromCDHandler)),
		new SwitchMapping("SWAPRUN:NET", new SwitchMapping.SwitchHandler(SwapRunFromNetHandler)),
		new SwitchMapping("MACHINE:", new SwitchMapping.SwitchHandler(TargetMachineHandler)),
		new SwitchMapping("TSAWARE", new SwitchMapping.SwitchHandler(TerminalServerAwareHandler)),
		new SwitchMapping("", new SwitchMapping.SwitchHandler(TurnOffAssemblyGenerationHandler)),
		new SwitchMapping("TLBOUT:FILENAME", new SwitchMapping.SwitchHandler(TypeLibraryFileHandler)),
		new SwitchMapping("TLBID:id", new SwitchMapping.SwitchHandler(TypeLibraryResourceIDHandler)),
		new SwitchMapping("VERSION:", new SwitchMapping.SwitchHandler(VersionHandler)),
	};
#endregion
}
