using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{ 
    /// <summary>
    /// All currently know link ref types.
    /// </summary>
    public enum LinkRefType
    { 
        /// <summary>
        /// 'IUseToProgrammaticRetrievalLinkRef' = 1230327890.
        /// </summary>
        IUseToProgrammaticRetrievalLinkRef = 1230327890,

        /// <summary>
        /// 'HeapToAssemblyLinkRef' = 1145979969.
        /// </summary>
        HeapToAssemblyLinkRef = 1145979969,

        /// <summary>
        /// 'HeapToConditionalCompileLinkRef' = 1211253571.
        /// </summary>
        HeapToConditionalCompileLinkRef = 1211253571,

        /// <summary>
        /// 'HeapToElementalIOLinkRef' = 1215317362.
        /// </summary>
        HeapToElementalIOLinkRef = 1215317362,

        /// <summary>
        /// 'HeapToFileLinkRef' = 1215317612.
        /// </summary>
        HeapToFileLinkRef = 1215317612,

        /// <summary>
        /// 'HeapToFileNoWarnLinkRef' = 1215317582.
        /// </summary>
        HeapToFileNoWarnLinkRef = 1215317582,

        /// <summary>
        /// 'HeapToFilePathLinkRef' = 1213159494.
        /// </summary>
        HeapToFilePathLinkRef = 1213159494,

        /// <summary>
        /// 'HeapToRCFileLinkRef' = 1380140620.
        /// </summary>
        HeapToRCFileLinkRef = 1380140620,

        /// <summary>
        /// 'NodeToExternalFunctionLinkRef' = 1313167430.
        /// </summary>
        NodeToExternalFunctionLinkRef = 1313167430,

        /// <summary>
        /// 'IUseToVILinkRef' = 1230329417.
        /// </summary>
        IUseToVILinkRef = 1230329417,

        /// <summary>
        /// 'PolyIUseToPolyVILinkRef' = 1347768406.
        /// </summary>
        PolyIUseToPolyVILinkRef = 1347768406,

        /// <summary>
        /// 'StaticCallByReferenceToVILinkRef' = 1396921929.
        /// </summary>
        StaticCallByReferenceToVILinkRef = 1396921929,

        /// <summary>
        /// 'StaticVIRefToVILinkRef' = 1398167113.
        /// </summary>
        StaticVIRefToVILinkRef = 1398167113,

        /// <summary>
        /// 'TypedefToCustomControlLinkRef' = 1413759811.
        /// </summary>
        TypedefToCustomControlLinkRef = 1413759811,

        /// <summary>
        /// 'XNodeToXInterface' = 1481529417.
        /// </summary>
        XNodeToXInterface = 1481529417,

        /// <summary>
        /// 'VIToEIOLinkRef' = 1164531314.
        /// </summary>
        VIToEIOLinkRef = 1164531314,

        /// <summary>
        /// 'XNodeToExternalFuncLinkRef' = 1481524550.
        /// </summary>
        XNodeToExternalFuncLinkRef = 1481524550,

        /// <summary>
        /// 'VIToAssemblyLinkRef' = 1145984577.
        /// </summary>
        VIToAssemblyLinkRef = 1145984577,

        /// <summary>
        /// 'VIToCustomControlLinkRef' = 1447641923.
        /// </summary>
        VIToCustomControlLinkRef = 1447641923,

        /// <summary>
        /// 'VIToConditionalCompileSymbolLinkRef' = 1446134595.
        /// </summary>
        VIToConditionalCompileSymbolLinkRef = 1446134595,

        /// <summary>
        /// 'VIToElementalIOLinkRef' = 1164531314.
        /// </summary>
        VIToElementalIOLinkRef = 1164531314,

        /// <summary>
        /// 'VIToFileLinkRef' = 1447642732.
        /// </summary>
        VIToFileLinkRef = 1447642732,

        /// <summary>
        /// 'VIToFileNoWarnLinkRef' = 1447642702.
        /// </summary>
        VIToFileNoWarnLinkRef = 1447642702,

        /// <summary>
        /// 'VIToFilePathLinkRef' = 1447647302.
        /// </summary>
        VIToFilePathLinkRef = 1447647302,

        /// <summary>
        /// 'VIToLibLinkRef' = 1447644226.
        /// </summary>
        VIToLibLinkRef = 1447644226,

        /// <summary>
        /// 'VIToPolyLinkRef' = 1447645270.
        /// </summary>
        VIToPolyLinkRef = 1447645270,

        /// <summary>
        /// 'VIToProgrammaticRetrievalLinkRef' = 1447645266.
        /// </summary>
        VIToProgrammaticRetrievalLinkRef = 1447645266,

        /// <summary>
        /// 'VIToRCFileLinkRef' = 1447645763.
        /// </summary>
        VIToRCFileLinkRef = 1447645763,

        /// <summary>
        /// 'VIToStaticVILinkRef' = 1112757842.
        /// </summary>
        VIToStaticVILinkRef = 1112757842,

        /// <summary>
        /// 'VIToStandardVILinkRef' = 1447646793.
        /// </summary>
        VIToStandardVILinkRef = 1447646793,

        /// <summary>
        /// 'VIToVIWithAdaptiveInplacenessLinkRef' = 1447641430.
        /// </summary>
        VIToVIWithAdaptiveInplacenessLinkRef = 1447641430,

        /// <summary>
        /// 'VIToUDClassAPILinkRef' = 1447645257.
        /// </summary>
        VIToUDClassAPILinkRef = 1447645257,

        /// <summary>
        /// 'VIToXNodeInterfaceLinkRef' = 1447647310.
        /// </summary>
        VIToXNodeInterfaceLinkRef = 1447647310,

        /// <summary>
        /// 'XNodeToVILinkRef' = 1481528905.
        /// </summary>
        XNodeToVILinkRef = 1481528905,

        /// <summary>
        /// 'HeapToEIOLinkRef' = 1215317362.
        /// </summary>
        HeapToEIOLinkRef = 1215317362,

        /// <summary>
        /// 'UDClassDDOToUDClassAPILinkRef' = 1179668553.
        /// </summary>
        UDClassDDOToUDClassAPILinkRef = 1179668553,

        /// <summary>
        /// 'UDClassInheritsLinkRef' = 1212500306.
        /// </summary>
        UDClassInheritsLinkRef = 1212500306,

        /// <summary>
        /// 'DDODefaultDataToUDClassAPILinkRef' = 1145327689.
        /// </summary>
        DDODefaultDataToUDClassAPILinkRef = 1145327689,

        /// <summary>
        /// 'DynInfoToUDClassAPILinkRef' = 1148800845.
        /// </summary>
        DynInfoToUDClassAPILinkRef = 1148800845,

        /// <summary>
        /// 'HeapTypecastToUDClassAPILinkRef' = 1413697609.
        /// </summary>
        HeapTypecastToUDClassAPILinkRef = 1413697609,

        /// <summary>
        /// 'ActiveXBlockDiagramToTypeLibRef' = 1096303700.
        /// </summary>
        ActiveXBlockDiagramToTypeLibRef = 1096303700,

        /// <summary>
        /// 'ActiveXVIToTypeLibRef' = 1096308308.
        /// </summary>
        ActiveXVIToTypeLibRef = 1096308308,

        /// <summary>
        /// 'XNodeToFilePathLinkRef' = 1481524816.
        /// </summary>
        XNodeToFilePathLinkRef = 1481524816,

        /// <summary>
        /// 'GenIUseToGenVILinkRef' = 1196771158.
        /// </summary>
        GenIUseToGenVILinkRef = 1196771158,

        /// <summary>
        /// 'VIToGuidLinkObjLinkRef' = 1447642966
        /// </summary>
        VIToGuidLinkObjLinkRef = VIToGenVILinkRef, // the .NET runner calls VIToGenVILinkRef re-use this same id
        /// <summary>
        /// VIToGuidLinkObjLinkRef is defined as this member, so both names share one value. C#
        /// allows an enum member to refer to a member declared later. Several other pairs in this
        /// enum also share values: VIToEIOLinkRef and VIToElementalIOLinkRef,
        /// HeapToElementalIOLinkRef and HeapToEIOLinkRef, and PolyIUseToPolyVILinkRef and
        /// PIUseToPolyLinkRef. For any shared value, Enum.ToString and Enum.GetName may return
        /// either name. Enum.Parse of either name yields the same value, and Enum.GetValues lists
        /// the value once for each name. A switch statement cannot have separate case labels for
        /// two names with the same value, because the compiler rejects duplicate case constants.
        /// Code that has to tell these link kinds apart therefore cannot do it from this enum value
        /// alone. The values are the raw 32-bit codes read from files and must stay unchanged, and
        /// the list in the ILinkRef.LinkRefType comment repeats them and should be kept in step.
        /// </summary>
        VIToGenVILinkRef = 1447642966,

        /// <summary>
        /// 'IUseToInstantiationVILinkRef' = 1230326102.
        /// </summary>
        IUseToInstantiationVILinkRef = 1230326102,

        /// <summary>
        /// 'VIToInstantiationVILinkRef' = 1447643478.
        /// </summary>
        VIToInstantiationVILinkRef = 1447643478,

        /// <summary>
        /// 'InstantiationVIToGenVILinkRef' = 1230391126.
        /// </summary>
        InstantiationVIToGenVILinkRef = 1230391126,

        /// <summary>
        /// 'PIUseToPolyLinkRef' = 1347768406.
        /// </summary>
        PIUseToPolyLinkRef = 1347768406,

        /// <summary>
        /// 'NodeToCodeInterfaceNodeLinkRef' = 1313032526.
        /// </summary>
        NodeToCodeInterfaceNodeLinkRef = 1313032526,

        /// <summary>
        /// 'NodeToScriptLinkRef' = 1314079570.
        /// </summary>
        NodeToScriptLinkRef = 1314079570,

        /// <summary>
        /// 'HeapToVINamedLinkRef' = 1215321673.
        /// </summary>
        HeapToVINamedLinkRef = 1215321673,

        /// <summary>
        /// 'VIToVINamedLinkRef' = 1448367694.
        /// </summary>
        VIToVINamedLinkRef = 1448367694,

        /// <summary>
        /// 'VIToLibraryDataLinkRef' = 1446136900.
        /// </summary>
        VIToLibraryDataLinkRef = 1446136900,

        /// <summary>
        /// 'HeapToLibraryDataLinkRef' = 1211255876.
        /// </summary>
        HeapToLibraryDataLinkRef = 1211255876,

        /// <summary>
        /// 'HeapToAbsoluteVariableLinkRef' = 1215321714.
        /// </summary>
        HeapToAbsoluteVariableLinkRef = 1215321714,

        /// <summary>
        /// 'HeapToRelativeVariableLinkRef' = 1215321676.
        /// </summary>
        HeapToRelativeVariableLinkRef = 1215321676,

        /// <summary>
        /// 'HeapToXControlInterfaceRef' = 1213743945.
        /// </summary>
        HeapToXControlInterfaceRef = 1213743945,

        /// <summary>
        /// 'DataspaceToDataspaceLinkRef' = 1146307667.
        /// </summary>
        DataspaceToDataspaceLinkRef = 1146307667,

        /// <summary>
        /// 'DataspaceToExternalFunctionLinkRef' = 1146307910.
        /// </summary>
        DataspaceToExternalFunctionLinkRef = 1146307910,

        /// <summary>
        /// 'DataspaceToCodeInterfaceNodeLinkRef' = 1146307406.
        /// </summary>
        DataspaceToCodeInterfaceNodeLinkRef = 1146307406,

        /// <summary>
        /// 'DataspaceToCallByRefLinkRef' = 1146307394.
        /// </summary>
        DataspaceToCallByRefLinkRef = 1146307394,

        /// <summary>
        /// 'DataspaceToStaticVILinkRef' = 1146311510.
        /// </summary>
        DataspaceToStaticVILinkRef = 1146311510,

        /// <summary>
        /// 'VIToMathScriptLinkRef' = 1447644499.
        /// </summary>
        VIToMathScriptLinkRef = 1447644499,

        /// <summary>
        /// 'MathScriptNodeToMathScriptLinkRef' = 1296977235.
        /// </summary>
        MathScriptNodeToMathScriptLinkRef = 1296977235,

        /// <summary>
        /// 'FBoxLineToInstantiationVILinkRef' = 1178749270.
        /// </summary>
        FBoxLineToInstantiationVILinkRef = 1178749270,

        /// <summary>
        /// 'PropNodeItemToUDClassAPILinkRef' = 1347309389.
        /// </summary>
        PropNodeItemToUDClassAPILinkRef = 1347309389,

        /// <summary>
        /// 'VIToAbsoluteVariableLinkRef' = 1447646834.
        /// </summary>
        VIToAbsoluteVariableLinkRef = 1447646834,

        /// <summary>
        /// 'VIToRelativeVariableLinkRef' = 1447646828.
        /// </summary>
        VIToRelativeVariableLinkRef = 1447646828,

        /// <summary>
        /// 'VIToXControlInterfaceRef' = 1447647299.
        /// </summary>
        VIToXControlInterfaceRef = 1447647299,

        /// <summary>
        /// 'VIToXNodeProjectItemLinkRef' = 1482051666.
        /// </summary>
        VIToXNodeProjectItemLinkRef = 1482051666,

        /// <summary>
        /// 'HeapToXNodeProjectItemLinkRef' = 1481134162.
        /// </summary>
        HeapToXNodeProjectItemLinkRef = 1481134162,

        /// <summary>
        /// 'HeapLinkRef' = 1213221970.
        /// </summary>
        HeapLinkRef = 1213221970,

        /// <summary>
        /// 'HeapToVILinkRef' = 1213614418.
        /// </summary>
        HeapToVILinkRef = 1213614418,

        /// <summary>
        /// 'IUseToVIBaseLinkRef' = 1230329410.
        /// </summary>
        IUseToVIBaseLinkRef = 1230329410,

        /// <summary>
        /// 'DataspaceLinkRef' = 1146309714.
        /// </summary>
        DataspaceLinkRef = 1146309714,

        /// <summary>
        /// 'VIToVIBaseLinkRef' = 1112757826.
        /// </summary>
        VIToVIBaseLinkRef = 1112757826,

        /// <summary>
        /// 'VIToVILinkRef' = 1112757833.
        /// </summary>
        VIToVILinkRef = 1112757833,

        /// <summary>
        /// 'ExternalFunctionToLibRef' = 1481005132.
        /// </summary>
        ExternalFunctionToLibRef = 1481005132,

        /// <summary>
        /// 'DataValueRefVIToUDClassAPILinkRef' = 1381388361.
        /// </summary>
        DataValueRefVIToUDClassAPILinkRef = 1381388361,

        /// <summary>
        /// 'CreateOrDestroyRefToUDClassAPILinkRef' = 1146245193.
        /// </summary>
        CreateOrDestroyRefToUDClassAPILinkRef = 1146245193,

        /// <summary>
        /// 'HeapObjToUDClassAPILinkRef' = 1448235081.
        /// </summary>
        HeapObjToUDClassAPILinkRef = 1448235081,

        /// <summary>
        /// 'XControlToXInterfaceRef' = 1480808521.
        /// </summary>
        XControlToXInterfaceRef = 1480808521,

        /// <summary>
        /// 'InstanceVIToOwnerVIRef' = 1230393174.
        /// </summary>
        InstanceVIToOwnerVIRef = 1230393174
    }
}
