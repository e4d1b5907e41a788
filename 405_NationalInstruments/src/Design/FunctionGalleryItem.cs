using System.ComponentModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using System.Windows.Media;
using System.Windows;

namespace NationalInstruments.Design
{
    /// <summary>
    /// This is a view model class that provides the elements needed to display items in a gallery. This class will expose the
    /// ms-format script code needed to create an item in the diagram MOC, along with the user-friendly name of the script item.
    /// The script information will be used to produce a menu item in the Function Gallery with a Name and a Image from the Diagram MOC.
    /// </summary>
    public class FunctionGalleryItem : INotifyPropertyChanged
    {
        private string _name;
        private string _tooltip;
        private string _mergeScript;
        private string _elementSpecificKind;
        private bool _isLabelVisible = true;
        private readonly List<NineGridData> _iconData = new List<NineGridData>();
        private ImageSource _imageSource;

        /// <summary>
        /// The display name for the gallery menu item that the menu items's script produces
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// A mouse hover help tip to show the user more details about this item.
        /// </summary>
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                if (_tooltip != value)
                {
                    _tooltip = value;
                    OnPropertyChanged(nameof(Tooltip));
                }
            }
        }

        /// <summary>
        /// Get the <see cref="RenderData"/> used to construct the <see cref="ImageSource"/> for this item.
        /// </summary>
        public IEnumerable<NineGridData> IconData => _iconData;

        /// <summary>
        /// The icon representing this item in the gallery
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                if (_imageSource == null)
                {
                    // The image is built only on first read and then cached. With both axes
                    // unbounded, the size comes purely from the icon data rather than from any
                    // layout constraint.
                    var rawSize = RenderData.ComputeFitSize(IconData, new SMSize(float.PositiveInfinity, float.PositiveInfinity));
                    _imageSource = RenderData.NineGridToImage(IconData, (Size)rawSize);
                }
                return _imageSource;
            }
        }

        /// <summary>
        /// Add a new data object to the <see cref="IconData"/>.
        /// </summary>
        /// <param name="data">The new data value.</param>
        public void AddData(NineGridData data)
        {
            _iconData.Add(data);
            // Clearing the cache forces the next ImageSource read to rebuild from all layers.
            // Without it, the gallery would keep showing the image from before this layer was
            // added.
            _imageSource = null;
            OnPropertyChanged(nameof(IconData));
            // ImageSource is raised as well as IconData, so that bindings re-read the image and
            // trigger the lazy rebuild.
            OnPropertyChanged(nameof(ImageSource));
        }

        // The format of this script should be of the form "<ModelName>:<ScriptText>" where ModelName
        // is one of the sub-models of the ModelDefinition or the our ModelDefinition itself for MocModelType.Diagram

        /// <summary>
        /// The script that will be executed when the item is inserted to the diagram.
        /// </summary>
        public string MergeScript
        {
            get { return _mergeScript; }
            set
            {
                if (_mergeScript != value)
                {
                    _mergeScript = value;
                    OnPropertyChanged(nameof(MergeScript));
                }
            }
        }

        /// <summary>
        /// A kind used to uniquely identify this item in the MOC.
        /// </summary>
        public string ElementSpecificKind
        {
            get { return _elementSpecificKind; }
            set
            {
                if (_elementSpecificKind != value)
                {
                    _elementSpecificKind = value;
                    OnPropertyChanged(nameof(ElementSpecificKind));
                }
            }
        }

        /// <summary>
        /// Whether the label will be shown in the gallery. The default is true.
        /// </summary>
        public bool IsLabelVisible
        {
            get { return _isLabelVisible; }
            set
            {
                if (_isLabelVisible != value)
                {
                    _isLabelVisible = value;
                    OnPropertyChanged(nameof(IsLabelVisible));
                }
            }
        }

        /// <summary>
        /// Event raised when one of the properties of this class changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property on this class changes, firing the PropertyChanged event.
        /// </summary>
        /// <param name="name">Name of the class property that was changed.</param>
        protected virtual void OnPropertyChanged(string name)
        {
            // The handler is copied by the null-conditional operator, so an unsubscribe between
            // the check and the call does not throw.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
