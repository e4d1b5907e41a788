using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// NonShared gives each import its own instance, so steps do not share image lists or indexes.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "BuildInstructions")]
    public sealed class BuildInstructionsSimpleDataType : SimpleDataType<BuildInstructionsSimpleData>
    {
    }

    /// <summary>
    /// SimpleData which holds and generates a set of images.
    /// </summary>
    public class BuildInstructionsSimpleData : AbstractSimpleData, IParseGenerate, IUsesMediaDictionary
    {
        /// <summary>
        /// Name of the currently display image property
        /// </summary>
        public const string CurrentImageIndexPropertyName = "CurrentImageIndex";

        /// <summary>
        /// Name of the wide control property
        /// </summary>
        public const string WideControlPropertyName = "WideControl";

        /// <summary>
        /// The name of the CurrentImagePropertyName
        /// </summary>
        public const string CurrentImageFileNamePropertyName = "CurrentImageFileName";

        /// <summary>
        /// The name of ImagesFileNames property
        /// </summary>
        public const string ImageFileNamesPropertyName = "ImageFileNames";

        /// <summary>
        /// Version of this SimpleData
        /// </summary>
        public override string Version
        {
            get { return "0"; }
        }

        /// <summary>
        /// Key prepended to indicate the image number. The image number always
        /// starts at 0
        /// </summary>
        private const string ImageKeyName = "ImageKey";

        /// <summary>
        /// Creates a new instance of BuildInstructionsSimpleData
        /// </summary>
        public BuildInstructionsSimpleData()
            : base()
        {
            UniqueID = "BuildInstructions";
            _imageFileNames = new ObservableCollection<string>();
            // -1 means no image is selected. The ImageFileNames setter uses -1 to decide when to
            // select index 0.
            _currentImageIndex = -1;
        }

        /// <summary>
        /// Backing field for CurrentImageIndex
        /// </summary>
        private int _currentImageIndex;

        /// <summary>
        /// Gets or sets the current index of the currently displayed image.
        /// The Current image will be based off this number, and will generate the fileName.
        /// </summary>
        public int CurrentImageIndex
        {
            get
            {
                return _currentImageIndex;
            }

            set
            {
                _currentImageIndex = value;
                // CurrentImageFileName is derived from the index, so a change notice is raised for
                // it too. Setting the index raises no SimpleDataChanged, so it is not treated as a
                // data change.
                RaisePropertyChanged(CurrentImageIndexPropertyName);
                RaisePropertyChanged(CurrentImageFileNamePropertyName);
            }
        }

        /// <summary>
        /// Backing field for WideControl
        /// </summary>
        private bool _wideControl;

        /// <summary>
        /// Gets or sets whether or not the control is wide (675px wide insted
        /// of the normal 335px wide of a normal Step).
        /// </summary>
        public bool WideControl
        {
            get { return _wideControl; }
            set
            {
                // The early return keeps redundant sets from raising change events. TryParse sets
                // WideControl on every parse.
                if (_wideControl == value)
                {
                    return;
                }
                _wideControl = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(WideControlPropertyName);
            }
        }
        
        /// <summary>
        /// Gets the current image file name
        /// </summary>
        public string CurrentImageFileName
        {
            get
            {
                // An out-of-range index returns null rather than throwing. This covers the -1 "no
                // image" state and a list that has shrunk below the index.
                if (ImageFileNames == null || _currentImageIndex < 0 ||  _currentImageIndex >= ImageFileNames.Count)
                {
                    return null;
                }

                // Strings have a weird TOUGHSV bug that clear the string when set to null (why?) so do this dumb
                // StringBuilder thing to force a unique instance
                // Test w/ steps image so you can see the difference (as this code was added to a dialog image and then
                // disappeared... very dumb framework bug)
                return new StringBuilder(string.Empty + ImageFileNames[_currentImageIndex]).ToString();
            }
        }

        /// <summary>
        /// Nulls the current image file name
        /// </summary>
        public void NullCurrentImage()
        {
            if (ImageFileNames == null || _currentImageIndex < 0 || _currentImageIndex >= ImageFileNames.Count)
            {
                return;
            }

            // The slot is kept as null so the indexes of later images stay the same.
            // GetFileNameList skips null slots, but Generate still writes them out.
            ImageFileNames[_currentImageIndex] = null;
        }

        /// <summary>
        /// List of file names of the images. Stored in a list so reordering & comparision operator (oldValue/newValue) works.
        /// </summary>
        private ObservableCollection<string> _imageFileNames;

        /// <summary>
        /// Gets or sets the file names of the images
        /// </summary>
        public ObservableCollection<string> ImageFileNames
        {
            get
            {
                return _imageFileNames;
            }

            set
            {
                _imageFileNames = value;
                if (_imageFileNames != null && _imageFileNames.Count == 0)
                {
                    // When the new list is empty the selection is cleared. When a list is given
                    // while nothing is selected, the first image is selected. A non-negative index
                    // is kept even if it is past the end of the new list.
                    CurrentImageIndex = -1;
                }
                else if (_imageFileNames != null && _imageFileNames.Count > 0 && CurrentImageIndex == -1)
                {
                    CurrentImageIndex = 0;
                }
                RaiseSimpleDataChanged();
                RaisePropertyChanged(ImageFileNamesPropertyName);
            }
        }
        
        /// <summary>
        /// Method to add a string to the model
        /// </summary>
        /// <param name="attributeValues">AttributeValues for this </param>
        /// <returns>True if successful</returns>
        public bool TryParse(Collection<AttributeValue> attributeValues)
        {
            AttributeValue imageToParse;
            int count = 0;

            // Find all the ImageSource, this isn't a know order so do the search
            // once per.
            do
            {
                // Keys are read as ImageKey0, ImageKey1, … and reading stops at the first missing
                // number. For example, if ImageKey0 and ImageKey2 exist, only ImageKey0 is loaded.
                imageToParse = ListHelper.Find(attributeValues, a => a.Attribute.Equals(ImageKeyName + count));

                if (imageToParse != null)
                {
                    // Images are appended to the existing list, not replacing it, so parsing twice
                    // duplicates them. Empty values are skipped, so later images move down and
                    // fill the gap.
                    if (string.IsNullOrEmpty(imageToParse.Value) == false)
                    {
                        ImageFileNames.Add(imageToParse.Value);
                    }
                }
                count++;

            } while (imageToParse != null);

            if (ImageFileNames.Count > 0)
            {
                CurrentImageIndex = 0;
            }

            // Parse wide control
            var wideControlAttributeValue = ListHelper.Find(attributeValues, a => a.Attribute.Equals(WideControlPropertyName));
            if (wideControlAttributeValue != null)
            {
                bool wideControlResult;
                if (bool.TryParse(wideControlAttributeValue.Value, out wideControlResult))
                {
                    WideControl = wideControlResult;
                }
            }
            else
            {
                // WideControl is reset only when the attribute is absent. A value that cannot be
                // parsed leaves the current setting unchanged.
                WideControl = false;
            }

            // This always returns true; malformed attributes are ignored rather than reported.
            return true;
        }

        /// <summary>
        /// Method to generate the AttributeValues
        /// </summary>
        /// <returns>Newly generated attribute values</returns>
        public Collection<AttributeValue> Generate()
        {
            Collection<AttributeValue> attributeValues = new Collection<AttributeValue>();

            for (int i = 0; i < ImageFileNames.Count; i++)
            {
                // The position in the list becomes the key suffix, which is the same ImageKeyN
                // format that TryParse reads.
                attributeValues.Add(new AttributeValue(ImageKeyName + i, ImageFileNames[i]));
            }

            attributeValues.Add(new AttributeValue(WideControlPropertyName, WideControl.ToString()));

            return attributeValues;
        }

        /// <summary>
        /// Returns a list of all media keys used by this SimpleData
        /// </summary>
        /// <returns>Enumerable list of media keys</returns>
        public IEnumerable<string> GetFileNameList()
        {
            // Null slots left by NullCurrentImage are skipped, so only real media keys are
            // reported as in use.
            foreach (string entry in ImageFileNames.Where(a => a != null))
            {
                yield return entry;
            }
        }
    }
}
