using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.VI.Dfir;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Restricted.RemoteNativeTarget
{
  internal class RemoteSyntaxCheckRules : NativeSyntaxCheckRules
  {
    #region Constructors

    public RemoteSyntaxCheckRules(string targetName, NationalInstruments.SourceModel.ITypeServiceQueryable typeServiceQueryable) : 
      base(targetName, typeServiceQueryable)
    { }

    #endregion

    #region Protected Overrides

    protected override IReadOnlyDictionary<string, HashSet<string>> UnsupportedFunctionsOnCurrentTarget
    {
      get
      {
        // The toggle is read on every access, so flipping it at run time switches tables on the
        // next check. The copy itself is built once and never rebuilt.
        if(RemoteNativeTargetFeatureToggles.IsUsrpSharedLibraryAllowed)
        {
          return _unsupportedFunctionsExcludingUsrp.Value;
        }
        return _unsupportedFunctionsOnRTTarget;
      }
    }

    /// <summary>
    /// A type must pass the base rules and then be either a value type or an allowed reference
    /// type. Each later step can only clear validity, never restore it.
    /// </summary>
    protected override bool IsValidTypeCore(ValriTor type)
    {
      bool isValid = base.IsValidTypeCore(type);

      isValid = isValid && (type.IsValueType() ||
                            IsValidReferenceType(type));

      // User-defined classes, or types holding one, are rejected only while the toggle is off.
      // With it on, this step is skipped entirely.
      if(!RemoteNativeTargetFeatureToggles.IsUserDefinedClassWithoutTypeInfoEnabled)
      {
        isValid = isValid && !TargetCommonTypes.IsOrContainsUserDefinedClassOrGObject(type);
      }

      return isValid;
    }

    private bool IsValidReferenceType(ValriTor type)
    {
      // Rejects ActiveX types, .NET references and component refnums. Any other reference type is
      // allowed here.
      bool valid = !type.HasActiveXAttribute() &&
                   !DotNetValriTorHelper.IsDotNetReference(type) &&
                   !NationalInstruments.VI.VITypes.IsComponentRefnum(type);
      return valid;
    }

    #endregion

    #region Private Static Methods

    /// <summary>
    /// Checks to see if an UnsupportedFeature error needs to be set.
    /// </summary>
    /// <param name="methodCall">The functionCall being evaluated.</param>
    private static bool CheckUnsupportedFeatures(MethodCall methodCall)
    {
      ValriTor methodSignature = methodCall.MethodSignature;

      // Stops on an unset signature before the library path and name are read from it.
      methodSignature.VerifyTypeArgumentIsNotUnset("methodSignature");

      // The key is the library file name with wildcards resolved and no directory or extension. A
      // path such as ".../lvffrt.dll" is looked up as "lvffrt".
      string libraryName = LongPath.GetFileNameWithoutExtension(NativeMethodType.GetLibraryPathWithWildcardsResolved(methodSignature));

      // A library with no entry is never reported here. Only names listed under that library
      // count, so the same function name in another library passes.
      if(_fpgaSimulationHashSet.ContainsKey(libraryName) && _fpgaSimulationHashSet[libraryName].Contains(methodSignature.GetName()))
      {
        methodCall.SetDfirMessage(_unsupportedFeatureFpgaSimulationError);
        return true;
      }
      return false;
    }

    #endregion

    #region Overriden methods

    /// <summary>
    /// Check that the Nat node calls a library that is permissible on the RT target.
    /// </summary>
    /// <param name="methodCall">MethodCall node whose target library being called needs to be checked.</param>
    public override void CheckMethodCallLibraryLoadable(MethodCall methodCall)
    {
      // Order matters. An FPGA simulation hit sets its own error and returns true, so the general
      // target check is skipped and the node carries one message, not two.
      if(!CheckUnsupportedFeatures(methodCall))
      {
        CheckUnsupportedFunctionsOnCurrentTarget(methodCall);
      }
    }

    /// <summary>
    /// The base checks always run first. The node messages below are added on top of whatever the
    /// base set.
    /// </summary>
    public override void AdditionalCheck(Node node)
    {
      base.AdditionalCheck(node);

      Type nodeType = node.GetType();
      MethodCall methodCall = node as MethodCall;

      // Compiler errors for VI Interop node as well as Call Vi reference on server and client.
      if(_unsupportedPluginNodeNames.Contains(nodeType.FullName))
      {
        node.SetDfirMessage(TargetRestrictionSpecificUserMessages.UnsupportedNode);
      }
      // Compiler errors for call by reference method call for both, client and server.
      else if(methodCall != null && methodCall.IsCalledByReference)
      {
        node.SetDfirMessage(TargetRestrictionSpecificUserMessages.UnsupportedNode);
      }
    }

    #endregion

    #region Private Static Collections

    //Note that _unsupportedFunctionsFromRuntimeEngine includes every function which will cause 
    //runtime errors if experimental UI api are called on RT.
    private static readonly HashSet<string> _unsupportedFunctionsFromRuntimeEngine = new HashSet<string>()
    {
      /// GetTextRect function in LvUtil and LvLib are not supported since they require the TestResult type, which indirectly uses
      /// a user-defined cluster (GDebugFilterDataType), that is not supported on RT
      "GetTextRect",
      /// Following functions use StringType, StringSubsetType and ClusterType. These types are not supported on RT
      /// yet. We need to come to a better solution other than blocking the functions one by one
      "LVGetFileType",
      "Libraryn",
      "WWWOpenURLInBrowser",
      "GetNextCharacter",
      "FPathToURL",
      /// Following functions use ENums, ClusterTypes and StringTypes. These types are not supported on RT
      "UserSetCursor",
      "CreateSystemCursor",
      "PictToPix",
      "ReleaseCursor",
      "CreatePremadeFileCursor",
      /// Following functions use Boolean types that get disabled on RT
      "DisableCursorClick",
      /// Following functions use StringTypes that get disabled on RT.
      "WBeepSync",
      "WBeep",
      /// Following functions use enums that get disabled on RT.
      "BtGetModeCover",
      "BtSetModeCover",
      "BtRfCommServiceQueryCover",
      // These functions use enums that are not supported on RT
      "zipOpenNewFileInZip",
      "zipWriteInFileInZip",
      "zipCloseFileInZip",
      "unzClose",
      "zipClose",
      "zipOpen",
      "unzOpen",
      "unzGoToFirstFile",
      "unzGoToNextFile",
      "unzGetCurrentFileInfo",
      "unzOpenCurrentFile",
      "unzReadCurrentFile",
      "unzCloseCurrentFile"
    };
    /// <summary>
    /// Collection of library name vs. set of function names that are not supported on the specified library when the FPGA Simulation Interface is loaded.
    /// </summary>
    private static readonly Dictionary<string, HashSet<string>> _fpgaSimulationHashSet = new Dictionary<string, HashSet<string>>()
    {
      { "lvffrt", new HashSet<string>()
      {
        "NextGen_FPGAOpen",
      }},

    };
    /// <summary>
    /// Collection of library name vs. set of function names that are not supported on the specified library when RT target is loaded.
    /// </summary>
    private static readonly Dictionary<string, HashSet<string>> _unsupportedFunctionsOnRTTarget = new Dictionary<string, HashSet<string>>()
    {
      /// Following collection of library names are copied on the RT target as read-only
      { "LabVIEW", _unsupportedFunctionsFromRuntimeEngine },
      { "lvffrt", _unsupportedFunctionsFromRuntimeEngine },
      /// lvanlys functions are not supported since they require the SymbolsRef type, which indirectly uses
      /// a user-defined cluster (OffscreenVariableSituation), that is not supported on RT
      { "lvanlys", new HashSet<string>()
      {
        "UninitializeAnalysisWorkspaceH",
        "InitializeAnalysisWorkspaceH",
        "EnableAnalysisWorkspaceH",
        "DisableAnalysisWorkspaceH"
      }},
      { "NiRioSrv", new HashSet<string>()
      {
         // device_set32 has net ctl ref param
        "NiRioSrvLV_device_set32"
      }},
      /// Following library names are entirely unsupported on the RT
      { "mxLvProvider", null },
      { "lvStorage", null },
      { "lvsound", null },
      { "lvsound2", null },
      { "DOMUserDefRef", null },
      { "Advapi32", null },
      { "kernel32", null },
      { "lvinput", null },
      { "niSmtpClient", null },
      { "niusrp", null },
      { "niusrp2", null },
      { "Matlab.Interop", null },
      { "NationalInstruments.Reporting.OpenXmlInterop", null }
    };
    /// <summary>
    /// Built once, on first read while the USRP toggle is on: a copy of the RT table without only
    /// "niusrp2". "niusrp" stays blocked. The shared HashSet values are the same objects, not
    /// copies, so both tables always block the same functions for "LabVIEW" and "lvffrt".
    /// </summary>
    private static readonly Lazy<Dictionary<string, HashSet<string>>> _unsupportedFunctionsExcludingUsrp = new Lazy<Dictionary<string, HashSet<string>>>(() =>
    {
      Dictionary<string, HashSet<string>> output = new Dictionary<string, HashSet<string>>();
      output.AddRange(_unsupportedFunctionsOnRTTarget);
      output.Remove("niusrp2");
      return output;
    });

    private static readonly DfirMessage _unsupportedFeatureFpgaSimulationError = new DfirMessage(MessageSeverity.Error,
                                                                                                  BuiltInMessageCategory.Semantic,
                                                                                                  RemoteNativeTargetCompilerErrorMessage.UnsupportedFeatureSimulation);
    /// <summary>
    /// Full type names of nodes that always get UnsupportedNode on this target, whatever their
    /// inputs.
    /// </summary>
    private static readonly HashSet<string> _unsupportedPluginNodeNames = new HashSet<string>()
    {
        "NationalInstruments.NativeTarget.VI.Dfir.VIInteropNode",
        "NationalInstruments.NativeTarget.VI.Dfir.OpenPythonSessionPrimitive",
        "NationalInstruments.NativeTarget.VI.Dfir.ClosePythonSessionPrimitive",
        typeof(RunVINode).FullName,
        typeof(AbortVINode).FullName,
        typeof(OpenVIReferenceNode).FullName,
        typeof(GetControlValueNode).FullName,
        typeof(SetControlValueNode).FullName,
        typeof(OpenApplicationReferencePrimitive).FullName,
        typeof(GetCommandLineArguments).FullName,
        typeof(ReinitializeToDefaultNode).FullName,
        typeof(OpenComponentReferenceNode).FullName,
        typeof(CallPythonFunctionNode).FullName
    };
    #endregion
  }
}
