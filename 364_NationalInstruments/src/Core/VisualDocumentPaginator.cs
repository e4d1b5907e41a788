using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Printing;
using NationalInstruments.Core.Resources;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A <see cref="DocumentPaginator"/> that has an extended
    /// printable area.
    /// </summary>
    public sealed class VisualDocumentPaginator : DocumentPaginator
    {
        #region Fields
        private Size _pageSize;
        private int _pageCount;
        private int _pageCountX;
        private int _pageCountY;          
        private Rect _contentRect;         
        private IDocumentPaginatorSource _document;
        private PrintHeader _header;
        private Thickness _margin;
        private Drawing _content;

        /// <summary>
        /// Prepare a <see cref="VisualDocumentPaginator"/> from the given visual
        /// </summary>
        /// <param name="printDialog">A print dialog to retrieve printer capabilities from</param>
        /// <param name="visual">The visual to print</param>
        /// <param name="visualRect">The rectangular area to print</param>
        /// <param name="scaleFactor">The scale factor for the document</param>
        /// <param name="header">A delegate for printing a page header</param> 
        /// <returns>The created <see cref="VisualDocumentPaginator"/>.</returns>
        public static VisualDocumentPaginator Create(PrintDialog printDialog, FrameworkElement visual, Rect visualRect, float scaleFactor, PrintHeader header )
        {
            // Only the imageable origin is read, and it is used for both pairs of sides. The right
            // and bottom margins equal the left and top ones.
            PageImageableArea imageableArea = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket).PageImageableArea;
            // Header and Content are set in the initializer after the constructor has run. Each
            // setter calls ComputeSizes, so the page counts end up reflecting both.
            return new VisualDocumentPaginator(new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight),
                new Thickness(imageableArea.OriginWidth, imageableArea.OriginHeight, imageableArea.OriginWidth, imageableArea.OriginHeight))
                    {
                        IncludeHeader = header != null,
                        Header = header,
                        Content = UIHelpers.CreateDrawingVisual(visual, visualRect, new ScaleTransform(scaleFactor, scaleFactor)).Drawing
                    };
        }
        
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="VisualDocumentPaginator"/> class.
        /// </summary>
        /// <param name="pageSize">The space in which to paginate.</param>
        /// <param name="margin">The margin.</param>
        public VisualDocumentPaginator(Size pageSize, Thickness margin)
        {
            _pageSize = pageSize;
            Margin = margin;
            ComputeSizes();
        }
        #endregion
                
        #region Default Page Heading

        /// <summary>
        /// This is the header used when no Header delegate is set. It draws "page N of M"
        /// right-aligned to the content width. pageNumber is zero-based, hence the +1.
        /// </summary>
        private static void DefaultHeader(DrawingContext drawingContext, VisualDocumentPaginator paginator, int pageNumber)
        {
            Typeface typeface = new Typeface(new FontFamily(LocalizationHelpers.NotLocalized("Times New Roman")),
                FontStyles.Normal, FontWeights.Bold, FontStretches.Normal);
            FormattedText headerText = new FormattedText(
                string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    LocalizedStrings.VisualDocumentPaginator_PageNofM_Format,
                    pageNumber + 1, paginator.PageCount),
                System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                typeface, 14.0, Brushes.Black, null, TextFormattingMode.Ideal);
            // The text is placed at y = 0. GetPage shifts the content down by HeaderHeight so the
            // two do not overlap.
            drawingContext.DrawText(headerText, new Point(paginator.ContentRect.Width - headerText.Width, 0.0));
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the page margin
        /// </summary>
        public Thickness Margin
        {
            get { return _margin; }
            set
            {
                _margin = value;
                ComputeSizes();
            }
        }

        /// <summary>
        /// Retrieves or assigns a header printing delegate.
        /// </summary>
        public PrintHeader Header
        {
            get { return _header; }
            set
            {
                _header = value;
                ComputeSizes();
            }
        }

        /// <summary>
        /// Includes or excludes the header.
        /// </summary>
        public bool IncludeHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the printable area after the margin has been taken into account.
        /// </summary>
        public Rect ContentRect
        {
            get { return _contentRect; }
        }
        #endregion

        #region Algorithm and Memory
        /// <summary>
        /// Sets the visual that will be printed and calculates the information
        /// needed to paginate properly.
        /// </summary>
        /// <param name="visualToPrint">The visual to print.</param>
        /// <param name="customVisualRect">A custom rect to print.</param> 
        /// <param name="printableArea">The printable area - determines scale factor</param>
        /// <param name="scaleToFit">Indicates whether or not to scale the visual.</param>
        public void SetVisualToPrint(FrameworkElement visualToPrint, Rect customVisualRect, PageImageableArea printableArea, bool scaleToFit)
        {
            Rect visualRect = customVisualRect;
            // Rect.Empty means the caller gave no area, so the whole visual, including its
            // descendants, is printed.
            if (visualRect == Rect.Empty)
            {
                visualRect = VisualTreeHelper.GetDescendantBounds(visualToPrint);
            }

            //make sure we don't have width or height of 0 - will cause scale factor to be infinity
            visualRect.Width = Math.Max(visualRect.Width, 1);
            visualRect.Height = Math.Max(visualRect.Height, 1);

            float scaleFactor = 1;
            if (scaleToFit)
            {
                double headerHeight = 0;
                if (IncludeHeader)
                {
                    // The header is measured from a sample page only to reserve its height when
                    // computing the scale.
                    headerHeight = GetHeaderDrawing(1).ContentBounds.Height;
                }

                // scaleFactor = PrintableAreaHeight/HeightOfDrawing
                Rect contentRect = visualRect;
                // Inflate adds 10 to each side, so 20 to each dimension. For example, a 780 x 500
                // visual on an 800 x 1000 extent gives min(800/800, 1000/520) = 1.
                contentRect.Inflate(10, 10);
                scaleFactor = (float)Math.Min(printableArea.ExtentWidth / contentRect.Width,
                    (printableArea.ExtentHeight - headerHeight) / contentRect.Height);
                
                // The scale never goes below 0.4. A visual too large for that spreads across
                // several pages instead of shrinking further.
                scaleFactor = Math.Max(0.4f, scaleFactor);

            }

            // Setting Content recomputes the page grid for the new drawing.
            Content = UIHelpers.CreateDrawingVisual(visualToPrint, visualRect, new ScaleTransform(scaleFactor,
                scaleFactor)).Drawing;
        }

        /// <summary>
        /// This must run after any change to page size, margin, header or content. PageCount and
        /// ContentRect are only valid after it.
        /// </summary>
        private void ComputeSizes()
        {                       
            // IncludeHeader's own setter does not recompute. Set it before Margin, Header or
            // Content so that it takes effect here.
            if (IncludeHeader)
            {
                _contentRect = new Rect(new Point(Margin.Left, Margin.Top + HeaderHeight), new Size(PageSize.Width - Margin.Left - Margin.Right, PageSize.Height - Margin.Top - Margin.Bottom - HeaderHeight));
                DrawingVisual headerDrawing = GetHeaderDrawing(1);
                // The reserved height is the header's drawn height plus a 10 unit gap. Without a
                // header only the gap is kept.
                HeaderHeight = headerDrawing.ContentBounds.Height + 10;
            }
            else
            {
                HeaderHeight = 10;
            }
            // Example: a 816 x 1056 page with 48 margins and a HeaderHeight of 10 leaves a 720 x
            // 950 content area starting at (48, 58).
            _contentRect = new Rect(new Point(Margin.Left, Margin.Top + HeaderHeight), new Size(PageSize.Width - Margin.Left - Margin.Right, PageSize.Height - Margin.Top - Margin.Bottom - HeaderHeight));

            Rect contentBounds = new Rect();
            if (Content != null)
            {
                contentBounds = Content.Bounds;
                // This keeps only the part of the drawing's bounds that falls inside a rectangle
                // at the origin with the bounds' own size.
                contentBounds.Intersect(new Rect(0, 0, contentBounds.Width, contentBounds.Height));
            }

            // Ceiling counts partial tiles as whole pages: 1500 high over 950 gives 2 pages. With
            // no Content, both counts are 0 and nothing prints.
            PageCountY = (int)Math.Ceiling(contentBounds.Height / _contentRect.Height);
            PageCountX = (int)Math.Ceiling(contentBounds.Width / _contentRect.Width);
            _pageCount = PageCountX * PageCountY;
        }

        private double HeaderHeight
        {
            get; set;
        }

        /// <summary>
        /// Gets the <see cref="DocumentPage" /> for the specified page number.
        /// </summary>
        /// <param name="pageNumber">The zero-based page number of the document page that is needed.
        /// </param>
        /// <returns>
        /// The <see cref="DocumentPage" /> for the specified <paramref name="pageNumber" />.
        /// </returns>
        public override DocumentPage GetPage(int pageNumber)
        {
            // The zero-based page index is split with PageCountY. The quotient picks the
            // horizontal tile offset and the remainder picks the vertical one.
            int row = pageNumber / PageCountY;
            int col = pageNumber % PageCountY;

            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                // Every page renders the full drawing. The clip below keeps only this page's tile.
                drawingContext.DrawDrawing(Content);
            }

            double xPos = _contentRect.Width * row;
            double yPos = _contentRect.Height * col;
            RectangleGeometry pageContent = new RectangleGeometry(new Rect(xPos, yPos, _contentRect.Width, _contentRect.Height));
            drawingVisual.Clip = pageContent; 
            // The translation moves the tile's corner to the origin, then down by HeaderHeight so
            // the header line stays clear.
            drawingVisual.Transform = new TranslateTransform(-xPos, -yPos + HeaderHeight);
                
            ContainerVisual page = new ContainerVisual();
            if (IncludeHeader)
            {
                DrawingVisual headerDrawing = GetHeaderDrawing(pageNumber);
                page.Children.Add(headerDrawing);
            }

            page.Children.Add(drawingVisual);            
            // The page visual is offset by the left and top margins. The content box reported to
            // the printer matches that offset.
            page.Transform = new TranslateTransform(Margin.Left, Margin.Top);
            Rect pageContentBox = new Rect(Margin.Left, Margin.Top, _contentRect.Width, _contentRect.Height);
            return new DocumentPage(page, _pageSize, pageContentBox, pageContentBox);
        }

        private DrawingVisual GetHeaderDrawing(int pageNumber)
        {
            // A null Header falls back to DefaultHeader, so a header is always drawn when
            // IncludeHeader is true.
            PrintHeader printHeader = Header ?? DefaultHeader;
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext drawingContext = visual.RenderOpen())
            {
                printHeader(drawingContext, this, pageNumber);                
            }
            return visual;
        }
        
        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> is the total number of pages.
        /// </summary>
        /// <returns>true if <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> is the total number of pages; otherwise false if <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> is only the number of pages currently formatted.
        /// </returns>
        public override bool IsPageCountValid
        {
            get { return true; }
        }
              
        /// <summary>
        /// When overridden in a derived class, gets a count of the number of pages currently formatted.
        /// </summary>
        /// <returns>
        /// A count of the number of pages that have been formatted.
        /// </returns>
        public override int PageCount
        {
            get { return _pageCount; }
        }

        /// <summary>
        /// When overridden in a derived class, gets or sets the suggested size of the page.
        /// </summary>
        /// <returns>
        /// The suggested page size that the document paginator can use as a guide when determining pagination.
        /// </returns>
        public override Size PageSize
        {
            get { return _pageSize; }
            set
            {
                _pageSize = value;
                ComputeSizes();
            }
        }

        /// <summary>
        ///  Gets the document that is being paginated.
        /// </summary>
        /// <returns>
        /// The source document. The default is null.
        /// </returns>
        public override IDocumentPaginatorSource Source
        {
            // The source document is built once and cached. Later changes to size, margin or
            // content do not rebuild it.
            get { return _document ?? (_document = CreateDocumentPaginatorSource()); }
        }


        /// <summary>
        /// Gets the content of the page.
        /// </summary>
        public Drawing Content
        {
            get { return _content; }
            private set
            {
                _content = value;
                ComputeSizes();
            }
        }

        /// <summary>
        /// The number of pages along the x axis
        /// </summary>
        public int PageCountX
        {
            get { return _pageCountX; }
            private set { _pageCountX = value; }
        }

        /// <summary>
        /// The number of pages along the y axis
        /// </summary>
        public int PageCountY
        {
            get { return _pageCountY; }
            private set { _pageCountY = value; }
        }
        #endregion

        #region Create DocumentPaginatorSource
        /// <summary>
        /// Creates the document paginator source.
        /// </summary>
        /// <returns>the document paginator source created</returns>
        private IDocumentPaginatorSource CreateDocumentPaginatorSource()
        {
            FixedDocument document = new FixedDocument();

            for (int i = 0; i < PageCount; i++)
            {
                // Each fixed page wraps the visual produced by GetPage, so the document and direct
                // printing give the same layout.
                DocumentPage page = GetPage(i);
                FixedPage fixedPage = new FixedPage();

                // if painting to a fixed page the content box must be the same as the visual for printing to be positioned right
                fixedPage.ContentBox = _contentRect;
                fixedPage.BleedBox = _contentRect;
                fixedPage.Width = page.Size.Width;
                fixedPage.Height = page.Size.Height;

                DrawingContainerControl visual = new DrawingContainerControl();
                visual.AddVisual(page.Visual);
                fixedPage.Children.Add(visual);

                PageContent pageContent = new PageContent();
                pageContent.Child = fixedPage;
                document.Pages.Add(pageContent);
            }

            _document = document;
            // The cached document's paginator is given this paginator's page size.
            _document.DocumentPaginator.PageSize = new Size(PageSize.Width, PageSize.Height);
            return _document;
        }
        #endregion
    }
}
