using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{ 
    /// <summary>
    /// Interface for a link ref.
    /// </summary>
    public interface ILinkRef : IEquatable<ILinkRef>
    { 
        /// <summary>
        /// Gets or sets the name of how this link ref is "named" in the classic world.
        /// </summary>
        QualifiedName QualifiedName { get; set; }

        /// <summary>
        /// Gets or sets the path to the destination.
        /// </summary>
        LVPath Path { get; set; }

        /// <summary>
        /// Gets or sets the relative path encoding to the destination.
        /// </summary>
        uint RelativeNameEncoding { get; set; }

        /// <summary>
        /// Gets how exactly the remote object is dependent upon this object.
        /// </summary>
        NationalInstruments.Conversion.Classic.Runner.DependencyType DependencyType { get; }

        /// <summary>
        /// Gets or sets the LinkRefType of this link ref.
        /// It can be 'IUseToProgrammaticRetrievalLinkRef' = 1230327890,
        /// 'HeapToAssemblyLinkRef' = 1145979969,
        /// 'HeapToConditionalCompileLinkRef' = 1211253571',
        /// 'HeapToElementalIOLinkRef' = 1215317362,
        /// 'HeapToFileLinkRef' = 1215317612,
        /// 'HeapToFileNoWarnLinkRef' = 1215317582,
        /// 'HeapToFilePathLinkRef' = 1213159494,
        /// 'HeapToRCFileLinkRef' = 1380140620,
        /// 'NodeToExternalFunctionLinkRef' = 1313167430,
        /// 'IUseToVILinkRef' = 1230329417,
        /// 'PolyIUseToPolyVILinkRef' = 1347768406,
        /// 'StaticCallByReferenceToVILinkRef' = 1396921929,
        /// 'StaticVIRefToVILinkRef' = 1398167113,
        /// 'TypedefToCustomControlLinkRef' = 1413759811,
        /// 'XNodeToXInterface' = 1481529417,
        /// 'VIToEIOLinkRef' = 1164531314,
        /// 'XNodeToExternalFuncLinkRef' = 1481524550,
        /// 'VIToAssemblyLinkRef' = 1145984577,
        /// 'VIToCustomControlLinkRef' = 1447641923,
        /// 'VIToConditionalCompileSymbolLinkRef' = 1446134595,
        /// 'VIToElementalIOLinkRef' = 1164531314,
        /// 'VIToFileLinkRef' = 1447642732,
        /// 'VIToFileNoWarnLinkRef' = 1447642702,
        /// 'VIToFilePathLinkRef' = 1447647302,
        /// 'VIToLibLinkRef' = 1447644226,
        /// 'VIToPolyLinkRef' = 1447645270,
        /// 'VIToProgrammaticRetrievalLinkRef' = 1447645266,
        /// 'VIToRCFileLinkRef' = 1447645763,
        /// 'VIToStaticVILinkRef' = 1112757842,
        /// 'VIToStandardVILinkRef' = 1447646793,
        /// 'VIToVIWithAdaptiveInplacenessLinkRef' = 1447641430,
        /// 'VIToUDClassAPILinkRef' = 1447645257,
        /// 'VIToXNodeInterfaceLinkRef' = 1447647310,
        /// 'XNodeToVILinkRef' = 1481528905,
        /// 'HeapToEIOLinkRef' = 1215317362,
        /// 'UDClassDDOToUDClassAPILinkRef' = 1179668553,
        /// 'UDClassInheritsLinkRef' = 1212500306,
        /// 'DDODefaultDataToUDClassAPILinkRef' = 1145327689,
        /// 'DynInfoToUDClassAPILinkRef' = 1148800845,
        /// 'HeapTypecastToUDClassAPILinkRef' = 1413697609,
        /// 'ActiveXBlockDiagramToTypeLibRef' = 1096303700,
        /// 'ActiveXVIToTypeLibRef' = 1096308308,
        /// 'XNodeToFilePathLinkRef' = 1481524816,
        /// 'GenIUseToGenVILinkRef' = 1196771158,
        /// 'VIToGuidLinkObjLinkRef' = 1447642966,
        /// 'VIToGenVILinkRef' = 1447642966,
        /// 'IUseToInstantiationVILinkRef' = 1230326102,
        /// 'VIToInstantiationVILinkRef' = 1447643478,
        /// 'InstantiationVIToGenVILinkRef' = 1230391126,
        /// 'PIUseToPolyLinkRef' = 1347768406,
        /// 'NodeToCodeInterfaceNodeLinkRef' = 1313032526,
        /// 'NodeToScriptLinkRef' = 1314079570,
        /// 'HeapToVINamedLinkRef' = 1215321673,
        /// 'VIToVINamedLinkRef' = 1448367694,
        /// 'VIToLibraryDataLinkRef' = 1446136900,
        /// 'HeapToLibraryDataLinkRef' = 1211255876,
        /// 'HeapToAbsoluteVariableLinkRef' = 1215321714,
        /// 'HeapToRelativeVariableLinkRef' = 1215321676,
        /// 'HeapToXControlInterfaceRef' = 1213743945,
        /// 'DataspaceToDataspaceLinkRef' = 1146307667,
        /// 'DataspaceToExternalFunctionLinkRef' = 1146307910,
        /// 'DataspaceToCodeInterfaceNodeLinkRef' = 1146307406,
        /// 'DataspaceToCallByRefLinkRef' = 1146307394,
        /// 'DataspaceToStaticVILinkRef' = 1146311510,
        /// 'VIToMathScriptLinkRef' = 1447644499,
        /// 'MathScriptNodeToMathScriptLinkRef' = 1296977235,
        /// 'FBoxLineToInstantiationVILinkRef' = 1178749270,
        /// 'PropNodeItemToUDClassAPILinkRef' = 1347309389,
        /// 'VIToAbsoluteVariableLinkRef' = 1447646834,
        /// 'VIToRelativeVariableLinkRef' = 1447646828,
        /// 'VIToXControlInterfaceRef' = 1447647299,
        /// 'VIToXNodeProjectItemLinkRef' = 1482051666,
        /// 'HeapToXNodeProjectItemLinkRef' = 1481134162,
        /// 'HeapLinkRef' = 1213221970,
        /// 'HeapToVILinkRef' = 1213614418,
        /// 'IUseToVIBaseLinkRef' = 1230329410,
        /// 'DataspaceLinkRef' = 1146309714,
        /// 'VIToVIBaseLinkRef' = 1112757826,
        /// 'VIToVILinkRef' = 1112757833,
        /// 'ExternalFunctionToLibRef' = 1481005132,
        /// 'DataValueRefVIToUDClassAPILinkRef' = 1381388361,
        /// 'CreateOrDestroyRefToUDClassAPILinkRef' = 1146245193,
        /// 'HeapObjToUDClassAPILinkRef' = 1448235081,
        /// 'XControlToXInterfaceRef' = 1480808521,
        /// 'InstanceVIToOwnerVIRef' = 1230393174,
        /// 
        /// </summary>
        LinkRefType LinkRefType { get; set; }
    }
}
