namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Parts numbers keep DDOs and scales straight.
  /// </summary>
  public enum PartID : short
  {
    /// <summary>
    /// Values run implicitly from 0 upward, so inserting or removing a member before MaxPart shifts
    /// every code after it. The _unused and reserved members keep their places for that reason.
    /// </summary>
    None = 0,
    Extra,
    FineInc,
    FineDec,
    CoarseInc,
    CoarseDec,
    PixelInc,
    PixelDec,
    Housing,
    Frame,
    NumText,
    StrText,
    RingText,
    ScrollBar,
    RingPict,
    Radix,
    Label,
    Scale,
    XScale,
    YScale,
    OuttaRng,
    BooleanButton,
    BooleanText,
    Thumb,
    SetToDflt,
    Decorat,
    ListBoxContent,
    Marker,
    ContentRect,
    DDOFrame,
    IndexFrame,
    FillHous,
    Legend,
    GraphPalette,
    XFitButton_unused,
    YFitButton_unused,
    XLockButton_unused,
    YLockButton_unused,
    XScrollBar,
    YScrollBar,
    Tick,
    ColorPart,
    GraphPaletteExtra_unused,
    IndCtrlDiff,
    FrameExtra,
    MinTick,
    PixMapPalette,
    SelectButton,
    TextButton,
    EraseButton,
    PenButton,
    SuckerButton,
    BucketButton,
    LineButton,
    RectButton,
    FilledRectButton,
    OvalButton,
    FilledOvalButton,
    Pattern,
    ForeColor,
    BackColor,
    PixMapPaletteExtra,
    ZoomBar,



    /// <summary>
    /// Members continue the same implicit count. Blank lines do not affect the numbering.
    /// </summary>
    BoolTrueLabel,
    BoolFalseLabel,
    UnitLabel,

    Annex,
    OldCursors,
    ZScale,
    ColRamp,
    OutputInd,
    XScaleUnitLabel,
    YScaleUnitLabel,
    ZScaleUnitLabel,

    GraphMoveTool,
    GraphZoomTool,
    GraphCursorTool,
    GraphXFmt_unused,
    GraphYFmt_unused,

    CombBoxButt,
    DiagramIdentifier,

    MenuTitle,
    Caption,
    LVObjRefGlyph,

    ClassSpecifierText,

    kReservedFormerlyAnnex2,

    BoolLight,
    BoolGlyph,
    BoolDivot,
    BoolShadow,

    Tab,
    TabListButton,
    TabLabel,
    TabBG,

    ScaleName,
    kSlideCap,
    DataSocketStatus,

    RefWithSubTypeEntry,
    RefWithSubTypeLoc,
    TabGlyph,
    Grid,

    NumLabel_unused,

    SplitBar,

    MultiYScrollBar,

    GraphViewPort,

    ResizeCosm,

    GraphSplitBar,
    GraphLegendArea,

    LegendSBar,

    PSPStatus,
    TernaryText,
    TernaryButt,
    MultiSegPipeFlange,
    MultiSegPipeElbow,
    MultiSegPipePipe,

    GraphTreeFrame,

    SceneGraphDisp,
    OverflowStatus,

    /// <summary>
    /// MaxPart must stay the last non-DDO member, so it equals one more than the highest ordinary
    /// part and can serve as an upper bound for checks.
    /// </summary>
    MaxPart,        // this should always be the last non-DDO part

    //
    // DDO Parts
    //
    MinDDO = 8000,
    /// <summary>
    /// DDO parts count up from 8000, so DigDisp is 8001 and each later member is one higher.
    /// </summary>
    DigDisp,
    ArrIndex,
    VarDisp,
    ListBoxDisp,
    DataDisp,
    MeasureDataDDO,
    AbsTime,
    Tree,
    RampArr_unused,
    TDDDO,
    CursButtons,
    HiColor,
    LoColor,
    Cursors,
    ScaleLegend,
    Table,
    Tag,
    PageSelector,
    BrowseButton,
    PluginDDOToolPalt,          //Tool palette part of the plug-in datafill control
    PluginDDOInfoString,        //Info string part of the plug-in datafill control
    NewGraphCurs,
    PlotLegend,
    SubdiagramLabel,            //Diagram name ring
    CollectionContent,          //Collection content
    MapRightDiscriminator,      //Map part of right discriminator -- used to determine proper z-order for disabled right discriminator
    MapDownDiscriminator,       //Map part of down discriminator -- used to determine proper z-order for disabled down discriminator
    CollectionSizeLabel,        //Collection size label
    /// <summary>
    /// This is one past the last DDO part, so a DDO part id falls strictly between MinDDO and
    /// MaxDDOPart.
    /// </summary>
    MaxDDOPart
  }
}
