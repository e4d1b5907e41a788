/*
 * Builds a help overlay of arrows and captions that point at live controls in either the lobby or
 * the editor screen. Show first attaches help data through the catalog and places a fixed
 * illustration for that screen. It then walks the root view's visual tree and looks up each
 * visible element's help id in the catalog dictionary. For each match it adds an arrow image and a
 * text caption to HelpContent, then pulls any that fall outside the window back inside. Close
 * clears the generated children and hides everything; clicking the overlay root calls it, and the
 * _rootView captured when the control loads is needed by every layout step.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.X3VI.Design.View.App;

namespace NationalInstruments.X3.X3VI.Design.View.OverlayHelp
{
    public partial class OverlayHelpControl
    {
        /// <summary>
        /// Filled by SatisfyImportsOnce in the Loaded handler; stays null until then, which is why
        /// OpenLearnMoreLink checks it.
        /// </summary>
        [Import]
        public IOpenUrlHelper OpenUrlHelper { get; set; }

        /// <summary>
        /// Also filled in the Loaded handler; DisplayEditorStaticImage reads its LanguageString to
        /// choose the per-language large blocks image, so it must be set before Show runs for the
        /// editor.
        /// </summary>
        [Import]
        public X3LanguageProvider X3LanguageProvider { get; set; }

        /// <summary>
        /// Captured once on load. Every measurement, transform and tree walk here is relative to
        /// it, so Show must not run before the Loaded handler.
        /// </summary>
        private RootView _rootView;
        /// <summary>
        /// Extra pixels added to measured text widths, both for the static captions on load and for
        /// each generated caption.
        /// </summary>
        private int _textPadding = 12;

        public OverlayHelpControl()
        {
            InitializeComponent();
            // Setup waits for Loaded because the root visual, the composition host and the text
            // blocks' ActualWidth values are only usable once the control is in the live tree.
            Loaded += OverlayHelpControlLoaded;
        }

        private void OverlayHelpControlLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _rootView = ((IRootView)UIHelpers.RootVisual).RootView;
            // Composes this instance from the host's container, supplying both imported
            // properties.
            AttributedModelServices.SatisfyImportsOnce(_rootView.ViewModel.HostWrapper.Host.CompositionContainer, this);

            // The measured width of our text may vary per language.  To ensure our text block isn't too small, bump up the 
            // width by a few pixels so we have at least a minimum amount of padding.

            CurriculumPacksTextBlock.Width = (CurriculumPacksTextBlock.ActualWidth + _textPadding);
            // ActualWidth is the measured width at load time; fixing Width to it plus 12 keeps
            // later margin maths, which reads these widths, stable.
            OpenProjectTextBlock.Width = (OpenProjectTextBlock.ActualWidth + _textPadding);
            ModeTextBlock.Width = (ModeTextBlock.ActualWidth + _textPadding);
            ConfigureParametersTextBlock.Width = (ConfigureParametersTextBlock.ActualWidth + _textPadding);
            ConfigurePortsTextBlock.Width = (ConfigurePortsTextBlock.ActualWidth + _textPadding);
        }

        public void Close()
        {
            // Removes the arrows and captions added by earlier Show calls; without it a second
            // Show would stack duplicates on top of the old ones.
            HelpContent.Children.Clear();
            StaticBlocksHelp.Visibility = Visibility.Collapsed;
            StaticLobbyHelp.Visibility = Visibility.Collapsed;
            OverlayHelpRoot.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Runs in a fixed order: attach help, place the static image, add dynamic arrows,
        /// constrain them to the window, and only then make the overlay visible.
        /// </summary>
        public void Show(OverlayHelpLocation location)
        {
            if (location == OverlayHelpLocation.Lobby)
            {
                OverlayHelpCatalog.AttachOverlayHelpToLobbyItems();
                DisplayLobbyStaticImage();
            }
            else
            {
                OverlayHelpCatalog.AttachOverlayHelpToEditorItems();
                DisplayEditorStaticImage();
            }

            // Only elements accepted by ShouldDisplayHelp are visited, so collapsed, zero-sized,
            // non-hit-testable or id-less elements never get an arrow.
            foreach (var visual in VisualTreeWalker.FindVisualChildren<FrameworkElement>(_rootView, ShouldDisplayHelp))
            {
                OverlayHelpLayout overlayHelpLayout;
                // Elements whose id has no catalog entry are skipped silently.
                if (OverlayHelpCatalog.OverlayHelpDictionary.TryGetValue(OverlayHelp.GetId(visual), out overlayHelpLayout))
                {
                    // An entry marked Both appears on either screen; others appear only on their
                    // own screen.
                    if (overlayHelpLayout.Location == location || overlayHelpLayout.Location == OverlayHelpLocation.Both)
                        LayoutArrowAndText(visual, overlayHelpLayout);
                }
            }

            ConstrainHelpContentToWindow();
            OverlayHelpRoot.Visibility = Visibility.Visible;
        }

        private void LayoutArrowAndText(FrameworkElement visual, OverlayHelpLayout overlayHelpLayout)
        {
            // Top-left corner of the target in root-view coordinates, which become the starting
            // left and top margins of the arrow.
            var point = visual.TransformToVisual(_rootView).Transform(new Point(0, 0));

            Thickness arrowMargin = new Thickness(point.X, point.Y, 0 ,0);

            // Size of the upright arrow image; the Right case swaps them to 54 by 32 for the
            // horizontal image.
            int arrowWidth = 32;
            int arrowHeight = 54;

            //Our default direction is to point Up to the UI, we then adjust and rotate the arrow based on where we are trying to point it to.
            RotateTransform normalRotation = new RotateTransform();

            // Relative pack-style path into this assembly's embedded resources; each case appends
            // one arrow file name.
            const string arrowImageFolder = "/NationalInstruments.X3.X3VI.Design;component/View/OverlayHelp/resources/";

            string arrowImagePath = arrowImageFolder;

            switch (overlayHelpLayout.ArrowDirection)
            {
                // Arrow sits to the left of the target, vertically centred. Example: target at
                // (100, 200) with height 40 gives top 200 + (40 - 32) / 2 = 204 and left 100 - 54
                // = 46.
                case OverlayHelpArrowDirection.Right:
                    arrowWidth = 54;
                    arrowHeight = 32;
                    arrowMargin.Top += (visual.ActualHeight - arrowHeight)/2;
                    arrowMargin.Left -= arrowWidth;
                    arrowImagePath += "RightArrowSmall.png";
                    break;
                // Arrow sits above the target, centred horizontally, so its tip touches the
                // target's top edge.
                case OverlayHelpArrowDirection.Down:
                    arrowMargin.Top -= arrowHeight;
                    arrowMargin.Left += (visual.ActualWidth - arrowWidth)/2;
                    arrowImagePath += "DownArrowSmall.png";
                    break;
                case OverlayHelpArrowDirection.DownRight:
                    // arrowHeight / 2 is integer division, 54 / 2 = 27, so the arrow rises 27
                    // pixels and moves 42 pixels left of the corner before rotation.
                    arrowMargin.Top -= arrowHeight/2;
                    arrowMargin.Left -= arrowWidth + 10;
                    arrowImagePath += "DownArrowSmall.png";
                    // The rotation is a render transform, so it turns the drawn image about the
                    // given centre without changing the layout box that the margins and the
                    // clamping step use.
                    normalRotation.Angle = 315;
                    normalRotation.CenterX = 0;
                    normalRotation.CenterY = 0;
                    break;
                case OverlayHelpArrowDirection.DownLeft:
                    arrowMargin.Top -= 40;
                    arrowMargin.Left += arrowWidth + 10;
                    arrowImagePath += "DownArrowSmall.png";
                    normalRotation.Angle = 45;
                    normalRotation.CenterX = 0;
                    normalRotation.CenterY = 0;
                    break;
                case OverlayHelpArrowDirection.UpLeft:
                    arrowImagePath += "UpArrowSmall.png";
                    arrowMargin.Top += visual.ActualHeight;
                    // Arrow starts below the target at its horizontal midpoint, then is rotated
                    // about its own top-left corner.
                    arrowMargin.Left += (visual.ActualWidth)/2;
                    normalRotation.Angle = 315;
                    normalRotation.CenterX = 0;
                    normalRotation.CenterY = 0;
                    break;
                case OverlayHelpArrowDirection.UpRight:
                    arrowImagePath += "UpArrowSmall.png";
                    arrowMargin.Top += visual.ActualHeight - 5;
                    arrowMargin.Left += (visual.ActualWidth - arrowWidth)/2 - 5;
                    normalRotation.Angle = 45;
                    // Unlike the other rotated cases, this one turns about the middle of the
                    // arrow's top edge, 32 / 2 = 16 pixels in.
                    normalRotation.CenterX = arrowWidth/2;
                    normalRotation.CenterY = 0;
                    break;

                // Covers Up and any other value: the upright arrow placed directly under the
                // target at its left edge.
                default:
                    arrowImagePath += "UpArrowSmall.png";
                    arrowMargin.Top += visual.ActualHeight;
                    break;
            }

            var image = new Image
            {
                Margin = arrowMargin,
                    Width = arrowWidth,
                    Height = arrowHeight,
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Source = new BitmapImage(new Uri(arrowImagePath, UriKind.Relative)),
                    RenderTransform = normalRotation
            };

            // Width starts at the layout's MaxTextWidth, which bounds where the text wraps when it
            // is measured.
            var textBlock = new TextBlock
            {
                Text = overlayHelpLayout.HelpText,
                    Foreground = new SolidColorBrush(Colors.White),
                    Width = overlayHelpLayout.MaxTextWidth,
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    FontSize = 12,
                    TextAlignment = TextAlignment.Left,
                    TextWrapping = TextWrapping.Wrap,
            };

            //We will allow the textblock to grow a few pixels wider than needed to preserve the spacing between neighbouring texts.
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // Measuring and arranging here gives the caption real ActualWidth and ActualHeight
            // before it joins the tree; the second switch needs those to place it.
            textBlock.Arrange(new Rect(textBlock.DesiredSize));
            textBlock.Width = textBlock.ActualWidth + _textPadding;

            switch (overlayHelpLayout.ArrowDirection)
            {
                case OverlayHelpArrowDirection.Right:
                    // Caption ends where the arrow begins and is vertically centred on it.
                    // Example: caption height 48 with arrow height 32 sets top to arrow top minus
                    // 8.
                    textBlock.Margin = new Thickness(image.Margin.Left - textBlock.Width, image.Margin.Top - (textBlock.ActualHeight - image.Height)/2, 0, 0);
                    break;
                case OverlayHelpArrowDirection.Down:
                    // Caption is centred over the arrow and ends at the arrow's top, so the text
                    // sits above the arrow, which sits above the target.
                    textBlock.Margin = new Thickness(image.Margin.Left - (textBlock.Width - image.Width)/2, image.Margin.Top - textBlock.ActualHeight, 0, 0);
                    break;
                case OverlayHelpArrowDirection.DownRight:
                    // Same as Down but raised a further 10 pixels to clear the rotated arrow.
                    textBlock.Margin = new Thickness(image.Margin.Left - (textBlock.Width - image.Width)/2, image.Margin.Top - textBlock.ActualHeight - 10, 0, 0);
                    break;
                case OverlayHelpArrowDirection.DownLeft:
                    textBlock.Margin = new Thickness(image.Margin.Left - (textBlock.Width - image.Width) / 2, image.Margin.Top - textBlock.ActualHeight, 0, 0);
                    break;
                case OverlayHelpArrowDirection.UpLeft:
                    // Placed from the arrow's right edge and half its height, allowing for where
                    // the arrow is drawn once rotated.
                    textBlock.Margin = new Thickness(image.Margin.Left + image.Width - (textBlock.Width - image.Width) / 2, image.Margin.Top + image.Height / 2, 0, 0);
                    break;
                case OverlayHelpArrowDirection.UpRight:
                    textBlock.Margin = new Thickness(image.Margin.Left - 10 - (textBlock.Width) / 2, image.Margin.Top + image.Height / 2 + 5, 0, 0);
                    break;
                default:
                    // Caption is centred under the arrow and starts at its bottom edge.
                    textBlock.Margin = new Thickness(image.Margin.Left - (textBlock.Width - image.Width)/2, image.Margin.Top + image.Height, 0, 0);
                    break;
            }

            // Text is added before the image, so where they overlap the later-added arrow is drawn
            // on top.
            HelpContent.Children.Add(textBlock);
            HelpContent.Children.Add(image);
        }

        private void DisplayEditorStaticImage()
        {
            // Sizes the root view must reach for the larger illustration; the height limit also
            // decides whether anything is shown at all.
            const int maximumWidthBigBlocksPng = 930; //Max width of the bigger editor blocks image.
            const int maximumHeightBigBlocksPng = 560; //Max height of the bigger editor blocks image

            //exit early if we're not the right size for the big blocks.
            if (_rootView.ActualHeight < maximumHeightBigBlocksPng)
                return;

            var marginTop = 0;
            var stopShrinkingImage = 0.0;

            // Left margin of the illustration before any shift; the arrow and text offsets below
            // are measured from it.
            const int anchorMarginLeft = 191;

            //load little blocks image, and reposition
            if (_rootView.ActualWidth < maximumWidthBigBlocksPng)
            {
                // Narrow windows get the smaller, language-independent image and lose the
                // configure-parameters callout, which has no room.
                BlocksImage.Source = new BitmapImage(new Uri("/NationalInstruments.X3.X3VI.Design;component/View/OverlayHelp/resources/Blocks.png", UriKind.Relative));
                BlocksImage.Width = 363;
                BlocksImage.Height = 93;
                ConfigureParametersArrow.Visibility = Visibility.Collapsed;
                ConfigureParametersTextBlock.Visibility = Visibility.Collapsed;
                marginTop = 170;
                // 290 is the right-hand space kept free for the small image. Example: root width
                // 700 gives overflow 191 + 363 - (700 - 290) = 144, so the image moves to 191 -
                // 144 = 47.
                stopShrinkingImage = CalculateStaticImageLeftShift(anchorMarginLeft, 290);
            }
            else //load big blocks image, and reposition
            {
                // The large image is picked per language through X3LanguageProvider.
                var blocksPath = "/NationalInstruments.X3.X3VI.Design;component/View/OverlayHelp/resources/" + X3LanguageProvider.LanguageString + "/blocks_extras.png";
                BlocksImage.Source = new BitmapImage(new Uri(blocksPath, UriKind.Relative));
                BlocksImage.Width = 506;
                BlocksImage.Height = 329;
                ConfigureParametersArrow.Visibility = Visibility.Visible;
                ConfigureParametersTextBlock.Visibility = Visibility.Visible;
                marginTop = 38;
                // Reserves 400 pixels on the right. Example: root width 1000 gives overflow 191 +
                // 506 - 600 = 97, so the image starts at 94.
                stopShrinkingImage = CalculateStaticImageLeftShift(anchorMarginLeft, 400);
            }

            // Move all of the arrows/text blocks over together
            // if the image is shifted left, otherwise we draw them off the side of the screen.
            double dimensionShift = anchorMarginLeft - stopShrinkingImage;
            BlocksImage.Margin = new Thickness(dimensionShift, marginTop, 0, 0);

            //Reposition the static text and arrows based on the new image size
            ModeArrow.Margin = new Thickness(dimensionShift + 20, 263, 0, 0);
            // Caption is centred on its arrow by subtracting half the width difference;
            // ActualWidth here is the width measured on load.
            ModeTextBlock.Margin = new Thickness(dimensionShift + 10 - (ModeTextBlock.ActualWidth - ModeArrow.Width) / 2, ModeArrow.Height + 258, 0, 0);
            ConfigurePortsArrow.Margin = new Thickness(dimensionShift + 158, 120, 0, 0);
            // Caption ends at y 120, where its arrow begins, so it sits directly above the arrow.
            ConfigurePortsTextBlock.Margin = new Thickness(dimensionShift + 147 - (ConfigurePortsTextBlock.ActualWidth - ConfigurePortsArrow.Width) / 2, 120 - ConfigurePortsTextBlock.ActualHeight, 0, 0);
            ConfigureParametersArrow.Margin = new Thickness(dimensionShift + 120, 288, 0, 0);
            // Caption starts at the arrow's right edge and is vertically centred on it.
            ConfigureParametersTextBlock.Margin = new Thickness(ConfigureParametersArrow.Margin.Left + ConfigureParametersArrow.Width, ConfigureParametersArrow.Margin.Top + (ConfigureParametersArrow.Height - ConfigureParametersTextBlock.ActualHeight) / 2, 0, 0);

            //Show the static image
            StaticBlocksHelp.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Lays out the lobby illustration as a row about 60 pixels above the vertical middle of
        /// the root view: start image, stretchable arrow, then content-pack image.
        /// </summary>
        private void DisplayLobbyStaticImage()
        {
            const int leftMargin = 16;
            // ActualHeight is a double, so this is exact. Example: height 700 gives 290.
            var marginTop = _rootView.ActualHeight / 2 - 60;

            //Reposition the static text and arrows based on the new image size
            LobbyStartImage.Margin = new Thickness(leftMargin, marginTop + 24, 0, 0);
            LobbyArrowImage.Margin = new Thickness(leftMargin + LobbyStartImage.Width + 5, marginTop + 30, 0, 0);

            // Width must be set before the next line, which adds it to place the content-pack
            // image just after the arrow.
            LobbyArrowImage.Width = CalculateLobbyArrowWidth();

            LobbyContentPackImage.Margin = new Thickness(leftMargin + LobbyStartImage.Width + LobbyArrowImage.Width + 2, marginTop, 0, 0);

            CurriculumPacksArrow.Margin = new Thickness(70, marginTop - 25, 0, 0);
            // Caption is centred on x 75 and ends 25 pixels above the row top, where its arrow
            // sits.
            CurriculumPacksTextBlock.Margin = new Thickness(75 - CurriculumPacksTextBlock.ActualWidth/2, marginTop - 25 - CurriculumPacksTextBlock.ActualHeight, 0, 0);

            OpenProjectArrow.Margin = new Thickness(505, marginTop - OpenProjectArrow.Height, 0, 0);
            // Caption is centred about 5 pixels right of the arrow's left edge and sits directly
            // above the arrow.
            OpenProjectTextBlock.Margin = new Thickness(OpenProjectArrow.Margin.Left + 5 - OpenProjectTextBlock.ActualWidth/2, marginTop - OpenProjectArrow.Height - OpenProjectTextBlock.ActualHeight, 0, 0);

            StaticLobbyHelp.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Returns how far to move the blocks image left so that it plus marginRight fits in the
        /// root width. The result is 0 when it already fits and is capped at marginLeft - 20, so
        /// the image keeps at least 20 pixels on the left.
        /// </summary>
        private double CalculateStaticImageLeftShift(int marginLeft, int marginRight)
        {
            double imageOverflow = marginLeft + BlocksImage.Width - (_rootView.ActualWidth - marginRight);

            if (imageOverflow < 0)
                return 0;

            int maximumPermittedShiftAmount = marginLeft - 20;
            // Example: marginLeft 191 caps the shift at 171; small image, root width 600 gives
            // overflow 244, so 171 is returned and the image starts at 20, even if it still
            // overflows on the right.
            if (imageOverflow > maximumPermittedShiftAmount)
                return maximumPermittedShiftAmount;

            return imageOverflow;
        }

        /// <summary>
        /// Grows the lobby arrow with the window up to 250 pixels. Example: width 900 gives (900 -
        /// 420) / 2 = 240, width 850 gives 215, width 800 gives 190, raised to 198, and any width
        /// above 900 gives 250.
        /// </summary>
        private double CalculateLobbyArrowWidth()
        {
            double maximumLength = 250;
            double minimumLength = 198;
            const int minRootWindowWidth = 900;
            const int widthCalculationFudgeFactor = 420;

            if (_rootView.ActualWidth <= minRootWindowWidth)
                maximumLength = (_rootView.ActualWidth - widthCalculationFudgeFactor)/2;

            if (maximumLength < minimumLength)
                maximumLength = minimumLength;

            return maximumLength;
        }

        /// <summary>
        /// Clamps every generated arrow and caption so its layout box starts at least 10 pixels
        /// from the left and top edges and does not run past the right or bottom edges. Only the
        /// layout box is tested, not the rotated drawing.
        /// </summary>
        private void ConstrainHelpContentToWindow()
        {
            const int constrainPadding = 10;
            foreach (var visual in HelpContent.Children)
            {
                var frameworkElement = visual as FrameworkElement;

                if (frameworkElement != null)
                {
                    Thickness currentMargin = frameworkElement.Margin;
                    double newLeftConstraint = constrainPadding;
                    double newTopConstraint = constrainPadding;
                    bool changedLeftConstraint = false;
                    bool changedTopConstraint = false;
                    // Height is NaN on the captions, which only set Width, so their measured
                    // height is used; the arrow images have an explicit Height.
                    double elementHeight = double.IsNaN(frameworkElement.Height) ? frameworkElement.ActualHeight : frameworkElement.Height;

                    // Too far left snaps to x 10, the initial value of newLeftConstraint.
                    if (currentMargin.Left < constrainPadding)
                    {
                        changedLeftConstraint = true;
                    }
                    else if (currentMargin.Left + frameworkElement.Width > _rootView.ActualWidth)
                    {
                        // The overflow test and the new position both use the width that was set,
                        // and the new position leaves twice the padding on the right.
                        newLeftConstraint = _rootView.ActualWidth - frameworkElement.Width - 2 * constrainPadding;
                        changedLeftConstraint = true;
                    }

                    if (currentMargin.Top < constrainPadding)
                    {
                        changedTopConstraint = true;
                    }
                    else if (currentMargin.Top + elementHeight + constrainPadding > _rootView.ActualHeight)
                    {
                        newTopConstraint = _rootView.ActualHeight - elementHeight - constrainPadding;
                        changedTopConstraint = true;
                    }

                    // Margins are only rewritten when a side moved; an element too far left and
                    // too far up goes to (10, 10).
                    if (changedLeftConstraint || changedTopConstraint)
                    {
                        frameworkElement.Margin = new Thickness(changedLeftConstraint ? newLeftConstraint : currentMargin.Left,
                                                                changedTopConstraint ? newTopConstraint : currentMargin.Top, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Used as the filter for the tree walk in Show; a help id of zero or less marks elements
        /// without help.
        /// </summary>
        private bool ShouldDisplayHelp(FrameworkElement visual)
        {
            // ensure the element has been loaded properly or exists on screen - don't show help for collapsed/hidden/or other non-visual elements
            return OverlayHelp.GetId(visual) > 0 && visual.ActualHeight > 0 && visual.ActualWidth > 0 && visual.IsHitTestVisible;
        }

        /// <summary>
        /// Does nothing when imports were never satisfied; otherwise passes a fixed editor help
        /// address to the helper.
        /// </summary>
        private void OpenLearnMoreLink(object sender, MouseButtonEventArgs e)
        {
            if (OpenUrlHelper != null)
                OpenUrlHelper.OpenUrl("ev3Help://editor");
        }

        /// <summary>
        /// Any left click on the overlay root dismisses the help.
        /// </summary>
        private void OverlayHelpRoot_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
