/*
 * Holds the text styling for the lobby screen as bindable values: for each text element a font
 * family name, a color string, a font size, an integer tracking value and a fallback font family.
 * Each of the 80 properties wraps one private field and, when set, calls OnPropertyChanged with
 * its own name so bound views pick up the new style. There is no constructor, so until a caller
 * sets them, strings are null, sizes are 0.0 and tracking values are 0. Nothing here parses,
 * validates or links values; picking between a family and its fallback and turning color strings
 * into brushes is left to the reader of these properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace Lego.Retail.Lobby
{
    /// <summary>
    /// The fields come in groups of four per element (family, color, size, tracking), each element
    /// also having one fallback family; the tab-header states, the recent-item states and the
    /// recent-preview parts list their fallbacks together after the last group of their set, while
    /// every other element puts its fallback right after its tracking field.
    /// </summary>
    public class LobbyFontProperties : INotifyPropertyChanged
     {

        #region attributes
        // Variables.
        private string tabHeaderSelectedFontFamily;
        /// <summary>
        /// Stored as text, not as a color type, so any format a consumer's converter accepts can be
        /// set; an unreadable value is only noticed where it is converted.
        /// </summary>
        private string tabHeaderSelectedColor;
        /// <summary>
        /// A double, so fractional sizes are kept as given; no lower or upper bound is applied
        /// here.
        /// </summary>
        private double tabHeaderSelectedFontSize;
        /// <summary>
        /// Whole numbers only; no unit or range is enforced, so its meaning comes from whatever
        /// consumes it.
        /// </summary>
        private int tabHeaderSelectedTracking;
        private string tabHeaderHoverFontFamily;
        private string tabHeaderHoverColor;
        private double tabHeaderHoverFontSize;
        private int tabHeaderHoverTracking;
        private string tabHeaderNeutralFontFamily;
        private string tabHeaderNeutralColor;
        private double tabHeaderNeutralFontSize;
        private int tabHeaderNeutralTracking;
        /// <summary>
        /// One fallback per tab-header state, in the same order as the three state groups above
        /// (selected, hover, neutral).
        /// </summary>
        private string fallbacktabHeaderSelectedFontFamily;
        private string fallbacktabHeaderHoverFontFamily;
        private string fallbacktabHeaderNeutralFontFamily;
        /// <summary>
        /// The open-recent header is a single element, so its fallback follows directly after its
        /// tracking field.
        /// </summary>
        private string openRecentHeaderFontFamily;
        private string openRecentHeaderColor;
        private double openRecentHeaderFontSize;
        private int openRecentHeaderTracking;
        private string fallbackopenRecentHeaderFontFamily;
        /// <summary>
        /// Neutral and hover styles for recent items, mirroring the neutral/hover split used for
        /// tab headers but without a selected state.
        /// </summary>
        private string recentNeutralFontFamily;
        private string recentNeutralColor;
        private double recentNeutralFontSize;
        private int recentNeutralTracking;
        private string recentHoverFontFamily;
        private string recentHoverColor;
        private double recentHoverFontSize;
        private int recentHoverTracking;
        private string fallbackrecentNeutralFontFamily;
        private string fallbackrecentHoverFontFamily;
        /// <summary>
        /// Three styles for the parts of a recent-item preview (head, body, date), each with the
        /// same four values and a fallback listed below.
        /// </summary>
        private string recentPreviewHeadFontFamily;
        private string recentPreviewHeadColor;
        private double recentPreviewHeadFontSize;
        private int recentPreviewHeadTracking;
        private string recentPreviewBodyFontFamily;
        private string recentPreviewBodyColor;
        private double recentPreviewBodyFontSize;
        private int recentPreviewBodyTracking;
        private string recentPreviewDateFontFamily;
        private string recentPreviewDateColor;
        private double recentPreviewDateFontSize;
        private int recentPreviewDateTracking;
        private string fallbackrecentPreviewHeadFontFamily;
        private string fallbackrecentPreviewBodyFontFamily;
        private string fallbackrecentPreviewDateFontFamily;
        private string infoHeadFontFamily;
        private string infoHeadColor;
        private double infoHeadFontSize;
        /// <summary>
        /// This and the other "tracking" fields with a lowercase t keep that casing in their
        /// property names and change-notification strings too.
        /// </summary>
        private int infoHeadtracking;
        private string fallbackinfoHeadFontFamily;
        private string infoBodyFontFamily;
        private string infoBodyColor;
        private double infoBodyFontSize;
        private int infoBodytracking;
        private string fallbackinfoBodyFontFamily;
        /// <summary>
        /// From here each element's fallback follows right after its tracking field instead of
        /// being grouped at the end of a set.
        /// </summary>
        private string modelBodyFontFamily;
        private string modelBodyColor;
        private double modelBodyFontSize;
        private int modelBodytracking;
        private string fallbackmodelBodyFontFamily;
        private string moreRobotsHeaderFontFamily;
        private string moreRobotsHeaderColor;
        private double moreRobotsHeaderFontSize;
        private int moreRobotsHeaderTracking;
        private string fallbackmoreRobotsHeaderFontFamily;
        private string moreRobotsButtonFontFamily;
        private string moreRobotsButtonColor;
        private double moreRobotsButtonFontSize;
        private int moreRobotsButtonTracking;
        private string fallbackmoreRobotsButtonFontFamily;
        private string moreRobotsBodyFontFamily;
        private string moreRobotsBodyColor;
        private double moreRobotsBodyFontSize;
        private int moreRobotsBodyTracking;
        private string fallbackmoreRobotsBodyFontFamily;

        /// <summary>
        /// The model info button group is the last one and follows the same five-field layout as
        /// the groups just above.
        /// </summary>
        private string modelInfoButtonFontFamily;
        private string modelInfoButtonColor;
        private double modelInfoButtonFontSize;
        private int modelInfoButtonTracking;
        private string fallbackmodelInfoButtonFontFamily;

        #endregion

        #region properties
        /// <summary>
        /// Every property below follows this pattern: the getter returns the field as stored and
        /// the setter assigns it and then raises PropertyChanged, even when the new value equals
        /// the old.
        /// </summary>
        public string TabHeaderSelectedFontFamily
        {
            get { return tabHeaderSelectedFontFamily; }
            set
            {
                tabHeaderSelectedFontFamily = value;
                // The notification string must equal the property name exactly; a typo here
                // compiles but leaves bindings to this property stale.
                OnPropertyChanged("TabHeaderSelectedFontFamily");
            }
        }

        public string TabHeaderSelectedColor
        {
            get { return tabHeaderSelectedColor; }
            set
            {
                tabHeaderSelectedColor = value;
                OnPropertyChanged("TabHeaderSelectedColor");
            }
        }


        /// <summary>
        /// Because the field defaults to 0.0 and there is no constructor, a view bound before this
        /// is set receives a size of zero.
        /// </summary>
        public double TabHeaderSelectedFontSize
        {
            get { return tabHeaderSelectedFontSize; }
            set
            {
                tabHeaderSelectedFontSize = value;
                OnPropertyChanged("TabHeaderSelectedFontSize");
            }
        }

        /// <summary>
        /// Setting the same tracking value twice still raises two notifications, since the setter
        /// does no equality check.
        /// </summary>
        public int TabHeaderSelectedTracking
        {
            get { return tabHeaderSelectedTracking; }
            set
            {
                tabHeaderSelectedTracking = value;
                OnPropertyChanged("TabHeaderSelectedTracking");
            }
        }

        /// <summary>
        /// The hover state's four properties match the selected state's in type and order, so a
        /// consumer can swap between the sets by state.
        /// </summary>
        public string TabHeaderHoverFontFamily
        {
            get { return tabHeaderHoverFontFamily; }
            set
            {
                tabHeaderHoverFontFamily = value;
                OnPropertyChanged("TabHeaderHoverFontFamily");
            }
        }

        public string TabHeaderHoverColor
        {
            get { return tabHeaderHoverColor; }
            set
            {
                tabHeaderHoverColor = value;
                OnPropertyChanged("TabHeaderHoverColor");
            }
        }


        public double TabHeaderHoverFontSize
        {
            get { return tabHeaderHoverFontSize; }
            set
            {
                tabHeaderHoverFontSize = value;
                OnPropertyChanged("TabHeaderHoverFontSize");
            }
        }

        public int TabHeaderHoverTracking
        {
            get { return tabHeaderHoverTracking; }
            set
            {
                tabHeaderHoverTracking = value;
                OnPropertyChanged("TabHeaderHoverTracking");
            }
        }

        /// <summary>
        /// The neutral-state properties complete the three tab-header states; each state has its
        /// own family, color, size and tracking, with nothing shared between them.
        /// </summary>
        public string TabHeaderNeutralFontFamily
        {
            get { return tabHeaderNeutralFontFamily; }
            set
            {
                tabHeaderNeutralFontFamily = value;
                OnPropertyChanged("TabHeaderNeutralFontFamily");
            }
        }

        public string TabHeaderNeutralColor
        {
            get { return tabHeaderNeutralColor; }
            set
            {
                tabHeaderNeutralColor = value;
                OnPropertyChanged("TabHeaderNeutralColor");
            }
        }


        public double TabHeaderNeutralFontSize
        {
            get { return tabHeaderNeutralFontSize; }
            set
            {
                tabHeaderNeutralFontSize = value;
                OnPropertyChanged("TabHeaderNeutralFontSize");
            }
        }

        public int TabHeaderNeutralTracking
        {
            get { return tabHeaderNeutralTracking; }
            set
            {
                tabHeaderNeutralTracking = value;
                OnPropertyChanged("TabHeaderNeutralTracking");
            }
        }

        /// <summary>
        /// The property keeps the lowercase "t" after "Fallback", so a binding path has to spell it
        /// FallbacktabHeaderSelectedFontFamily to match both the property and its notification
        /// string.
        /// </summary>
        public string FallbacktabHeaderSelectedFontFamily
        {
            get { return fallbacktabHeaderSelectedFontFamily; }
            set
            {
                fallbacktabHeaderSelectedFontFamily = value;
                OnPropertyChanged("FallbacktabHeaderSelectedFontFamily");
            }
        }


        public string FallbacktabHeaderHoverFontFamily
        {
            get { return fallbacktabHeaderHoverFontFamily; }
            set
            {
                fallbacktabHeaderHoverFontFamily = value;
                OnPropertyChanged("FallbacktabHeaderHoverFontFamily");
            }
        }

        /// <summary>
        /// Null until set; this class never substitutes a fallback for its primary family, whether
        /// the primary is null or not.
        /// </summary>
        public string FallbacktabHeaderNeutralFontFamily
        {
            get { return fallbacktabHeaderNeutralFontFamily; }
            set
            {
                fallbacktabHeaderNeutralFontFamily = value;
                OnPropertyChanged("FallbacktabHeaderNeutralFontFamily");
            }
        }

        public string OpenRecentHeaderFontFamily
        {
            get { return openRecentHeaderFontFamily; }
            set
            {
                openRecentHeaderFontFamily = value;
                OnPropertyChanged("OpenRecentHeaderFontFamily");
            }
        }

        public string OpenRecentHeaderColor
        {
            get { return openRecentHeaderColor; }
            set
            {
                openRecentHeaderColor = value;
                OnPropertyChanged("OpenRecentHeaderColor");
            }
        }

        public double OpenRecentHeaderFontSize
        {
            get { return openRecentHeaderFontSize; }
            set
            {
                openRecentHeaderFontSize = value;
                OnPropertyChanged("OpenRecentHeaderFontSize");
            }
        }

        public int OpenRecentHeaderTracking
        {
            get { return openRecentHeaderTracking; }
            set
            {
                openRecentHeaderTracking = value;
                OnPropertyChanged("OpenRecentHeaderTracking");
            }
        }

        /// <summary>
        /// The property name capitalises "OpenRecent" while its field does not; bindings use the
        /// property name, which matches the string passed to OnPropertyChanged.
        /// </summary>
        public string FallbackOpenRecentHeaderFontFamily
        {
            get { return fallbackopenRecentHeaderFontFamily; }
            set
            {
                fallbackopenRecentHeaderFontFamily = value;
                OnPropertyChanged("FallbackOpenRecentHeaderFontFamily");
            }
        }


        /// <summary>
        /// Recent-item properties follow here, and unlike the tab headers they have no selected
        /// state, only neutral and hover.
        /// </summary>
        public string RecentNeutralFontFamily
        {
            get { return recentNeutralFontFamily; }
            set
            {
                recentNeutralFontFamily = value;
                OnPropertyChanged("RecentNeutralFontFamily");
            }
        }

        public string RecentNeutralColor
        {
            get { return recentNeutralColor; }
            set
            {
                recentNeutralColor = value;
                OnPropertyChanged("RecentNeutralColor");
            }
        }

        public double RecentNeutralFontSize
        {
            get { return recentNeutralFontSize; }
            set
            {
                recentNeutralFontSize = value;
                OnPropertyChanged("RecentNeutralFontSize");
            }
        }

        public int RecentNeutralTracking
        {
            get { return recentNeutralTracking; }
            set
            {
                recentNeutralTracking = value;
                OnPropertyChanged("RecentNeutralTracking");
            }
        }

        public string RecentHoverFontFamily
        {
            get { return recentHoverFontFamily; }
            set
            {
                recentHoverFontFamily = value;
                OnPropertyChanged("RecentHoverFontFamily");
            }
        }

        public string RecentHoverColor
        {
            get { return recentHoverColor; }
            set
            {
                recentHoverColor = value;
                OnPropertyChanged("RecentHoverColor");
            }
        }

        public double RecentHoverFontSize
        {
            get { return recentHoverFontSize; }
            set
            {
                recentHoverFontSize = value;
                OnPropertyChanged("RecentHoverFontSize");
            }
        }

        public int RecentHoverTracking
        {
            get { return recentHoverTracking; }
            set
            {
                recentHoverTracking = value;
                OnPropertyChanged("RecentHoverTracking");
            }
        }

        /// <summary>
        /// The two recent-item fallbacks follow the neutral-then-hover order of the groups above.
        /// </summary>
        public string FallbackRecentNeutralFontFamily
        {
            get { return fallbackrecentNeutralFontFamily; }
            set
            {
                fallbackrecentNeutralFontFamily = value;
                OnPropertyChanged("FallbackRecentNeutralFontFamily");
            }
        }

        public string FallbackRecentHoverFontFamily
        {
            get { return fallbackrecentHoverFontFamily; }
            set
            {
                fallbackrecentHoverFontFamily = value;
                OnPropertyChanged("FallbackRecentHoverFontFamily");
            }
        }

        /// <summary>
        /// The preview head, body and date each carry their own family, color, size and tracking,
        /// so changing one part's style leaves the other two as they are.
        /// </summary>
        public string RecentPreviewHeadFontFamily
        {
            get { return recentPreviewHeadFontFamily; }
            set
            {
                recentPreviewHeadFontFamily = value;
                OnPropertyChanged("RecentPreviewHeadFontFamily");
            }
        }

        public string RecentPreviewHeadColor
        {
            get { return recentPreviewHeadColor; }
            set
            {
                recentPreviewHeadColor = value;
                OnPropertyChanged("RecentPreviewHeadColor");
            }
        }

        public double RecentPreviewHeadFontSize
        {
            get { return recentPreviewHeadFontSize; }
            set
            {
                recentPreviewHeadFontSize = value;
                OnPropertyChanged("RecentPreviewHeadFontSize");
            }
        }

        public int RecentPreviewHeadTracking
        {
            get { return recentPreviewHeadTracking; }
            set
            {
                recentPreviewHeadTracking = value;
                OnPropertyChanged("RecentPreviewHeadTracking");
            }
        }

        public string RecentPreviewBodyFontFamily
        {
            get { return recentPreviewBodyFontFamily; }
            set
            {
                recentPreviewBodyFontFamily = value;
                OnPropertyChanged("RecentPreviewBodyFontFamily");
            }
        }

        public string RecentPreviewBodyColor
        {
            get { return recentPreviewBodyColor; }
            set
            {
                recentPreviewBodyColor = value;
                OnPropertyChanged("RecentPreviewBodyColor");
            }
        }

        public double RecentPreviewBodyFontSize
        {
            get { return recentPreviewBodyFontSize; }
            set
            {
                recentPreviewBodyFontSize = value;
                OnPropertyChanged("RecentPreviewBodyFontSize");
            }
        }

        public int RecentPreviewBodyTracking
        {
            get { return recentPreviewBodyTracking; }
            set
            {
                recentPreviewBodyTracking = value;
                OnPropertyChanged("RecentPreviewBodyTracking");
            }
        }

        public string RecentPreviewDateFontFamily
        {
            get { return recentPreviewDateFontFamily; }
            set
            {
                recentPreviewDateFontFamily = value;
                OnPropertyChanged("RecentPreviewDateFontFamily");
            }
        }

        public string RecentPreviewDateColor
        {
            get { return recentPreviewDateColor; }
            set
            {
                recentPreviewDateColor = value;
                OnPropertyChanged("RecentPreviewDateColor");
            }
        }

        public double RecentPreviewDateFontSize
        {
            get { return recentPreviewDateFontSize; }
            set
            {
                recentPreviewDateFontSize = value;
                OnPropertyChanged("RecentPreviewDateFontSize");
            }
        }

        public int RecentPreviewDateTracking
        {
            get { return recentPreviewDateTracking; }
            set
            {
                recentPreviewDateTracking = value;
                OnPropertyChanged("RecentPreviewDateTracking");
            }
        }

        /// <summary>
        /// The three preview fallbacks pair by name with the head, body and date family properties;
        /// nothing in this class enforces that pairing.
        /// </summary>
        public string FallbackRecentPreviewHeadFontFamily
        {
            get { return fallbackrecentPreviewHeadFontFamily; }
            set
            {
                fallbackrecentPreviewHeadFontFamily = value;
                OnPropertyChanged("FallbackRecentPreviewHeadFontFamily");
            }
        }

        public string FallbackRecentPreviewBodyFontFamily
        {
            get { return fallbackrecentPreviewBodyFontFamily; }
            set
            {
                fallbackrecentPreviewBodyFontFamily = value;
                OnPropertyChanged("FallbackRecentPreviewBodyFontFamily");
            }
        }

        public string FallbackRecentPreviewDateFontFamily
        {
            get { return fallbackrecentPreviewDateFontFamily; }
            set
            {
                fallbackrecentPreviewDateFontFamily = value;
                OnPropertyChanged("FallbackRecentPreviewDateFontFamily");
            }
        }

        /// <summary>
        /// The info head and info body groups each keep their fallback directly after their
        /// tracking property.
        /// </summary>
        public string InfoHeadFontFamily
        {
            get { return infoHeadFontFamily; }
            set
            {
                infoHeadFontFamily = value;
                OnPropertyChanged("InfoHeadFontFamily");
            }
        }

        public string InfoHeadColor
        {
            get { return infoHeadColor; }
            set
            {
                infoHeadColor = value;
                OnPropertyChanged("InfoHeadColor");
            }
        }

        public double InfoHeadFontSize
        {
            get { return infoHeadFontSize; }
            set
            {
                infoHeadFontSize = value;
                OnPropertyChanged("InfoHeadFontSize");
            }
        }

        /// <summary>
        /// The lowercase "t" here is part of the bound name; a binding written as InfoHeadTracking
        /// does not resolve to this property.
        /// </summary>
        public int InfoHeadtracking
        {
            get { return infoHeadtracking; }
            set
            {
                infoHeadtracking = value;
                OnPropertyChanged("InfoHeadtracking");
            }
        }

        public string FallbackInfoHeadFontFamily
        {
            get { return fallbackinfoHeadFontFamily; }
            set
            {
                fallbackinfoHeadFontFamily = value;
                OnPropertyChanged("FallbackInfoHeadFontFamily");
            }
        }

        public string InfoBodyFontFamily
        {
            get { return infoBodyFontFamily; }
            set
            {
                infoBodyFontFamily = value;
                OnPropertyChanged("InfoBodyFontFamily");
            }
        }

        public string InfoBodyColor
        {
            get { return infoBodyColor; }
            set
            {
                infoBodyColor = value;
                OnPropertyChanged("InfoBodyColor");
            }
        }

        public double InfoBodyFontSize
        {
            get { return infoBodyFontSize; }
            set
            {
                infoBodyFontSize = value;
                OnPropertyChanged("InfoBodyFontSize");
            }
        }

        /// <summary>
        /// Same lowercase-"t" spelling as InfoHeadtracking; the notification string uses the
        /// identical casing.
        /// </summary>
        public int InfoBodytracking
        {
            get { return infoBodytracking; }
            set
            {
                infoBodytracking = value;
                OnPropertyChanged("InfoBodytracking");
            }
        }

        public string FallbackInfoBodyFontFamily
        {
            get { return fallbackinfoBodyFontFamily; }
            set
            {
                fallbackinfoBodyFontFamily = value;
                OnPropertyChanged("FallbackInfoBodyFontFamily");
            }
        }

        public string ModelBodyFontFamily
        {
            get { return modelBodyFontFamily; }
            set
            {
                modelBodyFontFamily = value;
                OnPropertyChanged("ModelBodyFontFamily");
            }
        }

        public string ModelBodyColor
        {
            get { return modelBodyColor; }
            set
            {
                modelBodyColor = value;
                OnPropertyChanged("ModelBodyColor");
            }
        }

        public double ModelBodyFontSize
        {
            get { return modelBodyFontSize; }
            set
            {
                modelBodyFontSize = value;
                OnPropertyChanged("ModelBodyFontSize");
            }
        }

        /// <summary>
        /// Also spelled with a lowercase "t", unlike the MoreRobots and ModelInfoButton tracking
        /// properties below, which use "Tracking".
        /// </summary>
        public int ModelBodytracking
        {
            get { return modelBodytracking; }
            set
            {
                modelBodytracking = value;
                OnPropertyChanged("ModelBodytracking");
            }
        }

        public string FallbackModelBodyFontFamily
        {
            get { return fallbackmodelBodyFontFamily; }
            set
            {
                fallbackmodelBodyFontFamily = value;
                OnPropertyChanged("FallbackModelBodyFontFamily");
            }
        }

        /// <summary>
        /// The header, button and body groups each define a complete, separate style, so setting
        /// the header's size, for example, does not change the button or body.
        /// </summary>
        public string MoreRobotsHeaderFontFamily
        {
            get { return moreRobotsHeaderFontFamily; }
            set
            {
                moreRobotsHeaderFontFamily = value;
                OnPropertyChanged("MoreRobotsHeaderFontFamily");
            }
        }

        public string MoreRobotsHeaderColor
        {
            get { return moreRobotsHeaderColor; }
            set
            {
                moreRobotsHeaderColor = value;
                OnPropertyChanged("MoreRobotsHeaderColor");
            }
        }

        public double MoreRobotsHeaderFontSize
        {
            get { return moreRobotsHeaderFontSize; }
            set
            {
                moreRobotsHeaderFontSize = value;
                OnPropertyChanged("MoreRobotsHeaderFontSize");
            }
        }

        public int MoreRobotsHeaderTracking
        {
            get { return moreRobotsHeaderTracking; }
            set
            {
                moreRobotsHeaderTracking = value;
                OnPropertyChanged("MoreRobotsHeaderTracking");
            }
        }

        public string FallbackMoreRobotsHeaderFontFamily
        {
            get { return fallbackmoreRobotsHeaderFontFamily; }
            set
            {
                fallbackmoreRobotsHeaderFontFamily = value;
                OnPropertyChanged("FallbackMoreRobotsHeaderFontFamily");
            }
        }

        /// <summary>
        /// Color is a string like every other color here, so the button text and header text can
        /// differ only as far as their two strings differ.
        /// </summary>
        public string MoreRobotsButtonFontFamily
        {
            get { return moreRobotsButtonFontFamily; }
            set
            {
                moreRobotsButtonFontFamily = value;
                OnPropertyChanged("MoreRobotsButtonFontFamily");
            }
        }

        public string MoreRobotsButtonColor
        {
            get { return moreRobotsButtonColor; }
            set
            {
                moreRobotsButtonColor = value;
                OnPropertyChanged("MoreRobotsButtonColor");
            }
        }

        public double MoreRobotsButtonFontSize
        {
            get { return moreRobotsButtonFontSize; }
            set
            {
                moreRobotsButtonFontSize = value;
                OnPropertyChanged("MoreRobotsButtonFontSize");
            }
        }

        public int MoreRobotsButtonTracking
        {
            get { return moreRobotsButtonTracking; }
            set
            {
                moreRobotsButtonTracking = value;
                OnPropertyChanged("MoreRobotsButtonTracking");
            }
        }

        public string FallbackMoreRobotsButtonFontFamily
        {
            get { return fallbackmoreRobotsButtonFontFamily; }
            set
            {
                fallbackmoreRobotsButtonFontFamily = value;
                OnPropertyChanged("FallbackMoreRobotsButtonFontFamily");
            }
        }

        /// <summary>
        /// The body group has the same five properties as the header and button groups above, in
        /// the same order.
        /// </summary>
        public string MoreRobotsBodyFontFamily
        {
            get { return moreRobotsBodyFontFamily; }
            set
            {
                moreRobotsBodyFontFamily = value;
                OnPropertyChanged("MoreRobotsBodyFontFamily");
            }
        }

        public string MoreRobotsBodyColor
        {
            get { return moreRobotsBodyColor; }
            set
            {
                moreRobotsBodyColor = value;
                OnPropertyChanged("MoreRobotsBodyColor");
            }
        }

        public double MoreRobotsBodyFontSize
        {
            get { return moreRobotsBodyFontSize; }
            set
            {
                moreRobotsBodyFontSize = value;
                OnPropertyChanged("MoreRobotsBodyFontSize");
            }
        }

        public int MoreRobotsBodyTracking
        {
            get { return moreRobotsBodyTracking; }
            set
            {
                moreRobotsBodyTracking = value;
                OnPropertyChanged("MoreRobotsBodyTracking");
            }
        }

        public string FallbackMoreRobotsBodyFontFamily
        {
            get { return fallbackmoreRobotsBodyFontFamily; }
            set
            {
                fallbackmoreRobotsBodyFontFamily = value;
                OnPropertyChanged("FallbackMoreRobotsBodyFontFamily");
            }
        }


        /// <summary>
        /// This button group is the last element styled here and uses the same family, color, size,
        /// tracking and fallback layout.
        /// </summary>
        public string ModelInfoButtonFontFamily
        {
            get { return modelInfoButtonFontFamily; }
            set
            {
                modelInfoButtonFontFamily = value;
                OnPropertyChanged("ModelInfoButtonFontFamily");
            }
        }

        public string ModelInfoButtonColor
        {
            get { return modelInfoButtonColor; }
            set
            {
                modelInfoButtonColor = value;
                OnPropertyChanged("ModelInfoButtonColor");
            }
        }

        public double ModelInfoButtonFontSize
        {
            get { return modelInfoButtonFontSize; }
            set
            {
                modelInfoButtonFontSize = value;
                OnPropertyChanged("ModelInfoButtonFontSize");
            }
        }

        public int ModelInfoButtonTracking
        {
            get { return modelInfoButtonTracking; }
            set
            {
                modelInfoButtonTracking = value;
                OnPropertyChanged("ModelInfoButtonTracking");
            }
        }

        /// <summary>
        /// This is the last of the 80 properties; like the rest it raises PropertyChanged on every
        /// set.
        /// </summary>
        public string FallbackModelInfoButtonFontFamily
        {
            get { return fallbackmodelInfoButtonFontFamily; }
            set
            {
                fallbackmodelInfoButtonFontFamily = value;
                OnPropertyChanged("FallbackModelInfoButtonFontFamily");
            }
        }

        #endregion

        #region events

        /// <summary>
        /// One event serves all 80 properties; handlers tell them apart only by the PropertyName in
        /// the event arguments.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises a PropertyChanged event for the provided property.
        /// </summary>
        /// <param name="prop">The property that has been changed.</param>
        private void OnPropertyChanged(string prop)
        {
            // With no subscriber nothing is raised, so values set before any view binds are read
            // directly when the binding is made rather than announced.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
        #endregion

    }


}
