/*
 * Extension and static helpers for a WPF RichTextBox whose inline images and buttons sit inside an
 * AdornerParent, which is wrapped in an InlineUIContainer. Images and image buttons carry a
 * media-dictionary key in their Tag. The MakeCopy overloads clone inlines and keep those keys, but
 * image-button copies carry only the keys and leave bitmap loading to TrySetupButton. The TrySetup
 * methods resolve keys through the MediaDictionary, fall back to the not-found image, and attach
 * click handlers. CreateImageUIContainer builds a new adorned image. The string converters map
 * upper-cased names to font stretch, font weight and text alignment values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    static internal class RichTextBoxHelper
    {
        /// <summary>
        /// Collects the paragraphs that overlap the current selection, in document order. A
        /// paragraph is kept when it lies wholly inside the selection, holds the selection start,
        /// or holds the selection end. The loop stops at the first paragraph that starts after the
        /// selection end. A collapsed caret yields the paragraph containing it. Example: a
        /// selection running from the middle of paragraph 2 to the middle of paragraph 4 returns 2,
        /// 3 and 4, then stops at 5.
        /// </summary>
        public static List<Paragraph> GetParagraphsInSelection(this RichTextBox richTextBox)
        {
            List<Paragraph> paragraphs = new List<Paragraph>();
            // The foreach casts each block to Paragraph, so the document must hold only Paragraph
            // blocks.
            foreach (Paragraph paragraph in richTextBox.Document.Blocks)
            {
                if (paragraph.ContentStart.CompareTo(richTextBox.Selection.Start) >= 0
                    && paragraph.ContentEnd.CompareTo(richTextBox.Selection.End) <= 0)
                {
                    // paragraph within selection
                    paragraphs.Add(paragraph);
                }
                else if (paragraph.ContentStart.CompareTo(richTextBox.Selection.Start) <= 0
                    && paragraph.ContentEnd.CompareTo(richTextBox.Selection.Start) >= 0)
                {
                    // selection starting or ending in paragraph
                    paragraphs.Add(paragraph);
                }
                else if (paragraph.ContentStart.CompareTo(richTextBox.Selection.End) <= 0
                    && paragraph.ContentEnd.CompareTo(richTextBox.Selection.End) >= 0)
                {
                    // selection ending in paragraph
                    paragraphs.Add(paragraph);
                }
                else if (paragraph.ContentStart.CompareTo(richTextBox.Selection.End) > 0)
                {
                    // we passed the selection
                    break;
                }
            }
            return paragraphs;
        }

        /// <summary>
        /// A new Run is built because a text element can belong to only one parent. Only the text
        /// and the listed font and brush properties carry over to the copy.
        /// </summary>
        internal static Run MakeCopy(this Run run)
        {
            Run clone = new Run();
            clone.Text = run.Text;
            clone.FontSize = run.FontSize;
            clone.FontFamily = run.FontFamily;
            clone.Foreground = run.Foreground;
            clone.FontStretch = run.FontStretch;
            clone.FontWeight = run.FontWeight;
            clone.FontStyle = run.FontStyle;
            clone.TextDecorations = run.TextDecorations;
            return clone;
        }

        /// <summary>
        /// The copy gets the CommandParameter and a copy of the first inline only. The new
        /// Hyperlink has no Click subscription or hover style, since those come from
        /// TrySetupHyperlink.
        /// </summary>
        internal static Hyperlink MakeCopy(this Hyperlink hyperlink)
        {
            Hyperlink clone = new Hyperlink() { CommandParameter = hyperlink.CommandParameter };
            //assuming that inlines has at least an element, since we created the hyperlink with an element (the other inline helper functions do the same assumption)
            clone.Inlines.Add(((Run)(hyperlink.Inlines.FirstInline)).MakeCopy());
            return clone;
        }

        /// <summary>
        /// Clones an adorned button or image into a new container. Text buttons copy content, size,
        /// Tag and font size. Image buttons get a new ScrollOverControl whose images carry only the
        /// original Tags. Images copy Tag, Source, size and alignment. Any other inline, including
        /// a container whose child is not an AdornerParent, ends in ArgumentException.
        /// </summary>
        internal static InlineUIContainer MakeCopy(this InlineUIContainer inlineUIContainer)
        {
            if (inlineUIContainer.Child is AdornerParent)
            {
                AdornerParent cloneButtonAdorner = (AdornerParent)inlineUIContainer.Child;
                if (cloneButtonAdorner.AdornedElement is Button)
                {
                    // for button
                    Button cloneButton = (Button)cloneButtonAdorner.AdornedElement;
                    // A string Content marks a text button. Any other Content is cast to
                    // ScrollOverControl below, so a button with other content would throw
                    // InvalidCastException.
                    if (cloneButton.Content is string)
                    {
                        Button cloneButton2 = new Button();
                        cloneButton2.Content = cloneButton.Content;
                        cloneButton2.Width = cloneButton.Width;
                        cloneButton2.Height = cloneButton.Height;
                        cloneButton2.Tag = cloneButton.Tag;
                        cloneButton2.FontSize = cloneButton.FontSize;
                        return MakeInlineUIContainerAdorner(cloneButton2);
                    }
                    // we have an image button (ScrollOverControl is in the Content)
                    Button cloneButton3 = new Button();
                    Image cloneMainImage = new Image();
                    cloneMainImage.Tag = ((ScrollOverControl)cloneButton.Content).MainUIElement.Tag;
                    //set the same key so that the image can be found when loading the button
                    Image cloneScrollOverImage = null;
                    // A button without a hover image gets a null ScrollOverUIElement in the copy.
                    if (((ScrollOverControl)cloneButton.Content).ScrollOverUIElement != null)
                    {
                        cloneScrollOverImage = new Image();
                        cloneScrollOverImage.Tag = ((ScrollOverControl)cloneButton.Content).ScrollOverUIElement.Tag;
                    }
                    cloneButton3.Content = new ScrollOverControl(cloneMainImage, cloneScrollOverImage);
                    cloneButton3.Width = cloneButton.Width;
                    cloneButton3.Height = cloneButton.Height;
                    cloneButton3.Tag = cloneButton.Tag;
                    return MakeInlineUIContainerAdorner(cloneButton3);
                }
                if (cloneButtonAdorner.AdornedElement is Image)
                {
                    Image cloneImage = (Image)cloneButtonAdorner.AdornedElement;
                    Image cloneImage2 = new Image();
                    cloneImage2.Tag = (string)cloneImage.Tag;
                    //set the same key so that the image can be found when loading the button
                    cloneImage2.Source = cloneImage.Source;
                    cloneImage2.Width = cloneImage.Width;
                    cloneImage2.Height = cloneImage.Height;
                    cloneImage2.HorizontalAlignment = cloneImage.HorizontalAlignment;
                    cloneImage2.VerticalAlignment = cloneImage.VerticalAlignment;

                    return MakeInlineUIContainerAdorner(cloneImage2);
                }
            }
            throw new ArgumentException("inlineUIContainer passed in is not an image or a button");
        }

        /// <summary>
        /// Image and button inlines built in this file all take this shape, which is the same
        /// AdornerParent-in-InlineUIContainer shape that MakeCopy and the TrySetup methods test
        /// for.
        /// </summary>
        internal static InlineUIContainer MakeInlineUIContainerAdorner(FrameworkElement frameworkElement)
        {
            AdornerParent cloneButtonAdorner = new AdornerParent(frameworkElement);
            if (Helpers.IsMac && frameworkElement is Image)
            {
                // Image on Mac doesn't clip properly unless there is a 1 unit offset from the right.
                cloneButtonAdorner.Margin = new Thickness(0, 0, -1, 0);
            }
            InlineUIContainer container = new InlineUIContainer()
            {
                Child = cloneButtonAdorner
            };
            return container;
        }

        /// <summary>
        /// Creates an adorned image whose Tag is the media key. When the key is in the dictionary
        /// and has data, the bitmap is loaded and sized. With wideControl the image keeps its pixel
        /// size; otherwise its width is capped at the box width less 24, with no height limit. For
        /// a missing key or null data, the image is returned with no Source and no size set.
        /// </summary>
        internal static InlineUIContainer CreateImageUIContainer(string imageFileName, MediaDictionary mediaDictionary, bool wideControl, double richTextBoxWidth)
        {
            Image image = new Image();

            //save key, so that we can find image file
            image.Tag = imageFileName;

            // A null imageFileName leaves Tag null, which fails the string test and skips the
            // lookup.
            if (image.Tag is string && mediaDictionary.FileKeyDictionary.ContainsKey((string)image.Tag))
            {
                //save the image Source 
                byte[] imageData = mediaDictionary.GetFileData((string)image.Tag);
                if (imageData != null)
                {
                    BitmapImage bitmapImage = ImageHelper.BitmapImageFromByteArray(imageData);
                    image.Source = bitmapImage;

                    // Example: a 1200-pixel-wide bitmap in a 400-wide box keeps width 1200 when
                    // wideControl is true. When it is false, EnsureImageMaxSize is given a maximum
                    // width of 376.
                    if (wideControl)
                    {
                        image.Width = (int)bitmapImage.PixelWidth;
                        image.Height = (int)bitmapImage.PixelHeight;
                    }
                    else
                    {
                        //Resize image to fit the rtb if it is too big
                        Size sizeInRtb = ImageHelper.EnsureImageMaxSize(bitmapImage, richTextBoxWidth - 24, Double.PositiveInfinity);
                        image.Width = sizeInRtb.Width;
                        image.Height = sizeInRtb.Height;
                    }

                    image.HorizontalAlignment = HorizontalAlignment.Left;
                    image.VerticalAlignment = VerticalAlignment.Top;
                }
            }
            // The image is wrapped even when no data was found, so the caller always receives a
            // container.
            return RichTextBoxHelper.MakeInlineUIContainerAdorner(image);
        }

        /// <summary>
        /// Loads the bitmap for an adorned image inline from its Tag key. It returns true for any
        /// adorned image, even when the key is missing or has no data, in which case the not-found
        /// image is shown. It returns false for every other inline and leaves that inline
        /// untouched.
        /// </summary>
        internal static bool TrySetupInlineImageSource(Inline inline, MediaDictionary mediaDictionary)
        {
            if (inline is InlineUIContainer && ((InlineUIContainer)inline).Child is AdornerParent)
            {
                AdornerParent inlineUIContainerAdorner = (AdornerParent)((InlineUIContainer)inline).Child;
                if (inlineUIContainerAdorner.AdornedElement is Image)
                {
                    Image image = (Image)inlineUIContainerAdorner.AdornedElement;

                    if (image != null && image.Tag is string && mediaDictionary.FileKeyDictionary.ContainsKey((string)image.Tag))
                    {
                        byte[] imageData = mediaDictionary.GetFileData((string)image.Tag);
                        if (imageData != null)
                        {
                            BitmapImage bitmapImage = ImageHelper.BitmapImageFromByteArray(imageData);
                            image.Source = bitmapImage;

                            // An unset WPF Width is NaN. Only then, or when the width is zero, is
                            // the pixel size applied, so a size saved with the image wins.
                            // Example: Width 150 stays 150, while Width NaN on a 640-pixel-wide
                            // bitmap becomes 640.
                            if (image.Width == 0 || double.IsNaN(image.Width))
                                image.Width = (int)bitmapImage.PixelWidth;

                            if (image.Height == 0 || double.IsNaN(image.Height))
                                image.Height = (int)bitmapImage.PixelHeight;

                        }
                        else image.Source = ImageHelper.ImageNotFound;
                    }
                    else image.Source = ImageHelper.ImageNotFound;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the hyperlink's Style to give it a hover look and subscribes the click handler;
        /// any other inline is ignored. Each call adds the handler again, so calling this twice for
        /// one hyperlink raises the handler twice per click.
        /// </summary>
        internal static void TrySetupHyperlink(Inline inline, System.Windows.RoutedEventHandler hyperlinkClickHandler)
        {
            if (inline is Hyperlink)
            {
                Hyperlink hyperlink = (Hyperlink)inline;

                // WPF's hyperlink has no mouse-over brush and decorations of its own: a style's trigger sets them.
                var mouseOver = new Trigger { Property = ContentElement.IsMouseOverProperty, Value = true };
                mouseOver.Setters.Add(new Setter(TextElement.ForegroundProperty, Brushes.Orange));
                // A null TextDecorations value removes the underline while the pointer is over the
                // link.
                mouseOver.Setters.Add(new Setter(Inline.TextDecorationsProperty, null));
                hyperlink.Style = new Style(typeof(Hyperlink)) { Triggers = { mouseOver } };
                hyperlink.Click += hyperlinkClickHandler;
            }
        }

        /// <summary>
        /// Wires the click handler to an adorned button inline. For an image button it also loads
        /// the main and hover images from their Tag keys. Loaded images are sized to the button
        /// less 6, or to the bitmap's pixels when the button has no size. A missing image is
        /// replaced by the not-found image, which is 20 by 20 when the button is unsized. Text
        /// buttons only receive the handler.
        /// </summary>
        internal static void TrySetupButton(Inline inline, MediaDictionary mediaDictionary, System.Windows.RoutedEventHandler buttonClickHandler)
        {
            if (inline is InlineUIContainer && ((InlineUIContainer)inline).Child is AdornerParent)
            {
                AdornerParent inlineUIContainerAdorner = (AdornerParent)((InlineUIContainer)inline).Child;
                if (inlineUIContainerAdorner.AdornedElement is Button)
                {
                    Button button = (Button)inlineUIContainerAdorner.AdornedElement;

                    button.Click += buttonClickHandler;

                    //if it is an image button (it is composed by two images, one when hovering the mouse and one normally and is mapped to a ScrollOverControl
                    if (button.Content is ScrollOverControl)
                    {
                        Image nonHoverImage;
                        if (((ScrollOverControl)button.Content).MainUIElement is Image)
                            nonHoverImage = (Image)((ScrollOverControl)button.Content).MainUIElement;
                        else nonHoverImage = null;

                        Image hoverImage;
                        if (((ScrollOverControl)button.Content).ScrollOverUIElement is Image)
                            hoverImage = (Image)((ScrollOverControl)button.Content).ScrollOverUIElement;
                        else hoverImage = null;

                        //setup the button (nonhover image)
                        bool foundButtonMainImage = false;
                        if (nonHoverImage != null && nonHoverImage.Tag is string && mediaDictionary.FileKeyDictionary.ContainsKey((string)nonHoverImage.Tag))
                        {
                            byte[] imageData = mediaDictionary.GetFileData((string)nonHoverImage.Tag);
                            if (imageData != null)
                            {
                                BitmapImage bitmapImage = ImageHelper.BitmapImageFromByteArray(imageData);
                                nonHoverImage.Source = bitmapImage;
                                // Example: a 40 by 30 button gives a 34 by 24 image, and an
                                // unsized button uses the bitmap's pixel size.
                                nonHoverImage.Width = button.Width == 0 || double.IsNaN(button.Width) ? (int)bitmapImage.PixelWidth : button.Width - 6;
                                nonHoverImage.Height = button.Height == 0 || double.IsNaN(button.Height) ? (int)bitmapImage.PixelHeight : button.Height - 6;
                                foundButtonMainImage = true;
                            }
                        }
                        // A found image is changed in place. A not-found image is a new object, so
                        // it is assigned back into MainUIElement.
                        if (foundButtonMainImage == false)
                        {
                            nonHoverImage = ImageHelper.MakeImageNotFoundImage();
                            nonHoverImage.Width = button.Width == 0 || double.IsNaN(button.Width) ? 20 : button.Width - 6;
                            nonHoverImage.Height = button.Height == 0 || double.IsNaN(button.Height) ? 20 : button.Height - 6;
                            (((ScrollOverControl)button.Content)).MainUIElement = nonHoverImage;
                        }

                        // A missing or untagged hover image is left as it is, so a button without
                        // a hover image keeps none.
                        if (hoverImage != null && hoverImage.Tag is string)
                        {
                            //setup the button (hover image)
                            bool foundButtonHoverImage = false;
                            if (mediaDictionary.FileKeyDictionary.ContainsKey((string)hoverImage.Tag))
                            {
                                byte[] imageData = mediaDictionary.GetFileData((string)hoverImage.Tag);
                                if (imageData != null)
                                {
                                    BitmapImage bitmapImage = ImageHelper.BitmapImageFromByteArray(imageData);
                                    hoverImage.Source = bitmapImage;
                                    hoverImage.Width = button.Width == 0 || double.IsNaN(button.Width) ? (int)bitmapImage.PixelWidth : button.Width - 6;
                                    hoverImage.Height = button.Height == 0 || double.IsNaN(button.Height) ? (int)bitmapImage.PixelHeight : button.Height - 6;
                                    foundButtonHoverImage = true;
                                }
                            }
                            if (foundButtonHoverImage == false)
                            {
                                hoverImage = ImageHelper.MakeImageNotFoundImage();
                                hoverImage.Width = button.Width == 0 || double.IsNaN(button.Width) ? 20 : button.Width - 6;
                                hoverImage.Height = button.Height == 0 || double.IsNaN(button.Height) ? 20 : button.Height - 6;
                                (((ScrollOverControl)button.Content)).ScrollOverUIElement = hoverImage;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The input is upper-cased, so matching ignores case. Any unrecognised text, including
        /// NORMAL, gives Normal. The input must not be null, because ToUpperInvariant is called on
        /// it.
        /// </summary>
        internal static FontStretch ConvertStringToFontStretch(string fontStretchString)
        {
            switch (fontStretchString.ToUpperInvariant())
            {
                //Must match values of SRText.ActivityEditor_SimpleTextControlEditor_FontStretch_Condensed etc..
                case "ULTRACONDENSED":
                    return FontStretches.UltraCondensed;
                case "EXTRACONDENSED":
                    return FontStretches.ExtraCondensed;
                case "CONDENSED":
                    return FontStretches.Condensed;
                case "SEMICONDENSED":
                    return FontStretches.SemiCondensed;
                case "SEMIEXPANDED":
                    return FontStretches.SemiExpanded;
                case "EXPANDED":
                    return FontStretches.Expanded;
                case "EXTRAEXPANDED":
                    return FontStretches.ExtraExpanded;
                case "ULTRAEXPANDED":
                    return FontStretches.UltraExpanded;
                default: //case "NORMAL":
                    return FontStretches.Normal;
            }
        }

        /// <summary>
        /// Follows the same scheme as ConvertStringToFontStretch. Example: "semibold" becomes
        /// SEMIBOLD and maps to SemiBold, while unknown text gives Normal.
        /// </summary>
        internal static FontWeight ConvertStringToFontWeight(string fontWeightString)
        {
            switch (fontWeightString.ToUpperInvariant())
            {
                //Must match values of SRText.ActivityEditor_SimpleTextControlEditor_FontWeight_Black etc..
                case "THIN":
                    return FontWeights.Thin;
                case "EXTRALIGHT":
                    return FontWeights.ExtraLight;
                case "LIGHT":
                    return FontWeights.Light;
                case "MEDIUM":
                    return FontWeights.Medium;
                case "SEMIBOLD":
                    return FontWeights.SemiBold;
                case "BOLD":
                    return FontWeights.Bold;
                case "EXTRABOLD":
                    return FontWeights.ExtraBold;
                case "BLACK":
                    return FontWeights.Black;
                case "EXTRABLACK":
                    return FontWeights.ExtraBlack;
                default: //case "NORMAL":
                    return FontWeights.Normal;
            }
        }

        /// <summary>
        /// Produces the upper-case enum name, so Center becomes CENTER.
        /// ConvertStringToTextAlignment maps these names back, so the two round-trip for the four
        /// defined alignments.
        /// </summary>
        internal static string TextAlignmentToString(TextAlignment ta)
        {
            return Enum.GetName(typeof(TextAlignment), ta).ToUpperInvariant();
            //Must match values of SRText.ActivityEditor_SimpleTextControlEditor_TextAlignment_Center etc..
        }

        /// <summary>
        /// Unrecognised text falls back to Left, the same result as LEFT.
        /// </summary>
        internal static TextAlignment ConvertStringToTextAlignment(string textAlignment)
        {
            switch (textAlignment.ToUpperInvariant())
            {
                case "LEFT":
                    return TextAlignment.Left;
                case "CENTER":
                    return TextAlignment.Center;
                case "RIGHT":
                    return TextAlignment.Right;
                case "JUSTIFY":
                    return TextAlignment.Justify;
                default: //case "left"
                    return TextAlignment.Left;
            }
        }
    }
}
