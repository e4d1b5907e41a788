using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;


namespace NationalInstruments.CWIMAQControls {
#region ENUMERATIONS

	#region CWIMAQSubPixelAccuracyValues

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQSubPixelAccuracyValues"]/docs/*'/>
	public enum CWIMAQSubPixelAccuracyValues {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelNone"]/docs/*'/>
		cwimaqSubPixelNone = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneHalf"]/docs/*'/>
		/// <summary>
		/// Each member's numeric value is passed unchanged across the COM boundary, so renumbering
		/// or reordering any member changes what the library receives. Apart from None, the value
		/// is the denominator minus two. For example, OneHalf is 1 (2 - 2) and OneTwelveth is 11
		/// (12 - 2). Code that turns a denominator into a member must subtract 2 and keep the
		/// result within 1 to 11.
		/// </summary>
		cwimaqSubPixelOneHalf = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneThird"]/docs/*'/>
		cwimaqSubPixelOneThird = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneFourth"]/docs/*'/>
		cwimaqSubPixelOneFourth = 3, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneFifth"]/docs/*'/>
		cwimaqSubPixelOneFifth = 4, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneSixth"]/docs/*'/>
		cwimaqSubPixelOneSixth = 5, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneSeventh"]/docs/*'/>
		cwimaqSubPixelOneSeventh = 6, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneEighth"]/docs/*'/>
		cwimaqSubPixelOneEighth = 7, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneNinth"]/docs/*'/>
		cwimaqSubPixelOneNinth = 8, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneTenth"]/docs/*'/>
		cwimaqSubPixelOneTenth = 9, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneEleventh"]/docs/*'/>
		cwimaqSubPixelOneEleventh = 10, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSubPixelOneTwelveth"]/docs/*'/>
		/// <summary>
		/// This is the largest named value. Casting 12 or above compiles without error but gives a
		/// value with no name here.
		/// </summary>
		cwimaqSubPixelOneTwelveth = 11
	}

	#endregion


	#region CWIMAQSymmetryOperations

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQSymmetryOperations"]/docs/*'/>
	public enum CWIMAQSymmetryOperations {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSymmetryHorizontal"]/docs/*'/>
		cwimaqSymmetryHorizontal = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSymmetryVertical"]/docs/*'/>
		/// <summary>
		/// The values run 0 to 4 with no gaps, so a cast from an int in that range always lands on
		/// a named member.
		/// </summary>
		cwimaqSymmetryVertical = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSymmetryCentral"]/docs/*'/>
		cwimaqSymmetryCentral = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSymmetryDiagonal1"]/docs/*'/>
		cwimaqSymmetryDiagonal1 = 3, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSymmetryDiagonal2"]/docs/*'/>
		cwimaqSymmetryDiagonal2 = 4
	}

	#endregion


	#region CWIMAQTextAlignments

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTextAlignments"]/docs/*'/>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum CWIMAQTextAlignments {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextAlignmentLeft"]/docs/*'/>
		cwimaqTextAlignmentLeft = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextAlignmentCenter"]/docs/*'/>
		/// <summary>
		/// The alignment values are sequential from 0 and are passed over COM unchanged. They must
		/// match the numbering the control expects, not the declaration order.
		/// </summary>
		cwimaqTextAlignmentCenter = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextAlignmentRight"]/docs/*'/>
		cwimaqTextAlignmentRight = 2
	}

	#endregion


	#region CWIMAQTextFillModes

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTextFillModes"]/docs/*'/>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum CWIMAQTextFillModes {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillModeWhite"]/docs/*'/>
		cwimaqFillModeWhite = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillModeBlack"]/docs/*'/>
		/// <summary>
		/// The fill modes are separate choices numbered 0 to 4, not bit flags. Combining them with
		/// bitwise OR gives another mode's value. For example, Black (1) | Inverted (2) equals
		/// BlackOnWhite (3).
		/// </summary>
		cwimaqFillModeBlack = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillModeInverted"]/docs/*'/>
		cwimaqFillModeInverted = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillModeBlackOnWhite"]/docs/*'/>
		cwimaqFillModeBlackOnWhite = 3, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillModeWhiteOnBlack"]/docs/*'/>
		cwimaqFillModeWhiteOnBlack = 4
	}

	#endregion


	#region CWIMAQTextStyles

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTextStyles"]/docs/*'/>
	public enum CWIMAQTextStyles {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextStyleNormal"]/docs/*'/>
		cwimaqTextStyleNormal = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextStyleBold"]/docs/*'/>
		/// <summary>
		/// The style values other than Normal are distinct single bits, so they can be combined
		/// with bitwise OR. For example, Bold | Italic is 3 and Bold | Underline is 5, and each
		/// combination decodes back to its parts.
		/// </summary>
		cwimaqTextStyleBold = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextStyleItalic"]/docs/*'/>
		/// <summary>
		/// Italic is bit 1 (value 2). Any mask that includes it has the 2 bit set, so test it with
		/// (style &amp; Italic) != 0 rather than equality.
		/// </summary>
		cwimaqTextStyleItalic = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextStyleUnderline"]/docs/*'/>
		/// <summary>
		/// Underline is bit 2 (value 4). Bold | Italic | Underline gives 7.
		/// </summary>
		cwimaqTextStyleUnderline = 4, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTextStyleStrikeout"]/docs/*'/>
		/// <summary>
		/// Strikeout is bit 3 (value 8). All four style bits together give 15, the largest
		/// meaningful mask. Normal is 0, so it is the absence of every bit and cannot be detected
		/// with a bitwise AND test.
		/// </summary>
		cwimaqTextStyleStrikeout = 8
	}

	#endregion


	#region CWIMAQTIFFCompressionMethods

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTIFFCompressionMethods"]/docs/*'/>
	public enum CWIMAQTIFFCompressionMethods {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTIFFCompressionNone"]/docs/*'/>
		cwimaqTIFFCompressionNone = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTIFFCompressionJPEG"]/docs/*'/>
		/// <summary>
		/// The compression values are plain sequential codes from 0 to 3, not flags. Exactly one
		/// method is chosen per value.
		/// </summary>
		cwimaqTIFFCompressionJPEG = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTIFFCompressionRunLength"]/docs/*'/>
		/// <summary>
		/// The value must stay 2, because the library reads the integer, not the name.
		/// </summary>
		cwimaqTIFFCompressionRunLength = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTIFFCompressionZip"]/docs/*'/>
		/// <summary>
		/// This is the highest compression code. Values above 3 have no name in this enum.
		/// </summary>
		cwimaqTIFFCompressionZip = 3
	}

	#endregion


	#region CWIMAQTriggerActions

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTriggerActions"]/docs/*'/>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum CWIMAQTriggerActions {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerNone"]/docs/*'/>
		cwimaqTriggerNone = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerCapture"]/docs/*'/>
		/// <summary>
		/// The trigger actions are sequential codes from 0 to 8 and are mutually exclusive. They
		/// must not be combined with OR. For example, Capture (1) | DriveAqDone (2) equals
		/// DriveAqInProgress (3).
		/// </summary>
		cwimaqTriggerCapture = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerDriveAqDone"]/docs/*'/>
		/// <summary>
		/// The Drive values occupy 2 through 8. A range check of value &gt;= 2 singles them out
		/// only while the numbering stays as shown.
		/// </summary>
		cwimaqTriggerDriveAqDone = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerDriveAqInProgress"]/docs/*'/>
		cwimaqTriggerDriveAqInProgress = 3, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerDriveAsserted"]/docs/*'/>
		cwimaqTriggerDriveAsserted = 4, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerDriveUnasserted"]/docs/*'/>
		cwimaqTriggerDriveUnasserted = 5, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerDriveHsync"]/docs/*'/>
		cwimaqTriggerDriveHsync = 6, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerDriveVsync"]/docs/*'/>
		cwimaqTriggerDriveVsync = 7, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerDrivePixelClock"]/docs/*'/>
		/// <summary>
		/// This is the largest trigger action value. Adding a member after it must not shift the
		/// existing numbers.
		/// </summary>
		cwimaqTriggerDrivePixelClock = 8
	}

	#endregion


	#region CWIMAQTriggerLines

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTriggerLines"]/docs/*'/>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum CWIMAQTriggerLines {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineRTSI0"]/docs/*'/>
		cwimaqTriggerLineRTSI0 = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineRTSI1"]/docs/*'/>
		/// <summary>
		/// Each RTSI member's value equals its line index, so RTSIn is n for n from 0 to 6.
		/// </summary>
		cwimaqTriggerLineRTSI1 = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineRTSI2"]/docs/*'/>
		cwimaqTriggerLineRTSI2 = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineRTSI3"]/docs/*'/>
		cwimaqTriggerLineRTSI3 = 3, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineRTSI4"]/docs/*'/>
		cwimaqTriggerLineRTSI4 = 4, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineRTSI5"]/docs/*'/>
		cwimaqTriggerLineRTSI5 = 5, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineRTSI6"]/docs/*'/>
		cwimaqTriggerLineRTSI6 = 6, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineEXT0"]/docs/*'/>
		/// <summary>
		/// Each EXT member's value is its index plus 7. For example, EXT0 is 7 and EXT3 is 10.
		/// Converting an external line index to a member therefore needs the offset of 7, not a
		/// direct cast.
		/// </summary>
		cwimaqTriggerLineEXT0 = 7, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineEXT1"]/docs/*'/>
		cwimaqTriggerLineEXT1 = 8, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineEXT2"]/docs/*'/>
		cwimaqTriggerLineEXT2 = 9, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerLineEXT3"]/docs/*'/>
		/// <summary>
		/// This is the last trigger line. Valid values are 0 to 10, and casting 11 or more gives an
		/// unnamed value.
		/// </summary>
		cwimaqTriggerLineEXT3 = 10
	}

	#endregion


	#region CWIMAQTriggerPolarities

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTriggerPolarities"]/docs/*'/>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum CWIMAQTriggerPolarities {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerActiveHigh"]/docs/*'/>
		cwimaqTriggerActiveHigh = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTriggerActiveLow"]/docs/*'/>
		/// <summary>
		/// There are only two polarities, 0 and 1, so an int outside that range has no matching
		/// name here.
		/// </summary>
		cwimaqTriggerActiveLow = 1
	}

	#endregion


	#region CWIMAQTwoEdgePolarities

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQTwoEdgePolarities"]/docs/*'/>
	public enum CWIMAQTwoEdgePolarities {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTwoEdgePolarityNone"]/docs/*'/>
		cwimaqTwoEdgePolarityNone = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTwoEdgePolarityRisingFalling"]/docs/*'/>
		/// <summary>
		/// Each code names an ordered pair of edge polarities, and the order matters. RisingFalling
		/// (1) and FallingRising (2) are different choices.
		/// </summary>
		cwimaqTwoEdgePolarityRisingFalling = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTwoEdgePolarityFallingRising"]/docs/*'/>
		/// <summary>
		/// Like the other members, this code is sequential and not a flag, so OR-ing members
		/// produces a different code rather than a combination.
		/// </summary>
		cwimaqTwoEdgePolarityFallingRising = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTwoEdgePolarityRisingRising"]/docs/*'/>
		cwimaqTwoEdgePolarityRisingRising = 3, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqTwoEdgePolarityFallingFalling"]/docs/*'/>
		/// <summary>
		/// The codes run 0 to 4. None is 0, so a default-initialized field of this type means no
		/// polarity.
		/// </summary>
		cwimaqTwoEdgePolarityFallingFalling = 4
	}

	#endregion


	#region CWIMAQVerticalTextAlignments

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQVerticalTextAlignments"]/docs/*'/>
	public enum CWIMAQVerticalTextAlignments {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqVerticalTextAlignmentBottom"]/docs/*'/>
		cwimaqVerticalTextAlignmentBottom = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqVerticalTextAlignmentTop"]/docs/*'/>
		/// <summary>
		/// Bottom is 0, so a default-initialized value of this type is Bottom, not Top.
		/// </summary>
		cwimaqVerticalTextAlignmentTop = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqVerticalTextAlignmentBaseline"]/docs/*'/>
		/// <summary>
		/// This is the largest vertical alignment value. The numbering differs from
		/// CWIMAQTextAlignments, so an int must not be copied between the two enums and expected to
		/// keep its meaning.
		/// </summary>
		cwimaqVerticalTextAlignmentBaseline = 2
	}

	#endregion


	#region CWIMAQView3DDirections

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQView3DDirections"]/docs/*'/>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum CWIMAQView3DDirections {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqView3DNorthWest"]/docs/*'/>
		cwimaqView3DNorthWest = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqView3DSouthWest"]/docs/*'/>
		/// <summary>
		/// The four directions are sequential from 0 to 3. Code that steps through them, for
		/// example with (d + 1) % 4, relies on that contiguous numbering.
		/// </summary>
		cwimaqView3DSouthWest = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqView3DSouthEast"]/docs/*'/>
		cwimaqView3DSouthEast = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqView3DNorthEast"]/docs/*'/>
		/// <summary>
		/// This is the last direction. Values of 4 and above are not named.
		/// </summary>
		cwimaqView3DNorthEast = 3
	}

	#endregion


	#region CWIMAQViewerBackgroundFillStyles

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQViewerBackgroundFillStyles"]/docs/*'/>
	public enum CWIMAQViewerBackgroundFillStyles {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillStyleSolid"]/docs/*'/>
		cwimaqFillStyleSolid = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillStyleHatch"]/docs/*'/>
		/// <summary>
		/// The numbering skips 1, so Hatch is 2 and not 1. A cast from 1 compiles but produces an
		/// unnamed fill style, and code that treats the values as contiguous indices will misalign.
		/// </summary>
		cwimaqFillStyleHatch = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqFillStyleDefault"]/docs/*'/>
		/// <summary>
		/// Default is 3. It follows Hatch with the gap at 1 kept, so these values must not be
		/// renumbered to close the gap.
		/// </summary>
		cwimaqFillStyleDefault = 3
	}

	#endregion


	#region CWIMAQViewerBackgroundHatchStyles

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQViewerBackgroundHatchStyles"]/docs/*'/>
	public enum CWIMAQViewerBackgroundHatchStyles {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqHatchStyleHorizontal"]/docs/*'/>
		cwimaqHatchStyleHorizontal = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqHatchStyleVertical"]/docs/*'/>
		/// <summary>
		/// The hatch styles are contiguous from 0 to 5 and are used as the HatchStyle argument of
		/// HatchBackground.
		/// </summary>
		cwimaqHatchStyleVertical = 1, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqHatchStyleForwardDiagonal"]/docs/*'/>
		cwimaqHatchStyleForwardDiagonal = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqHatchStyleBackwardDiagonal"]/docs/*'/>
		cwimaqHatchStyleBackwardDiagonal = 3, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqHatchStyleCross"]/docs/*'/>
		cwimaqHatchStyleCross = 4, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqHatchStyleCrossHatch"]/docs/*'/>
		/// <summary>
		/// This is the largest hatch style. Casting a value above 5 gives an unnamed style.
		/// </summary>
		cwimaqHatchStyleCrossHatch = 5
	}

	#endregion


	#region CWIMAQViewerFrameStyles

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQViewerFrameStyles"]/docs/*'/>
	public enum CWIMAQViewerFrameStyles {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqViewerFrameClassic"]/docs/*'/>
		cwimaqViewerFrameClassic = 0, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqViewerFrame3D"]/docs/*'/>
		/// <summary>
		/// Classic is 0, so it is the default value of a field of this type.
		/// </summary>
		cwimaqViewerFrame3D = 1
	}

	#endregion


	#region CWIMAQViewerSettings

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQViewerSettings"]/docs/*'/>
	public enum CWIMAQViewerSettings {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSettingShowScrollbars"]/docs/*'/>
		cwimaqSettingShowScrollbars = 2097152, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSettingShowImageInfo"]/docs/*'/>
		/// <summary>
		/// ShowImageInfo is 2^22 (4194304), the next bit above ShowScrollbars. Combining the two
		/// gives 6291456.
		/// </summary>
		cwimaqSettingShowImageInfo = 4194304, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqSettingShowToolInfo"]/docs/*'/>
		/// <summary>
		/// ShowToolInfo is 2^23 (8388608). All three settings together give 14680064. Test an
		/// individual setting with a bitwise AND, not with equality.
		/// </summary>
		cwimaqSettingShowToolInfo = 8388608
	}

	#endregion


	#region CWIMAQViewerTools

	/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="CWIMAQViewerTools"]/docs/*'/>
	public enum CWIMAQViewerTools {
		/// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqToolPan"]/docs/*'/>
		cwimaqToolPan = 2, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqToolZoom"]/docs/*'/>
		/// <summary>
		/// Zoom is 2^2, so Pan | Zoom is 6 and both bits can be recovered.
		/// </summary>
		cwimaqToolZoom = 4, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqToolSelection"]/docs/*'/>
		/// <summary>
		/// Selection is 2^17 (131072). It is far from the low tool bits, so the values are not
		/// contiguous and must not be treated as indices.
		/// </summary>
		cwimaqToolSelection = 131072, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqContextSensitiveTools"]/docs/*'/>
		/// <summary>
		/// ContextSensitiveTools is 2^20 (1048576). It does not overlap any other value in this
		/// enum.
		/// </summary>
		cwimaqContextSensitiveTools = 1048576, /// <include file='SharedDocs.xml' path='ClassAPI/ClassItem[@name="cwimaqZoomToFit"]/docs/*'/>
		/// <summary>
		/// ZoomToFit is 2^25 (33554432). It does not overlap the other tool bits, or the
		/// CWIMAQViewerSettings bits from 2^21 to 2^23, so values from both enums could share one
		/// mask without collisions.
		/// </summary>
		cwimaqZoomToFit = 33554432
	}

	#endregion

#endregion

#region CLASSES

	#region class CWIMAQStraightEdgesClass

	/// <summary>
	/// The CWIMAQStraightEdgesClass type represents the CWIMAQStraightEdges Class. Use the 
	/// CoClass when you are using methods in the interface. You can also query the CoClass 
	/// for other interfaces, although they will throw a <see cref="System.InvalidCastException"/> 
	/// if the coclass does not support the interface.
	/// </summary>
	/// <remarks>
	/// <note type="inheritinfo">CWIMAQStraightEdgesClass also exposes:
	/// <list type="bullet"><item><description>Methods from interface <see cref="_CWIMAQStraightEdges"/></description></item></list></note>
	/// </remarks>
	/// <seealso cref="CWIMAQStraightEdges"/>
	/// <seealso cref="_CWIMAQStraightEdges"/>
	[ComImport()]
	[Guid("0E6BB139-70A7-4C0D-BF8A-C83E04320505")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[DefaultMember("Item")]
	public class CWIMAQStraightEdgesClass : _CWIMAQStraightEdges, CWIMAQStraightEdges, System.Collections.IEnumerable {

		/// <summary>
		/// Item Method.
		/// The VB COM SDK shows the following signature:
		/// Function Item(Index As Integer) As CWIMAQStraightEdge
		/// </summary>
		/// <param name="Item">[in] </param>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0)]
		public virtual extern CWIMAQStraightEdge Item([In, MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// GetEnumerator Method.
		/// The VB COM SDK shows the following signature:
		/// Function _NewEnum() As IEnumVARIANT
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		[DispId(-4)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Remove Method.
		/// The VB COM SDK shows the following signature:
		/// Sub Remove(Element As Variant)
		/// </summary>
		/// <param name="Element">[in] </param>
		[DispId(0x101)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);

		/// <summary>
		/// RemoveAll Method.
		/// The VB COM SDK shows the following signature:
		/// Sub RemoveAll()
		/// </summary>
		[DispId(0x103)]
		public virtual extern void RemoveAll();

		/// <summary>
		/// Add Method.
		/// The VB COM SDK shows the following signature:
		/// Function Add([NumItems As Variant = 1]) As CWIMAQStraightEdge
		/// </summary>
		/// <param name="NumItems">[in, optional] </param>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x200)]
		public virtual extern CWIMAQStraightEdge Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	#endregion

	#region class CWIMAQStructuringElementClass

	/// <summary>
	/// The CWIMAQStructuringElementClass type represents the CWIMAQStructuringElement Class. Use the 
	/// CoClass when you are using methods in the interface. You can also query the CoClass 
	/// for other interfaces, although they will throw a <see cref="System.InvalidCastException"/> 
	/// if the coclass does not support the interface.
	/// </summary>
	/// <remarks>
	/// <note type="inheritinfo">CWIMAQStructuringElementClass also exposes:
	/// <list type="bullet"><item><description>Methods from interface <see cref="_CWIMAQStructuringElement"/></description></item></list></note>
	/// </remarks>
	/// <seealso cref="CWIMAQStructuringElement"/>
	/// <seealso cref="_CWIMAQStructuringElement"/>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B32CB170-400C-11D1-B5F5-00A024D63828")]
	public class CWIMAQStructuringElementClass : _CWIMAQStructuringElement, CWIMAQStructuringElement {

		/// <summary>
		/// SetSize Method.
		/// The VB COM SDK shows the following signature:
		/// Sub SetSize(Width As Long, Height As Long)
		/// </summary>
		/// <param name="Width">[in] </param>
		/// <param name="Height">[in] </param>
		[DispId(0x00000004)]
		public virtual extern void SetSize(int Width, int Height);
	}

	#endregion

	#region class CWIMAQTextOptionsClass

	/// <summary>
	/// The CWIMAQTextOptionsClass type represents the CWIMAQTextOptions Class. Use the 
	/// CoClass when you are using methods in the interface. You can also query the CoClass 
	/// for other interfaces, although they will throw a <see cref="System.InvalidCastException"/> 
	/// if the coclass does not support the interface.
	/// </summary>
	/// <remarks>
	/// <note type="inheritinfo">CWIMAQTextOptionsClass also exposes:
	/// <list type="bullet"><item><description>Properties from interface <see cref="_CWIMAQTextOptions"/></description></item></list></note>
	/// </remarks>
	/// <seealso cref="CWIMAQTextOptions"/>
	/// <seealso cref="_CWIMAQTextOptions"/>
	[ComImport()]
	[Guid("8A593D8D-758F-42C4-A585-5534DF8FBDCE")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CWIMAQTextOptionsClass : _CWIMAQTextOptions, CWIMAQTextOptions {

		/// <summary>
		/// Property FontName: 
		/// The VB COM SDK shows the following signature:
		/// Function FontName() As String
		/// </summary>
		public virtual extern string FontName { [DispId(0x00000001)]get; [DispId(0x00000001)]set; }

		/// <summary>
		/// Property Size: 
		/// The VB COM SDK shows the following signature:
		/// Function Size() As Long
		/// </summary>
		public virtual extern int Size { [DispId(0x00000002)]get; [DispId(0x00000002)]set; }

		/// <summary>
		/// Property Style: 
		/// The VB COM SDK shows the following signature:
		/// Function Style() As CWIMAQTextStyles
		/// </summary>
		public virtual extern CWIMAQTextStyles Style { [DispId(0x00000003)]get; [DispId(0x00000003)]set; }

		/// <summary>
		/// Property HorizontalAlignment: 
		/// The VB COM SDK shows the following signature:
		/// Function HorizontalAlignment() As CWIMAQHorizontalTextAlignments
		/// </summary>
		public virtual extern CWIMAQHorizontalTextAlignments HorizontalAlignment { [DispId(0x00000004)]get; [DispId(0x00000004)]set; }

		/// <summary>
		/// Property VerticalAlignment: 
		/// The VB COM SDK shows the following signature:
		/// Function VerticalAlignment() As CWIMAQVerticalTextAlignments
		/// </summary>
		public virtual extern CWIMAQVerticalTextAlignments VerticalAlignment { [DispId(0x00000005)]get; [DispId(0x00000005)]set; }

		/// <summary>
		/// Property Angle: 
		/// The VB COM SDK shows the following signature:
		/// Function Angle() As Single
		/// </summary>
		public virtual extern float Angle { [DispId(0x00000006)]get; [DispId(0x00000006)]set; }

		/// <summary>
		/// Property ForeColor: 
		/// The VB COM SDK shows the following signature:
		/// Function ForeColor() As OLE_COLOR
		/// </summary>
		[ComAliasName("stdole.OLE_COLOR")]
		public virtual extern uint ForeColor { [DispId(0x00000007)]get; [DispId(0x00000007)]set; }

		/// <summary>
		/// Property BackColor: 
		/// The VB COM SDK shows the following signature:
		/// Function BackColor() As OLE_COLOR
		/// </summary>
		[ComAliasName("stdole.OLE_COLOR")]
		public virtual extern uint BackColor { [DispId(0x00000008)]get; [DispId(0x00000008)]set; }
	}

	#endregion

	#region class CWIMAQThresholdDataClass

	/// <summary>
	/// The CWIMAQThresholdDataClass type represents the CWIMAQThresholdData Class. Use the 
	/// CoClass when you are using methods in the interface. You can also query the CoClass 
	/// for other interfaces, although they will throw a <see cref="System.InvalidCastException"/> 
	/// if the coclass does not support the interface.
	/// </summary>
	/// <remarks>
	/// <note type="inheritinfo">CWIMAQThresholdDataClass also exposes:
	/// <list type="bullet"><item><description>Properties from interface <see cref="_CWIMAQThresholdData"/></description></item></list></note>
	/// </remarks>
	/// <seealso cref="CWIMAQThresholdData"/>
	/// <seealso cref="_CWIMAQThresholdData"/>
	[ComImport()]
	[Guid("67755B00-4A2C-11D1-B606-00A024D63828")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CWIMAQThresholdDataClass : _CWIMAQThresholdData, CWIMAQThresholdData {

		/// <summary>
		/// Property MinValue: 
		/// The VB COM SDK shows the following signature:
		/// Function MinValue(Index As Long) As Single
		/// </summary>
		/// <param name="Index">[in] </param>
		[DispId(0x00000003), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern float get_MinValue(int Index);

		/// <summary>
		/// Property MinValue: 
		/// The VB COM SDK shows the following signature:
		/// Function MinValue(Index As Long) As Single
		/// </summary>
		/// <param name="Index">[in] </param>
		[DispId(0x00000003), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void set_MinValue(int Index, [In] float A_2);

		/// <summary>
		/// Property NewValue: 
		/// The VB COM SDK shows the following signature:
		/// Function NewValue(Index As Long) As Single
		/// </summary>
		/// <param name="Index">[in] </param>
		[DispId(0x00000004), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern float get_NewValue(int Index);

		/// <summary>
		/// Property NewValue: 
		/// The VB COM SDK shows the following signature:
		/// Function NewValue(Index As Long) As Single
		/// </summary>
		/// <param name="Index">[in] </param>
		[DispId(0x00000004), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void set_NewValue(int Index, [In] float A_2);

		/// <summary>
		/// Property DoReplacement: 
		/// The VB COM SDK shows the following signature:
		/// Function DoReplacement(Index As Long) As Boolean
		/// </summary>
		/// <param name="Index">[in] </param>
		[DispId(0x00000005), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern bool get_DoReplacement(int Index);

		/// <summary>
		/// Property DoReplacement: 
		/// The VB COM SDK shows the following signature:
		/// Function DoReplacement(Index As Long) As Boolean
		/// </summary>
		/// <param name="Index">[in] </param>
		[DispId(0x00000005), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		public virtual extern void set_DoReplacement(int Index, [In] bool A_2);
	}

	#endregion

	#region class CWIMAQViewerClass

	/// <summary>
	/// The CWIMAQViewerClass type represents the CWIMAQViewer Class. Use the 
	/// CoClass when you are using methods in the interface. You can also query the CoClass 
	/// for other interfaces, although they will throw a <see cref="System.InvalidCastException"/> 
	/// if the coclass does not support the interface.
	/// </summary>
	/// <remarks>
	/// <note type="inheritinfo">CWIMAQViewerClass also exposes:
	/// <list type="bullet"><item><description>Methods from interface <see cref="_DCWIMAQViewer"/></description></item><item><description>Conversion to interface <see cref="_DCWIMAQViewerEvents_Event"/> and access to all its member types</description></item></list></note>
	/// </remarks>
	/// <seealso cref="CWIMAQViewer"/>
	/// <seealso cref="_DCWIMAQViewer"/>
	/// <seealso cref="_DCWIMAQViewerEvents_Event"/>
	[ComImport()]
	[Guid("0FD3AD03-0824-11D1-B582-00A024D63828")]
	[DefaultMember("_Image")]
	[ComSourceInterfaces("NationalInstruments.CWIMAQControls._DCWIMAQViewerEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class CWIMAQViewerClass : _DCWIMAQViewer, CWIMAQViewer, _DCWIMAQViewerEvents_Event {

		/// <summary>
		/// Method ImportStyle: 
		/// The VB COM SDK shows the following signature:
		/// Sub ImportStyle(ByVal FileName As String)
		/// </summary>
		/// <param name="FileName">[in] </param>
		[DispId(0x00000202)]
		public virtual extern void ImportStyle([In, MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// Method ExportStyle: 
		/// The VB COM SDK shows the following signature:
		/// Sub ExportStyle(ByVal FileName As String)
		/// </summary>
		/// <param name="FileName">[in] </param>
		[DispId(0x00000201)]
		public virtual extern void ExportStyle([In, MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// Method Attach: 
		/// The VB COM SDK shows the following signature:
		/// Sub Attach(ByVal SourceImage As CWIMAQImage)
		/// </summary>
		/// <param name="SourceImage">[in] </param>
		[DispId(0x0000000C)]
		public virtual extern void Attach([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage);

		/// <summary>
		/// Method Center: 
		/// The VB COM SDK shows the following signature:
		/// Sub Center(ByVal X As Long, ByVal Y As Long)
		/// </summary>
		/// <param name="X">[in] </param>
		/// <param name="Y">[in] </param>
		[DispId(0x0000000F)]
		public virtual extern void Center(int X, int Y);

		/// <summary>
		/// Method Detach: 
		/// The VB COM SDK shows the following signature:
		/// Function Detach() As CWIMAQImage
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x00000010)]
		public virtual extern CWIMAQImage Detach();

		/// <summary>
		/// Method ControlImage: 
		/// The VB COM SDK shows the following signature:
		/// Function ControlImage() As Picture
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x00000011)]
		public virtual extern stdole.StdPicture ControlImage();

		/// <summary>
		/// Method Refresh: 
		/// The VB COM SDK shows the following signature:
		/// Sub Refresh()
		/// </summary>
		[DispId(-550)]
		public virtual extern void Refresh();

		/// <summary>
		/// Method AboutBox: 
		/// The VB COM SDK shows the following signature:
		/// Sub AboutBox()
		/// </summary>
		[DispId(-552)]
		public virtual extern void AboutBox();
	}

	#endregion

#endregion

#region INTERFACES

	#region interface CWIMAQViewerBackgroundOptions

	/// <summary>
	/// The CWIMAQViewerBackgroundOptions interface represents the CWIMAQViewerBackgroundOptions Coclass.
	/// </summary>
	[ComImport()]
	[Guid("0B37F798-2A62-472E-A97E-F31A74A14300")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface CWIMAQViewerBackgroundOptions {

		/// <summary>
		/// Property FillColor: 
		/// The VB COM SDK shows the following signature:
		/// Function FillColor() As OLE_COLOR
		/// </summary>
		[DispId(0x00000001)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint FillColor { [DispId(0x00000001)] get; [DispId(0x00000001)] set; }

		/// <summary>
		/// Property BackgroundColor: 
		/// The VB COM SDK shows the following signature:
		/// Function BackgroundColor() As OLE_COLOR
		/// </summary>
		[DispId(0x00000002)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint BackgroundColor { [DispId(0x00000002)] get; [DispId(0x00000002)] set; }

		/// <summary>
		/// Property FillStyle: 
		/// The VB COM SDK shows the following signature:
		/// Function FillStyle() As CWIMAQViewerBackgroundFillStyles
		/// </summary>
		[DispId(0x00000003)]
		CWIMAQViewerBackgroundFillStyles FillStyle { [DispId(0x00000003)] get; [DispId(0x00000003)] set; }

		/// <summary>
		/// Property HatchStyle: 
		/// The VB COM SDK shows the following signature:
		/// Function HatchStyle() As CWIMAQViewerBackgroundHatchStyles
		/// </summary>
		[DispId(0x00000004)]
		CWIMAQViewerBackgroundHatchStyles HatchStyle { [DispId(0x00000004)] get; [DispId(0x00000004)] set; }

		/// <summary>
		/// SolidBackground:  Sets the fill and background style to solid.
		/// The VB COM SDK shows the following signature:
		/// Sub SolidBackground(FillColor As OLE_COLOR)
		/// </summary>
		/// <param name="FillColor">
		/// [in] Fill color.
		/// </param>
		[DispId(0x00000005)]
		void SolidBackground([In, ComAliasName("stdole.OLE_COLOR")] uint FillColor);

		/// <summary>
		/// HatchBackground:  Sets the fill and background style to hatched.
		/// The VB COM SDK shows the following signature:
		/// Sub HatchBackground(FillColor As OLE_COLOR, BackgroundColor As OLE_COLOR, HatchStyle As CWIMAQViewerBackgroundHatchStyles)
		/// </summary>
		/// <param name="FillColor">
		/// [in] Fill color.
		/// </param>
		/// <param name="BackgroundColor">
		/// [in] Background color.
		/// </param>
		/// <param name="HatchStyle">
		/// [in] Hatch style.
		/// </param>
		[DispId(0x00000006)]
		void HatchBackground([In, ComAliasName("stdole.OLE_COLOR")] uint FillColor, [In, ComAliasName("stdole.OLE_COLOR")] uint BackgroundColor, [In] CWIMAQViewerBackgroundHatchStyles HatchStyle);

		/// <summary>
		/// DefaultBackground:  Resets the viewer background options to their default values.
		/// The VB COM SDK shows the following signature:
		/// Sub DefaultBackground()
		/// </summary>
		[DispId(0x00000007)]
		void DefaultBackground();
	}

	#endregion

#endregion

} // namespace NationalInstruments.CWIMAQControls
