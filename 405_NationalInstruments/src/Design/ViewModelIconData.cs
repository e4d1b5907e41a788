using System;
using System.IO;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the icon a view model draws itself with, given by the address of its image
    // resource (309's literals and constants, 362's axes and plots, 381's primitives, 223/259/267's view models yield
    // it from their IconData).

    /// <summary>
    /// The nine-grid icon of a view model, loaded from the image resource <see cref="ImageUri"/> names when it is
    /// first drawn or its <see cref="NineGridData.ImageSource"/> is read.
    /// </summary>
    public class ViewModelIconData : NineGridData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelIconData"/> class.
        /// </summary>
        /// <param name="viewModel">The view model the icon is drawn for.</param>
        public ViewModelIconData(IViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>Gets the view model the icon is drawn for.</summary>
        public IViewModel ViewModel { get; }

        /// <summary>Gets or sets the address of the icon's image (vector nine-grid or bitmap) resource.</summary>
        public ResourceUri ImageUri { get; set; }

        /// <summary>
        /// Loads the image from <see cref="ImageUri"/>. A resource that can't be found leaves the icon without an image
        /// (<see cref="NineGridData.IsValid"/> false), so callers can leave it out.
        /// </summary>
        protected override void LoadData()
        {
            base.LoadData();
            if (!IsValid && ImageUri?.Uri != null)
            {
                try
                {
                    LoadImage(ImageUri.Uri);
                }
                catch (IOException)
                {
                    // No such resource in the assembly: the icon stays empty.
                }
            }
        }
    }
}
