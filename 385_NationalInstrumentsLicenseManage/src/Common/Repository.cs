using System;
using NationalInstruments.LicenseManagement.Engine;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NationalInstruments.LicenseManagement.UI.Properties;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// This stores/returns image, graphic, display string repository data
    /// </summary>
    static class Repository
    {
        /// <summary>
        /// This is defined a custom value for the image
        /// when the unknown status is given.
        /// </summary>
        public const LicensingStatus UnknownLicensingStatus = (LicensingStatus)Int32.MinValue;

        /// <summary>
        /// This is defined to hold graphics for the LicensingStatus enumeration.
        /// </summary>
        static readonly ImageCollection imageCollection = new ImageCollection();

        /// <summary>
        /// This is defined to store the image and strings for application consumption.
        /// </summary>
        readonly static System.Collections.Generic.Dictionary<Object, EnumInfo> enumInfoLookup =
            new System.Collections.Generic.Dictionary<object, EnumInfo>();

        /// <summary>
        /// This is used to store information regarding images
        /// and display strings.
        /// </summary>
        class EnumInfo
        {
            /// <summary>
            /// This returns the lookup string for the enum.
            /// </summary>
            public String LookupString
            {
                get;
                private set;
            }

            /// <summary>
            /// This returns the graphic index.
            /// </summary>
            public int ImageIndex
            {
                get;
                private set;
            }

            /// <summary>
            /// This initializes an instance of the EnumInfo class.
            /// </summary>
            /// <param name="lookupString">This represents the lookup string.</param>
            /// <param name="imageIndex">This represents the image index for the graphic.</param>
            public EnumInfo(string lookupString,
                int imageIndex = -1)
            {
                LookupString = lookupString;
                ImageIndex = imageIndex;
            }
        }

        /// <summary>
        /// This initializes the Repository class.
        /// </summary>
        static Repository()
        {
            #region Licensing Status Resources
            // The expected counts guard against new enum members being added without a matching
            // entry below; this check asserts but does not stop construction.
            Logger.AssertAssumedEnumValueCount(typeof(LicensingStatus), 4);

            // Each Images.Add returns the new image's position, so the stored indexes depend on
            // the order of these Add calls.
            enumInfoLookup[LicensingStatus.Licensed] = new EnumInfo(
                "Global.Licensed",
                imageCollection.Images.Add(Resources.Licensed));

            enumInfoLookup[LicensingStatus.Evaluation] = new EnumInfo(
                "Global.Evaluation",
                imageCollection.Images.Add(Resources.Evaluation));

            enumInfoLookup[LicensingStatus.Unlicensed] = new EnumInfo(
                "Global.Unlicensed",
                imageCollection.Images.Add(Resources.Unlicensed));

            // Int32.MinValue is used as the unknown key, presumably so it cannot clash with a
            // declared LicensingStatus member; it shows the spinner and "Calculating".
            enumInfoLookup[UnknownLicensingStatus] = new EnumInfo(
                "Global.Calculating",
                imageCollection.Images.Add(Resources.Spinner));
            #endregion

            #region Licence Category Resources
            // Category, file type and model entries get no image, so their ImageIndex stays -1.
            Logger.AssertAssumedEnumValueCount(typeof(LicenseCategory), 2);

            enumInfoLookup[LicenseCategory.Application] = new EnumInfo("Global.Application");
            enumInfoLookup[LicenseCategory.AddOn] = new EnumInfo("Global.Addons");
            #endregion

            #region License File Type Resources
            // Seven members are expected but only five are mapped; the remaining two fall through
            // to the -1 or null results with an assertion.
            Logger.AssertAssumedEnumValueCount(typeof(LicenseFileType), 7);

            enumInfoLookup[LicenseFileType.Disconnected] = new EnumInfo("Global.DisconnectedLicense");
            enumInfoLookup[LicenseFileType.Home] = new EnumInfo("Global.HomeLicense");
            enumInfoLookup[LicenseFileType.Dongle] = new EnumInfo("Global.DongleLicense");
            enumInfoLookup[LicenseFileType.Trial] = new EnumInfo("Global.TrialLicense");
            enumInfoLookup[LicenseFileType.Other] = new EnumInfo("Global.OtherLicense");
            #endregion

            #region License Mode Resources
            Logger.AssertAssumedEnumValueCount(typeof(Model), 5);

            enumInfoLookup[Model.UserBased] = new EnumInfo("Global.UserBased");
            enumInfoLookup[Model.ComputerBased] = new EnumInfo("Global.ComputerBased");
            enumInfoLookup[Model.UserBasedConcurrent] = new EnumInfo("Global.UserBasedConcurrent");
            enumInfoLookup[Model.ComputerBasedConcurrent] = new EnumInfo("Global.ComputerBasedConcurrent");
            enumInfoLookup[Model.UnmanagedConcurrent] = new EnumInfo("Global.UnmanagedConcurrent");
            #endregion

            #region Block Status Resources
            // Only Blocked has an icon; Unblocked keeps -1 so it draws without an image.
            Logger.AssertAssumedEnumValueCount(typeof(BlockStatus), 2);

            enumInfoLookup[BlockStatus.Blocked] = new EnumInfo(
                "Global.Blocked",
                imageCollection.Images.Add(Resources.Blocked));

            enumInfoLookup[BlockStatus.Unblocked] = new EnumInfo("Global.Unblocked");
            #endregion
        }

        /// <summary>
        /// This is used to get image collection.
        /// </summary>
        public static object ImageCollection
        {
            // Typed as object so that callers can assign it to DevExpress image properties without
            // depending on the ImageCollection type.
            get { return imageCollection; }
        }

        /// <summary>
        /// This returns an image index for the given enum value.
        /// </summary>
        /// <typeparam name="T">This represents the enum.</typeparam>
        /// <param name="enumValue">This represents a specific enum value.</param>
        /// <returns>This returns an image index.</returns>
        public static int GetImageIndex<T>(T enumValue) where T : struct
        {
            // Keys are boxed enums, so lookup matches on both type and value; equal numbers from
            // different enum types never collide.
            if (enumInfoLookup.ContainsKey(enumValue))
            {
                return enumInfoLookup[enumValue].ImageIndex;
            }

            Logger.AssertMessage(
                "Unable to get image index for unexpected value [{0}] of type [{1}]",
                    enumValue, enumValue.GetType());

            // -1 marks a missing entry as well as an entry defined without an image; callers
            // cannot tell the two apart.
            return -1;
        }

        /// <summary>
        /// This returns a display string for the given enum value.
        /// </summary>
        /// <typeparam name="T">This represents the enum.</typeparam>
        /// <param name="enumValue">This represents a specific enum value.</param>
        /// <returns>This returns a display string.</returns>
        public static string GetDisplayString<T>(T enumValue) where T : struct
        {
            if (enumInfoLookup.ContainsKey(enumValue))
            {
                // The lookup string is localized on each call, so the current UI language is
                // honored.
                return Localizer.GetString(enumInfoLookup[enumValue].LookupString);
            }

            Logger.AssertMessage(
                "Unable to get display string for unexpected value [{0}] of type [{1}]",
                    enumValue, enumValue.GetType());

            // Callers such as ImageTooltip pass this null on, which displays as no text.
            return null;
        }

        /// <summary>
        /// This configures a combo box control to display enum values via a repository.
        /// </summary>
        /// <typeparam name="T">This represents an enum.</typeparam>
        /// <param name="comboBox">This represents the combo box.</param>
        /// <param name="showImages">This indicates whether images should be displayed in the combo box.</param>
        public static void ConfigureEnumComboBox<T>(RepositoryItemImageComboBox comboBox,
            bool showImages = true) where T : struct
        {
            // the combo box should not be editable
            comboBox.ReadOnly = true;

            // we would not like the combo box to receive any focus
            comboBox.AllowFocused = false;

            // the combo box should not have any border
            comboBox.BorderStyle = BorderStyles.NoBorder;

            // the combo receives mouse clicks instead of the buttons
            comboBox.Buttons.Clear();

            // Without images, items still carry their ImageIndex, but nothing is drawn because
            // SmallImages is left unset.
            if (showImages)
            {
                // the combo box will contain the License status image collection
                comboBox.SmallImages = Repository.imageCollection;
            }

            // clear the contents of the combo box
            comboBox.Items.Clear();

            // add all elements of the given type
            foreach (var pair in enumInfoLookup.Where(item => item.Key is T))
            {
                // The enum value itself is the item value, so the bound field must hold that exact
                // enum type for the item to match.
                comboBox.Items.Add(new ImageComboBoxItem(
                    Localizer.GetString(pair.Value.LookupString),
                    pair.Key,
                    pair.Value.ImageIndex));
            }

            // Zero items means no entries of type T were registered in the static constructor.
            Logger.AssertTrue(comboBox.Items.Count > 0,
                "Unable to configure combo box [{0}] with type [{1}]",
                comboBox.Name, typeof(T));
        }
    }
}
