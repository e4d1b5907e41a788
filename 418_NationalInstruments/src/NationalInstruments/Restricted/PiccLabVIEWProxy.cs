/*
 * Defines two enumerations of drawing identifiers. The first lists 3D widget kinds, whose members
 * take implicit values counting up from 0 in declaration order. The second is a table of named
 * image indices with explicit integer values. The Styles3D drawing methods pass members of this
 * table to DrawPicc, and one casts LabTank3D to int for a bounds calculation, so these numbers are
 * what reach the drawing code.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Permissions;


namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Identifiers for Widgets used in the 3D design.
	/// </summary>
	public enum PiccComponentWorks
	{
		/// <summary>
		/// Knob
		/// </summary>
		Knob3D,

		/// <summary>
		/// Push Button
		/// </summary>
		PushButton3D,

		/// <summary>
		/// HorizontalRocker 3D
		/// </summary>
		HorizontalRocker3D,

		/// <summary>
		/// Vertical Toggle 3D
		/// </summary>
		VerticalToggle3D,

		/// <summary>
		/// Tank 3D
		/// </summary>
		Tank3D,

		/// <summary>
		/// Thermometer 3D
		/// </summary>
		Thermometer3D,

		/// <summary>
		/// Meter 3D
		/// </summary>
		Meter3D,

		/// <summary>
		/// Gauge 3D
		/// </summary>
		Gauge3D,

		/// <summary>
		/// Horizontal Slide Switch 3D
		/// </summary>
		HorizontalSlideSwitch3D,

		/// <summary>
		/// Round LED 3D
		/// </summary>
		RoundLED3D,

		/// <summary>
		/// Square LED 3D
		/// </summary>
		SquareLED3D,

		/// <summary>
		/// Text Button 3D
		/// </summary>
		TextButton3D,

		/// <summary>
		/// Vertical Fill Slide 3D
		/// </summary>
		VerticalFillSlide3D,

		/// <summary>
		/// Vertical Pointer Slide 3D
		/// </summary>
		VerticalPointerSlide3D,

		/// <summary>
		/// Horizontal Fill Slide 3D
		/// </summary>
		HorizontalFillSlide3D,

		/// <summary>
		/// Horizontal Pointer Slide 3D
		/// </summary>
		HorizontalPointerSlide3D,

		/// <summary>
		/// Horizontal Progress Bar 3D
		/// </summary>
		HorizontalProgressBar3D,

		/// <summary>
		/// Vertical Progress Bar 3D
		/// </summary>
		VerticalProgressBar3D,

		/// <summary>
		/// Horizontal Graduated Bar 3D
		/// </summary>
		HorizontalGraduatedBar3D,

		/// <summary>
		/// Vertical Graduated Bar 3D
		/// </summary>
		VerticalGraduatedBar3D,

		/// <summary>
		/// Horizontal Toggle 3D
		/// </summary>
		HorizontalToggle3D,

		/// <summary>
		/// Dial 3D
		/// </summary>
		Dial3D,

		/// <summary>
		/// Vertical Rocker 3D
		/// </summary>
		VerticalRocker3D,

		/// <summary>
		/// Vertical Slide Switch 3D
		/// </summary>
		VerticalSlideSwitch3D,

		/// <summary>
		/// Digital Control 3D
		/// </summary>
		DigitalControl3D,

		/// <summary>
		/// Digital Indicator 3D
		/// </summary>
		DigitalIndicator3D,

		/// <summary>
		/// Waveform Graph 3D
		/// </summary>
		WaveformGraph3D
	}

	/// <summary>
	/// Every member carries an explicit number, so adding, removing or reordering members never
	/// renumbers the others, while changing a number changes the image any caller using that name
	/// gets. The values are not contiguous: no names exist for 330 to 391, 393 to 403, 476 to 510
	/// or 512 to 534. An int from a gap can still be cast to this type, but it has no name and
	/// Enum.IsDefined returns false for it.
	/// </summary>
	public enum PiccLabVIEW
	{
		/// <summary>
		/// FirstPiccImage and OutRect share the value 0, so converting 0 back to a string may
		/// produce either name; a range check from FirstPiccImage up to LastPiccImage also admits
		/// the unnamed gap values.
		/// </summary>
		FirstPiccImage = 0,
		/// <summary>
		/// Rectangles start a twelve-entry layout of six styles (Out, In, Flat, BWOut, BWIn,
		/// BWFill) and then the same six with a 2; ovals repeat it, so OutOval = 0 + 12 and
		/// Out2Oval = 12 + 6 = 18.
		/// </summary>
		OutRect = 0,
		InRect = 1,
		FlatRect = 2,
		BWOutRect = 3,
		BWInRect = 4,
		BWFillRect = 5,
		Out2Rect = 6,
		In2Rect = 7,
		Flat2Rect = 8,
		BWOut2Rect = 9,
		BWIn2Rect = 10,
		BWFill2Rect = 11,
		OutOval = 12,
		InOval = 13,
		FlatOval = 14,
		BWOutOval = 15,
		BWInOval = 16,
		BWFillOval = 17,
		Out2Oval = 18,
		In2Oval = 19,
		Flat2Oval = 20,
		BWOut2Oval = 21,
		BWIn2Oval = 22,
		BWFill2Oval = 23,
		OutRectFrame = 24,
		InRectFrame = 25,
		FlatRectFrame = 26,
		OutOvalFrame = 27,
		InOvalFrame = 28,
		FlatOvalFrame = 29,
		FlatSquareRadio = 30,
		FlatRoundRadio = 31,
		FlatCheckBox = 32,
		/// <summary>
		/// Push buttons form an 18-entry block, Round then Square, each with Top, Side and TopSide,
		/// each with 2, 4 and 6, so SquarePushTop2 = 33 + 9 = 42.
		/// </summary>
		RoundPushTop2 = 33,
		RoundPushTop4 = 34,
		RoundPushTop6 = 35,
		RoundPushSide2 = 36,
		RoundPushSide4 = 37,
		RoundPushSide6 = 38,
		RoundPushTopSide2 = 39,
		RoundPushTopSide4 = 40,
		RoundPushTopSide6 = 41,
		SquarePushTop2 = 42,
		SquarePushTop4 = 43,
		SquarePushTop6 = 44,
		SquarePushSide2 = 45,
		SquarePushSide4 = 46,
		SquarePushSide6 = 47,
		SquarePushTopSide2 = 48,
		SquarePushTopSide4 = 49,
		SquarePushTopSide6 = 50,
		LeftSwitch = 51,
		RightSwitch = 52,
		UpSwitch = 53,
		DownSwitch = 54,
		LeftToggle = 55,
		RightToggle = 56,
		UpToggle = 57,
		DownToggle = 58,
		VertCenterToggle = 59,
		HorizCenterToggle = 60,
		LeftTopSlider = 61,
		RightTopSlider = 62,
		UpTopSlider = 63,
		DownTopSlider = 64,
		LeftSideSlider = 65,
		RightSideSlider = 66,
		UpSideSlider = 67,
		DownSideSlider = 68,
		LeftTopSideSlider = 69,
		RightTopSideSlider = 70,
		UpTopSideSlider = 71,
		DownTopSideSlider = 72,
		/// <summary>
		/// Off and On entries alternate, so each On value is its Off value plus one, e.g.
		/// RoundOnLED = 73 + 1.
		/// </summary>
		RoundOffLED = 73,
		RoundOnLED = 74,
		RoundOffStarLED = 75,
		RoundOnStarLED = 76,
		SquareOffLED = 77,
		SquareOnLED = 78,
		SquareOffStarLED = 79,
		SquareOnStarLED = 80,
		OffTopLEDButt = 81,
		OnTopLEDButt = 82,
		OffSideLEDButt = 83,
		OnSideLEDButt = 84,
		OffTopSideLEDButt = 85,
		OnTopSideLEDButt = 86,
		OffTopStarLEDButt = 87,
		OnTopStarLEDButt = 88,
		OffSideStarLEDButt = 89,
		OnSideStarLEDButt = 90,
		OffTopSideStarLEDButt = 91,
		OnTopSideStarLEDButt = 92,
		/// <summary>
		/// Triangles come in fours ordered L, R, U, D for Out, In, Flat, BWOut and BWIn; the BWFill
		/// triangles are listed separately at 279 to 282.
		/// </summary>
		OutLTri = 93,
		OutRTri = 94,
		OutUTri = 95,
		OutDTri = 96,
		InLTri = 97,
		InRTri = 98,
		InUTri = 99,
		InDTri = 100,
		FlatLTri = 101,
		FlatRTri = 102,
		FlatUTri = 103,
		FlatDTri = 104,
		BWOutLTri = 105,
		BWOutRTri = 106,
		BWOutUTri = 107,
		BWOutDTri = 108,
		BWInLTri = 109,
		BWInRTri = 110,
		BWInUTri = 111,
		BWInDTri = 112,
		/// <summary>
		/// Right triangles use the corner order DL, UR, UL, DR instead of the L, R, U, D order
		/// above.
		/// </summary>
		OutDLRightTri = 113,
		OutURRightTri = 114,
		OutULRightTri = 115,
		OutDRRightTri = 116,
		InDLRightTri = 117,
		InURRightTri = 118,
		InULRightTri = 119,
		InDRRightTri = 120,
		FlatDLRightTri = 121,
		FlatURRightTri = 122,
		FlatULRightTri = 123,
		FlatDRRightTri = 124,
		BWOutDLRightTri = 125,
		BWOutURRightTri = 126,
		BWOutULRightTri = 127,
		BWOutDRRightTri = 128,
		BWInDLRightTri = 129,
		BWInURRightTri = 130,
		BWInULRightTri = 131,
		BWInDRRightTri = 132,
		OutLArrowRect = 133,
		OutRArrowRect = 134,
		OutUArrowRect = 135,
		OutDArrowRect = 136,
		InLArrowRect = 137,
		InRArrowRect = 138,
		InUArrowRect = 139,
		InDArrowRect = 140,
		FlatLArrowRect = 141,
		FlatRArrowRect = 142,
		FlatUArrowRect = 143,
		FlatDArrowRect = 144,
		BWOutLArrowRect = 145,
		BWOutRArrowRect = 146,
		BWOutUArrowRect = 147,
		BWOutDArrowRect = 148,
		BWInLArrowRect = 149,
		BWInRArrowRect = 150,
		BWInUArrowRect = 151,
		BWInDArrowRect = 152,
		/// <summary>
		/// Rounded rectangles and both oblong shapes reuse the twelve-entry layout of the rectangle
		/// block.
		/// </summary>
		OutRndRect = 153,
		InRndRect = 154,
		FlatRndRect = 155,
		BWOutRndRect = 156,
		BWInRndRect = 157,
		BWFillRndRect = 158,
		Out2RndRect = 159,
		In2RndRect = 160,
		Flat2RndRect = 161,
		BWOut2RndRect = 162,
		BWIn2RndRect = 163,
		BWFill2RndRect = 164,
		OutVOblong = 165,
		InVOblong = 166,
		FlatVOblong = 167,
		BWOutVOblong = 168,
		BWInVOblong = 169,
		BWFillVOblong = 170,
		Out2VOblong = 171,
		In2VOblong = 172,
		Flat2VOblong = 173,
		BWOut2VOblong = 174,
		BWIn2VOblong = 175,
		BWFill2VOblong = 176,
		OutHOblong = 177,
		InHOblong = 178,
		FlatHOblong = 179,
		BWOutHOblong = 180,
		BWInHOblong = 181,
		BWFillHOblong = 182,
		Out2HOblong = 183,
		In2HOblong = 184,
		Flat2HOblong = 185,
		BWOut2HOblong = 186,
		BWIn2HOblong = 187,
		BWFill2HOblong = 188,
		OutLHalfOval = 189,
		OutRHalfOval = 190,
		OutUHalfOval = 191,
		OutDHalfOval = 192,
		InLHalfOval = 193,
		InRHalfOval = 194,
		InUHalfOval = 195,
		InDHalfOval = 196,
		FlatLHalfOval = 197,
		FlatRHalfOval = 198,
		FlatUHalfOval = 199,
		FlatDHalfOval = 200,
		BWOutLHalfOval = 201,
		BWOutRHalfOval = 202,
		BWOutUHalfOval = 203,
		BWOutDHalfOval = 204,
		BWInLHalfOval = 205,
		BWInRHalfOval = 206,
		BWInUHalfOval = 207,
		BWInDHalfOval = 208,
		BWFillLHalfOval = 209,
		BWFillRHalfOval = 210,
		BWFillUHalfOval = 211,
		BWFillDHalfOval = 212,
		OutHLineRect = 213,
		InHLineRect = 214,
		FlatHLineRect = 215,
		BWOutHLineRect = 216,
		BWInHLineRect = 217,
		OutVLineRect = 218,
		InVLineRect = 219,
		FlatVLineRect = 220,
		BWOutVLineRect = 221,
		BWInVLineRect = 222,
		LBRLine1T = 223,
		RBLLine1T = 224,
		LBRLine2T = 225,
		RBLLine2T = 226,
		LBRLine3T = 227,
		RBLLine3T = 228,
		DoubleFrame = 229,
		SolidBGRect = 230,
		SRefNumFrameRect = 231,
		FlatDoc = 232,
		FillDoc = 233,
		KnobHousing = 234,
		FlatPath = 235,
		FillPath = 236,
		/// <summary>
		/// Outl entries pair BWOut2 and BWIn2 for five shapes in the order Rect, Oval, RndRect,
		/// VOblong, HOblong.
		/// </summary>
		BWOut2OutlRect = 237,
		BWIn2OutlRect = 238,
		BWOut2OutlOval = 239,
		BWIn2OutlOval = 240,
		BWOut2OutlRndRect = 241,
		BWIn2OutlRndRect = 242,
		BWOut2OutlVOblong = 243,
		BWIn2OutlVOblong = 244,
		BWOut2OutlHOblong = 245,
		BWIn2OutlHOblong = 246,
		OutFillRectFrame = 247,
		InFillRectFrame = 248,
		FlatFillRectFrame = 249,
		OutFillOvalFrame = 250,
		InFillOvalFrame = 251,
		FlatFillOvalFrame = 252,
		ClrGraphOut = 253,
		ClrGraphIn = 254,
		XFitGraphOut = 255,
		XFitGraphIn = 256,
		YFitGraphOut = 257,
		YFitGraphIn = 258,
		LockGraphOpen = 259,
		LockGraphClosed = 260,
		FlatDiamond = 261,
		BWFillDiamond = 262,
		DlgButtOff = 263,
		DlgButtOn = 264,
		/// <summary>
		/// Numbering is explicit, so deleting these two would leave every later value unchanged.
		/// </summary>
		piccNotUsed1 = 265,
		piccNotUsed2 = 266,
		SRefNumFrameNoContRect = 267,
		DlgRingBox = 268,
		XFmtGraphOut = 269,
		XFmtGraphIn = 270,
		YFmtGraphOut = 271,
		YFmtGraphIn = 272,
		CursorGraphOut = 273,
		CursorGraphIn = 274,
		ZoomGraphOut = 275,
		ZoomGraphIn = 276,
		PanGraphOut = 277,
		PanGraphIn = 278,
		BWFillLTri = 279,
		BWFillRTri = 280,
		BWFillUTri = 281,
		BWFillDTri = 282,
		VertTankBorder = 283,
		HorizTankBorder = 284,
		Dummy = 285,
		NoImage = 286,
		ButtonIn = 287,
		ButtonOut = 288,
		/// <summary>
		/// The 2D set at 300 to 310 repeats the 3D set's order, so each 2D value is its 3D
		/// counterpart plus 11, e.g. ValveLRect2D = 289 + 11.
		/// </summary>
		ValveLRect3D = 289,
		ValveRRect3D = 290,
		ValveURect3D = 291,
		ValveDRect3D = 292,
		ValveLOval3D = 293,
		ValveROval3D = 294,
		ValveUOval3D = 295,
		ValveDOval3D = 296,
		PumpL3D = 297,
		PumpR3D = 298,
		Motor3D = 299,
		ValveLRect2D = 300,
		ValveRRect2D = 301,
		ValveURect2D = 302,
		ValveDRect2D = 303,
		ValveLOval2D = 304,
		ValveROval2D = 305,
		ValveUOval2D = 306,
		ValveDOval2D = 307,
		PumpL2D = 308,
		PumpR2D = 309,
		Motor2D = 310,
		UpArrow = 311,
		DownArrow = 312,
		RightArrow = 313,
		LeftArrow = 314,
		Hopper = 315,
		HopperNeedle = 316,
		Bin = 317,
		OpenTank = 318,
		Exchanger = 319,
		Furnace = 320,
		Conveyer = 321,
		RotaryFeeder = 322,
		Agitator = 323,
		Compressor = 324,
		CheckValve = 325,
		TankStand = 326,
		TankStand2 = 327,
		AnimMixer = 328,
		PaintRectFg = 329,
		ArrowNeedle = 392,
		/// <summary>
		/// DrawKnobInnerDial and DrawSpindle both draw LabKnobH3D, and GetKnobDialBounds passes the
		/// literal 404, which equals this value but would not follow a renumbering here.
		/// </summary>
		LabKnobH3D = 404,
		LabKnobT3D = 405,
		LabPBL3D = 406,
		LabPBH3D = 407,
		LabPBD3D = 408,
		Dummy4 = 409,
		Dummy5 = 410,
		LabKnobD3D = 411,
		LabFrameID3D = 412,
		LabInc3D = 413,
		LabDec3D = 414,
		LabToggleSU3D = 415,
		LabToggleSD3D = 416,
		LabToggleSUS3D = 417,
		LabToggleSDS3D = 418,
		Dummy6 = 419,
		/// <summary>
		/// DrawTankFillArea draws this image, and GetTankFillAreaBounds passes it cast to int.
		/// </summary>
		LabTank3D = 420,
		/// <summary>
		/// DrawThermometer picks LabThermTop3D for Top, LabTherm3D for FillArea and
		/// LabThermBottom3D for Bottom.
		/// </summary>
		LabTherm3D = 421,
		LabThermTop3D = 422,
		LabThermBottom3D = 423,
		LabMeterF3D = 424,
		LabMeterG3D = 425,
		LabMeterH3D = 426,
		LabGaugeF3D = 427,
		LabFrameO3D = 428,
		/// <summary>
		/// DrawMeter maps Top, Right, Bottom and Left to LabMeterG3D, LabMeterG903D, LabMeterG1803D
		/// and LabMeterG2703D; DrawGaugeDial uses LabGaugeF3D at 427.
		/// </summary>
		LabMeterG903D = 429,
		LabMeterG1803D = 430,
		LabMeterG2703D = 431,
		LabFrameOshortButton3D = 432,
		LabFrameOshortButtonShadow3D = 433,
		Dummy12 = 434,
		LabRockerL3D = 435,
		LabRockerR3D = 436,
		LabSlideT3D = 437,
		LabSlideD3D = 438,
		LabSlideH3D = 439,
		LabSlideT23D = 440,
		LabSquareLED3D = 441,
		LabRockerLS3D = 442,
		LabRockerRS3D = 443,
		LabPBHS3D = 444,
		LabSliderD3D = 445,
		SliderBottom3D = 446,
		SliderTop3D = 447,
		SliderFill3D = 448,
		LabTBH3D = 449,
		LabFrameOshort3D = 450,
		LabFrameIshort3D = 451,
		/// <summary>
		/// DrawSlidePointer draws this image for Left and SliderT23D (455) for Bottom.
		/// </summary>
		LabSliderT3D = 452,
		SliderLeft3D = 453,
		SliderRight3D = 454,
		SliderT23D = 455,
		ToggleL3D = 456,
		ToggleR3D = 457,
		ToggleLS3D = 458,
		ToggleRS3D = 459,
		ProgressBarH3D = 460,
		ProgressBarV3D = 461,
		BubbleProgressBarH3D = 462,
		BubbleProgressBarV3D = 463,
		BoxIncUp3D = 464,
		BoxDecRight3D = 465,
		BoxDecDown3D = 466,
		BoxIncLeft3D = 467,
		/// <summary>
		/// The four P entries repeat the four before them in the same order, so each is its
		/// counterpart plus 4.
		/// </summary>
		BoxIncUpP3D = 468,
		BoxDecRightP3D = 469,
		BoxDecDownP3D = 470,
		BoxIncLeftP3D = 471,
		ArrowUp3D = 472,
		ArrowRight3D = 473,
		ArrowDown3D = 474,
		ArrowLeft3D = 475,
		BoxShadow3D = 511,
		LabTextButtonFrame3D = 535,
		LabTextButtonFrameDown3D = 536,
		FolderRectOff3D = 537,
		FolderRectOn3D = 538,
		FolderRectOffT3D = 539,
		FolderRectOnT3D = 540,
		ChiseledDlgSeparator = 541,
		AntiAliasedLine = 542,
		LabComboBoxButtonIn = 543,
		LabComboBoxButtonOut = 544,
		LabRockerVertThumbTop = 545,
		LabRockerVertThumbBottom = 546,
		LabRockerVertDivot = 547,
		LabRockerVertShadowTop = 548,
		LabRockerVertShadowBottom = 549,
		LabSlideSwitchVertThumbTop = 550,
		LabSlideSwitchVertDivot = 551,
		LabSlideSwitchVertHousing = 552,
		LabSlideSwitchVertThumbBottom = 553,
		LabRectDivot3D = 554,
		LabRoundedRectDivot3D = 555,
		/// <summary>
		/// Model valves list Rect then Bow, each in Left, Top, Right, Bottom order, unlike the L,
		/// R, U, D order used earlier.
		/// </summary>
		ModelLabRectValveLeft = 556,
		ModelLabRectValveTop = 557,
		ModelLabRectValveRight = 558,
		ModelLabRectValveBottom = 559,
		ModelLabBowValveLeft = 560,
		ModelLabBowValveTop = 561,
		ModelLabBowValveRight = 562,
		ModelLabBowValveBottom = 563,
		LabAtTankTop = 564,
		/// <summary>
		/// LastPiccImage sits one above LabAtTankTop; an image numbered 565 or higher would not
		/// fall below it.
		/// </summary>
		LastPiccImage = 565,
	}
}
