namespace NationalInstruments.X3.Base.View
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Windows.Controls;

    /// <summary>
    /// Interface for printable components
    /// </summary>
    public interface IPrintable
    {
        /// <summary>
        /// Gets list of available print options
        /// </summary>
        List<List<PrintOptionDescription>> AvailablePrintOptions { get; }

        /// <summary>
        /// Gets List of available print type options
        /// </summary>
        List<PrintOptionDescription> AvailablePrintTypeOptions { get; }
        
        /// <summary>
        /// Event for when the print job is complete
        /// </summary>
        event EventHandler<PrintJobCompletedArgs> PrintJobCompleted;

        /// <summary>
        /// Event for when the print job starts
        /// </summary>
        event EventHandler PrintJobStarting;
        
        /// <summary>
        /// Preview print image
        /// </summary>
        /// <param name="printDocument">Print document</param>
        /// <param name="documentName">Current document name</param>
        /// <param name="printOptions">Print options</param>
        /// <param name="printActivity">Bool for if user wnats printActivity</param>
        /// <param name="specificPages">List of integers for specific pages</param>
        /// <param name="printLayout">Print layout</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="currentPageImage">current page image</param>
        /// <param name="currentSlideWithBuildInstructions">current slide with building instructions</param>
        /// <returns>Write Bitmap of Print preview image</returns>
        WriteableBitmap Preview(
            PrintDialog printDocument, 
            string documentName,
            PrintOptions printOptions, 
            bool printActivity, 
            List<int> specificPages, 
            PrintLayout printLayout, 
            double width, 
            double height,
            string currentPageImage,
            bool currentSlideWithBuildInstructions);
        
        /// <summary>
        /// Prints document
        /// </summary>
        /// <param name="printDocument">Print document</param>
        /// <param name="documentName">Document name</param>
        /// <param name="printOptions">Print options</param>
        /// <param name="doVectorPrinting">do Vector printing</param>
        void Print(PrintDialog printDocument, string documentName, PrintOptions printOptions, bool doVectorPrinting);

        /// <summary>
        /// Prints Activity of document
        /// </summary>
        /// <param name="printDocument">Print document</param>
        /// <param name="documentName">Document name</param>
        /// <param name="doVectorPrinting">Do Vector printing</param>
        /// <param name="activityImagesFolder">Folder path to activity images</param>
        void PrintActivity(PrintDialog printDocument, string documentName, bool doVectorPrinting, string activityImagesFolder);
        
        /// <summary>
        /// Get temp images ready to print
        /// </summary>
        /// <param name="studioWindow">Studio window that implements Create Print Image interface</param>
        /// <param name="activityControl">Framework element that acts as the view</param>
        /// <param name="printOptions">Print options</param>
        /// <param name="specificPages">List of specific pages in int list</param>
        /// <param name="printLayout">Print layout</param>
        /// <param name="activityImagesFolder">Activity images folder to save temp images to</param>
        /// <param name="updateUIActionValueMax">Action to update value max for UI</param>
        /// <param name="currentSlideWithBuildInstructions">Current slide with building instrucitons</param>
        /// <param name="currentSlide">Current slide</param>
        void PrePrintActivity(
            ICreatePrintImage studioWindow,
            FrameworkElement activityControl,
            PrintOptions printOptions, 
            List<int> specificPages, 
            PrintLayout printLayout,
            string activityImagesFolder, 
            System.Action<int, int> updateUIActionValueMax,
            bool currentSlideWithBuildInstructions,
            SavedSlidePosition currentSlide);

        /// <summary>
        /// Sets activity images for a current page print job
        /// </summary>
        /// <param name="currentPageImagePath">Current page image path</param>
        /// <param name="printLayout">Print layout</param>
        void SetActivityImagesForCurrentPagePrint(string currentPageImagePath, PrintLayout printLayout);

        /// <summary>
        /// Parse string specific pages
        /// </summary>
        /// <param name="pages">Pages in string</param>
        /// <returns>List of ints for page numbers</returns>
        List<int> ParseSpecificPages(string pages);
    }
}
