/*
 * Defines the layout containers offered as buttons, each exported to MEF as an ITemplateContainer.
 * Each concrete subclass only sets its display name, the template ID, the product-info key for its
 * button image and a tooltip string in its constructor. After composition fills ProductResources,
 * OnImportsSatisfied looks up the button image path under ButtonImagePathTag and derives
 * mouse-over and selected variants from it, or falls back to a fixed not-found image.
 * CreateTemplate later asks the MEF and serialization helper for the TemplateData registered under
 * TemplateDataUniqueID and initializes its parts before handing it back.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A container type in the left hand side.
    /// </summary>
    public abstract class AbstractContainer : ITemplateContainer, IPartImportsSatisfiedNotification
    {
        #region ITemplateContainer Members

        /// <summary>
        /// Name of the container.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Path for the button image.
        /// </summary>
        public String ButtonImagePath { get; set; }

        /// <summary>
        /// Path for mouse over button image.
        /// </summary>
        public String ButtonImagePathMouseOver { get; set; }

        /// <summary>
        /// Path for selected button image.
        /// </summary>
        public String ButtonImagePathSelected { get; set; }

        /// <summary>
        /// Unique ID for the TemplateData to create.
        /// </summary>
        public String TemplateDataUniqueID { get; set; }

        /// <summary>
        /// The tooltip data for thumbnail
        /// </summary>
        public String ThumbnailTooltip { get; set; }
        #endregion ITemplateContainer Members
        #region Imports/Exports
        /// <summary>
        /// Key looked up in ProductResources.ProductInfo by OnImportsSatisfied. Each subclass sets
        /// it in its constructor, which runs before composition raises the import notification, so
        /// the key is in place when it is read.
        /// </summary>
        protected String ButtonImagePathTag { get; set; }

        /// <summary>
        /// Product Resources. 
        /// </summary>
        [Import(typeof(IProductInfo))]
        public IProductInfo ProductResources { get; set; }
        #endregion Imports/Exports

        /// <summary>
        /// Creates a new instance of the TemplateData class. 
        /// </summary>
        /// <param name="serializationHelper"> The serialization and MEF helper. </param>
        /// <returns> The template data </returns>
        public virtual TemplateData CreateTemplate(MEFAndSerializationHelper serializationHelper)
        {
            // TemplateDataUniqueID is the key for the lookup. In the template files shown, the key
            // matches the UniqueID export metadata of a TemplateDataType, as "Complex1" does for
            // Complex1TemplateType. A null result is returned to the caller unchanged.
            var templateData = serializationHelper.GetMEFObject<TemplateData>(TemplateDataUniqueID);
            
            // Initialize after all the imports are set.
            if (templateData != null)
            {
                // The TemplateData subclasses shown override this to call InitializeParts with a
                // part count. For example, Complex1 and SmallBigSmallRowsWithSplitMiddle pass 4,
                // and Complex3, Complex4 and the right-split layouts pass 3.
                templateData.InitializeParts();
            }

            return templateData;
        }

        #region IPartImportsSatisfiedNotification Members
        /// <summary>
        /// Notification that all the imports are set.
        /// </summary>
        public void OnImportsSatisfied()
        {
            string imagePath = string.Empty;
            // ProductResources must already be imported here, since this runs only after
            // composition sets it. The string.Empty start value is overwritten by the out
            // parameter whether or not the key is found.
            if (ProductResources.ProductInfo.TryGetValue(ButtonImagePathTag, out imagePath))
            {
                ButtonImagePath = imagePath;
                // The key can map to a null value. In that case ButtonImagePath becomes null and
                // the mouse-over and selected paths are left as they were.
                if (ButtonImagePath != null)
                {
                    // The suffix goes before the last dot. For example, "/Images/Full.png" gives
                    // "/Images/Full_MouseOver.png" here and "/Images/Full_Selected.png" on the
                    // next line.
                    ButtonImagePathMouseOver = AddSuffixToImagePath(ButtonImagePath, "MouseOver");
                    ButtonImagePathSelected = AddSuffixToImagePath(ButtonImagePath, "Selected");
                }
            }
            else
            {
                // Only ButtonImagePath gets the fallback. The mouse-over and selected paths are
                // not set in this branch, and no subclass constructor sets them, so they stay
                // null.
                ButtonImagePath = "/NationalInstruments.GuidedHelpFramework.Model;component/ActivityEditor/Resources/ImageNotFound.png";
            }
        }
        #endregion IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Inserts "_" plus the suffix in front of the text after the last dot, keeping that text
        /// as the extension.
        /// </summary>
        private static string AddSuffixToImagePath(string path, string suffix)
        {
            // If the path has no dot, lastIndex is -1 and Substring(0, -1) throws
            // ArgumentOutOfRangeException. If the only dot sits in a folder name, the suffix is
            // inserted there instead of at the file name.
            int lastIndex = path.LastIndexOf('.');
            return path.Substring(0, lastIndex) + "_" + suffix + path.Substring(lastIndex);
        }
    }

    /// <summary>
    /// Container Type for full.
    /// </summary>
    [Export(typeof(ITemplateContainer))]
    public class FullContainer : AbstractContainer
    {
        /// <summary>
        /// ThumbnailTooltip is a running number in declaration order, from "1" here to "16" on
        /// Complex4Container. The other three strings are what identify the layout.
        /// </summary>
        public FullContainer()
        {
            Name = "Full";
            TemplateDataUniqueID = "Full";
            ButtonImagePathTag = "FullContainer";
            ThumbnailTooltip = "1";
        }
    }

    /// <summary>
    /// Like every subclass here, this is exported as ITemplateContainer, so an import of many
    /// ITemplateContainer parts picks up all sixteen containers.
    /// </summary>
    [Export(typeof(ITemplateContainer))]
    public class OneThirdTwoThirdColumnsContainer : AbstractContainer
    {
        public OneThirdTwoThirdColumnsContainer()
        {
            Name = "One Third Two Third Columns";
            TemplateDataUniqueID = "OneThirdTwoThirdColumns";
            ButtonImagePathTag = "OneThirdTwoThirdColumnsContainer";
            ThumbnailTooltip = "2";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class HalfColumnsContainer : AbstractContainer
    {
        public HalfColumnsContainer()
        {
            Name = "Half Columns";
            TemplateDataUniqueID = "HalfColumns";
            ButtonImagePathTag = "HalfColumnsContainer";
            ThumbnailTooltip = "3";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class TwoThirdOneThirdColumnsContainer : AbstractContainer
    {
        public TwoThirdOneThirdColumnsContainer()
        {
            Name = "Two Third One Third Columns";
            TemplateDataUniqueID = "TwoThirdOneThirdColumns";
            ButtonImagePathTag = "TwoThirdOneThirdColumnsContainer";
            ThumbnailTooltip = "4";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class SmallBigRowsContainer : AbstractContainer
    {
        public SmallBigRowsContainer()
        {
            Name = "Small Big Rows";
            TemplateDataUniqueID = "SmallBigRows";
            ButtonImagePathTag = "SmallBigRowsContainer";
            ThumbnailTooltip = "5";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class HalfRowsContainer : AbstractContainer
    {
        public HalfRowsContainer()
        {
            Name = "Half Rows";
            TemplateDataUniqueID = "HalfRows";
            ButtonImagePathTag = "HalfRowsContainer";
            ThumbnailTooltip = "6";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class BigSmallRowsContainer : AbstractContainer
    {
        public BigSmallRowsContainer()
        {
            Name = "Big Small Rows";
            TemplateDataUniqueID = "BigSmallRows";
            ButtonImagePathTag = "BigSmallRowsContainer";
            ThumbnailTooltip = "7";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class SmallBigSmallRowsContainer : AbstractContainer
    {
        public SmallBigSmallRowsContainer()
        {
            Name = "Small Big Small Rows";
            TemplateDataUniqueID = "SmallBigSmallRows";
            ButtonImagePathTag = "SmallBigSmallRowsContainer";
            ThumbnailTooltip = "8";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class SmallBigSmallRowsWithSplitMiddleContainer : AbstractContainer
    {
        public SmallBigSmallRowsWithSplitMiddleContainer()
        {
            Name = "Small Big Small Rows With Split Middle";
            TemplateDataUniqueID = "SmallBigSmallRowsWithSplitMiddle";
            ButtonImagePathTag = "SmallBigSmallRowsWithSplitMiddleContainer";
            ThumbnailTooltip = "9";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class HalfWithRightSplitContainer : AbstractContainer
    {
        public HalfWithRightSplitContainer()
        {
            Name = "Half With Right Split";
            TemplateDataUniqueID = "HalfWithRightSplit";
            ButtonImagePathTag = "HalfWithRightSplitContainer";
            ThumbnailTooltip = "10";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class OneThirdTwoThirdWithRightSplitContainer : AbstractContainer
    {
        public OneThirdTwoThirdWithRightSplitContainer()
        {
            Name = "One Third Two Third With Right Split";
            TemplateDataUniqueID = "OneThirdTwoThirdWithRightSplit";
            ButtonImagePathTag = "OneThirdTwoThirdWithRightSplitContainer";
            ThumbnailTooltip = "11";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class TwoThirdOneThirdWithRightSplitContainer : AbstractContainer
    {
        public TwoThirdOneThirdWithRightSplitContainer()
        {
            Name = "Two Third One Third With Right Split";
            TemplateDataUniqueID = "TwoThirdOneThirdWithRightSplit";
            ButtonImagePathTag = "TwoThirdOneThirdWithRightSplitContainer";
            ThumbnailTooltip = "12";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class Complex2Container : AbstractContainer
    {
        /// <summary>
        /// Complex2Container is declared before Complex1Container, so its tooltip is "13" and
        /// Complex 1's is "14".
        /// </summary>
        public Complex2Container()
        {
            Name = "Complex 2";
            TemplateDataUniqueID = "Complex2";
            ButtonImagePathTag = "Complex2Container";
            ThumbnailTooltip = "13";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class Complex1Container : AbstractContainer
    {
        public Complex1Container()
        {
            Name = "Complex 1";
            TemplateDataUniqueID = "Complex1";
            ButtonImagePathTag = "Complex1Container";
            ThumbnailTooltip = "14";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class Complex3Container : AbstractContainer
    {
        public Complex3Container()
        {
            Name = "Complex 3";
            TemplateDataUniqueID = "Complex3";
            ButtonImagePathTag = "Complex3Container";
            ThumbnailTooltip = "15";
        }
    }

    [Export(typeof(ITemplateContainer))]
    public class Complex4Container : AbstractContainer
    {
        /// <summary>
        /// The template it points to, Complex4TemplateData, initializes 3 parts.
        /// </summary>
        public Complex4Container()
        {
            Name = "Complex 4";
            TemplateDataUniqueID = "Complex4";
            ButtonImagePathTag = "Complex4Container";
            ThumbnailTooltip = "16";
        }
    }
}
