#pragma warning disable 1591
using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile
{
    /// <summary>
    /// This enumeration lists resourceType ids that can exist in a resource file.
    /// </summary>
    [ClassicSource("//labview/branches/2014/dev/source/include/LabVIEW/restypes.h#7")]
    internal enum ResourceTypeFourLetterId
    {
        /// <summary>
        /// Each value is the raw 32-bit resource type code read from a resource file and compared
        /// as an int. A code that matches no member still casts to this enum and has no name, so
        /// code that switches on these values needs a default branch.
        /// </summary>
        PrimitiveDiagramObjectHelp = 1313817672,
        PrimitiveErrorHelp = 1163022920,
        PrimitiveDialogHelp = 1145849672,
        PrimitiveExamplesHelp = 1313817927,
        BMap = 1651335536,
        WinDIB = 1464092994,
        Cursor = 1129665107,
        ACur = 1633908082,
        Picture = 1346978644, 
        LVPicture = 1146308941,
        EMF = 1464159558,
        PNG = 1347307337,
        MNG = 1296975689,
        ColorTable16 = 876757844, 
        ColorTable256 = 943866708,
        itable4 = 876759380, 
        itable8 = 943868244,
        ConsolidatedVISrcTypes = 1447253072,
        ConsolidatedVIObjTypes = 1447253071,
        Platform = 1347174740,
        StdNum = 1397642573,
        StdListBox = 1397506648,
        DDOD = 1145327428,
        Label = 1281450604,
        MultiLabel = 1296851564,
        Cosm = 1131377517,
        MultiCosm = 1296265075,
        BigMultiCosm = 1111715699,
        Scale = 1399021932, 
        StdGraph = 1198678374, 
        DialogScript2 = 1145849650,
        Dialog3 = 1145849651, 
        StdTable = 1415668332, 
        StdRefnum = 1382377038, 
        Tag = 1415669571, 
        SelLabel = 1397514860, 
        SLabOwner = 1397514831, 
        StdMeasureData = 1299399796,
        TabControl = 1415668291,
        TabArray = 1415668289, 
        /// <summary>
        /// Files saved by versions before 12.0 use a different code for this resource, so those
        /// files will not match this member.
        /// </summary>
        Grid = 1198680420, // used to be 'tabl' with lv version < 12.0
        BaseTableControl = 1112826476,
        BaseListBox = 1112302200,
        /// <summary>
        /// Files saved by versions before 12.0 use a different code, so they will not match this
        /// member.
        /// </summary>
        TreeControl = 1416783205, // used to be 'tlst' with lv version < 12.0 
        RadioCluster = 1382114371,
        /// <summary>
        /// Files saved by versions before 12.0 use a different code, so they will not match this
        /// member.
        /// </summary>
        Splitter = 1399876724, // used to be 'SPTr' with lv version < 12.0
        Pane = 1348562533,
        Cluster = 1131181427,
        IntegerToDataTestControl = 1228031043,
        Colors = 1129075235,
        AppPalette = 1346456660,
        Icon = 1229147982,
        Large1BitIcon = 1229147683,
        Large4BitIcon = 1768123444, 
        Large8BitIcon = 1768123448,
        Small1BitIcon = 1768125219,
        Small4BitIcon = 1768125236,
        Small8BitIcon = 1768125240, 
        Picc = 1346978627,
        LVSB = 1280725826,
        RTMenu = 1381256526,
        /// <summary>
        /// This value is the same as VIRTMPath. Enum.ToString may return either name for it, and a
        /// switch cannot have separate cases for both.
        /// </summary>
        RTMenuPath = 1381256528,
        String = 1398034976,
        StringList = 1398034979,
        LStrList = 1280529443,
        PathList = 1347700771,
        Data = 1145132097,
        Flag = 1179402567,
        LString = 1398035015,
        MenuItem = 1296659565,
        DataNameList = 1145990435,
        HelpDBStringList = 1212441123,
        TDList = 1413763107,
        Version = 1986359923,
        PaletteMenu = 1346456653,
        ADir = 1095002482,
        CompFile = 1129337414,
        ZCompFile = 1514361414,
        UncompFile = 1430475334,
        Print = 1347572768,
        PrintMargin = 1347240274,
        ExtList = 1163416652,
        HObjList = 1213153866,
        CPStrHand = 1129337684,
        FilterList = 1178879564,
        RectList = 1382249507,
        CloneMap = 1129074253,
        PaletteMenu2 = 1347177778,
        ListOfPaths = 1280332872,
        Path = 1346458696,
        Language = 1279348295,
        OMId = 1330465124,
        Checkout = 1129272660,
        MDTControlType = 1296323651,
        VILink = 1279882857,
        FPHeap = 1179666512,
        FPHeapLink = 1279878768,
        DataSocketList = 1148405068,
        PSPList = 1349731660,
        SaveRecord = 1280725842,
        LibName = 1279869518,
        VerboseFPHeap = 1179666516,
        XmlFPHeap = 1179666520,
        BinaryFPHeap = 1179666498,
        Binary2FPHeap = 1179666530,
        Binary3FPHeap = 1179666531,
        VerboseBDHeap = 1111771220,
        XmlBDHeap = 1111771224,
        BinaryBDHeap = 1111771202,
        Binary2BDHeap = 1111771234,
        Binary3BDHeap = 1111771235,
        FPSizeEstimate = 1179669317,
        BDSizeEstimate = 1111774021,
        BigSavingsFPLinkPatch = 1279676496,
        BigSavingsBDLinkPatch = 1279411280,
        MaxUID = 1297434948,
        ExpressionInfo = 1163415634,
        BDHeap = 1111771216,
        BDHeapLink = 1279877732,
        BDHeapPwd = 1111773271,
        VICode = 1447641924,
        DefaultDS = 1145455699,
        DSLink = 1279878259,
        CPTM = 1129337933,
        ConnectorPaneTypeMap = 1129270864,
        CPCT = 1129333588, 
        ConnPaneCT = 1129333554,
        CPDI = 1129333833, 
        ConnPaneDI = 1129333810, 
        PolyShort = 1129337680, 
        ConnectorPane = 1129333070, 
        SortedCPAN = 1129337679, 
        DSTM = 1146311757,
        NewDSTM  = 1414346800,
        FPTypeDescriptor = 1179669572,
        ConnectorPaneMap = 1129336176,
        DataLogRec = 1145848914, 
        DataLogPath = 1145850960,
        SubrLink = 1279882082,
        History = 1212765012, 
        HistBinary = 1212303694, 
        HistBuf = 1212306758,
        DialogHelp = 1145588816,
        VIHelpPath = 1212960848,
        VIHelpTag = 1212960852,
        VIHelpExamples = 1212960856,
        TypeHeap = 1146374224,
        /// <summary>
        /// Same value as RTMenuPath, so the two names cannot be told apart at run time.
        /// </summary>
        VIRTMPath = 1381256528,
        VIWinTitle = 1414091852,
        BDTags = 1111774291, 
        FPTags = 1179669587, 
        VITags = 1447646291,
        VIInstance = 1447644755,
        VIMethSignature = 1447644499,
        SyntaxCheckerSignature = 1396921170,
        RTSignature = 1381258055,
        FTab = 1179926850,
        Txt = 1414686051,
        FPHeapRect = 1179669076,
        /// <summary>
        /// These members are kept only so their codes are recognized, and nothing here gives them a
        /// meaning. Keep the values exactly as they are.
        /// </summary>
        Unknown1 = 1381189956,      // Not sure what these are, but they
        Unknown2 = 1213156720,      // are needed to create new VIs, given lvclasse.llb
        Conglomerate = 1128747603,  // Place to put different things (FP VI Bins)
        SRNO = 1397902927,          // Not sure what this resource is for.
        TMLP = 1414352972,          // Not sure what this resource is for.
        OBSG = 1329746759,          // Not sure what this resource is for.
        CCST = 1128485716,          // Not sure what this resource is for.
        GCDI = 1195590729,          // Not sure what this resource is for.
        IPSR = 1230000978,          // Not sure what this resource is for.
        NUID = 1314212164, 
        SUID = 1398098244,
        BNID = 1112426820,
        GCPR = 1195593810,
        /// <summary>
        /// The comment marks this resource as belonging to versions before 12.0.
        /// </summary>
        BKMK = 1112231243, // bookmark, with lv version < 12.0
        /// <summary>
        /// A VI's stored password (read by Password.ParsePassword). Its code is not in the tree: the next free value.
        /// </summary>
        Password = 1986359924
    }
}
#pragma warning restore 1591
