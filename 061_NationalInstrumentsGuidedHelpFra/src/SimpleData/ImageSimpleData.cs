/*
 * Holds one image content block of a topic: a file name plus user-editable, wide-control and
 * created-by-media-control flags. TryParse loads these from a collection of attribute name/value
 * pairs and Generate writes all four back, so the two form a round trip through the same
 * property-name constants. Setters raise both a simple-data change and a property change, and
 * GetFileNameList reports the referenced image so it can be gathered with other media.
 */
namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class ImageSimpleData : AbstractSimpleData, IParseGenerate, IUsesMediaDictionary, IMediaSimpleData
    {
        /// <summary>
        /// These keys double as property-change names and as the attribute names read by TryParse,
        /// so renaming one stops earlier generated attributes from being read.
        /// </summary>
        public const string ImageFileNamePropertyName = "ImageFileName";

        public override string Version
        {
            get
            {
                // Any string should work, this is used as a check to see if the data needs updating.
                return "0";
            }
        }

        public const string UserEditablePropertyName = "UserEditable";
        public const string WideControlPropertyName = "WideControl";
        public const string CreatedByMediaControlPropertyName = "CreatedByMediaControl";
        private string _imageFileName;
        private bool _userEditable;
        private bool _wideControl;
        /// <summary>
        /// Only ever set to true, through SetToCreatedByMediaControl; nothing here resets it.
        /// </summary>
        private bool _createdByMediaControl;

        /// <summary>
        /// Constructor to create a new SimpleDataType.
        /// </summary>
        public ImageSimpleData()
        {
            // What is this simple data type's unique identifier?  This is how it will be identified in the xml file.  Needs to match exact.
            UniqueID = "Image";
        }

        public string ImageFileName
        {
            get
            {
                return _imageFileName;
            }

            // Raises both notifications on every assignment, even when the value is unchanged,
            // unlike the flag setters below.
            set
            {
                _imageFileName = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(ImageFileNamePropertyName);
            }
        }

        public bool UserEditable
        {
            get
            {
                return _userEditable;
            }

            set
            {
                if (_userEditable != value)
                {
                    _userEditable = value;
                    RaiseSimpleDataChanged();
                    RaisePropertyChanged(UserEditablePropertyName);
                }
            }
        }

        public bool WideControl
        {
            get
            {
                return _wideControl;
            }

            set
            {
                if (_wideControl != value)
                {
                    _wideControl = value;
                    RaiseSimpleDataChanged();
                    RaisePropertyChanged(WideControlPropertyName);
                }
            }
        }

        /// <summary>
        /// Returns false without touching any property when ImageFileName is absent; otherwise
        /// applies each attribute and returns true.
        /// </summary>
        public bool TryParse(Collection<AttributeValue> attributeValues)
        {
            var imageFileName = attributeValues.Find(a => a.Attribute.Equals(ImageFileNamePropertyName));

            if (imageFileName == null)
                return false;

            // An empty value is stored as null, so GetFileNameList then reports no file.
            if (string.IsNullOrEmpty(imageFileName.Value))
                ImageFileName = null;
            else
                ImageFileName = imageFileName.Value;

            // A missing flag resets to false, but a present value that bool.TryParse rejects, such
            // as "yes", leaves the current value unchanged.
            var userEditableAttribute = attributeValues.Find(a => a.Attribute.Equals(UserEditablePropertyName));
            if (userEditableAttribute != null)
            {
                bool val;
                if (bool.TryParse(userEditableAttribute.Value, out val))
                {
                    UserEditable = val;
                }
            }
            else
            {
                UserEditable = false;
            }

            var createdByMediaControlAttribute = attributeValues.Find(a => a.Attribute.Equals(CreatedByMediaControlPropertyName));
            if (createdByMediaControlAttribute != null)
            {
                bool val;
                // Only a parsed true has effect; "False" or a missing attribute keeps whatever
                // flag the instance already had.
                if (bool.TryParse(createdByMediaControlAttribute.Value, out val) && val)
                {
                    SetToCreatedByMediaControl();
                }
            }

            var wideControlAttribute = attributeValues.Find(a => a.Attribute.Equals(WideControlPropertyName));
            if (wideControlAttribute != null)
            {
                bool val;
                if (bool.TryParse(wideControlAttribute.Value, out val))
                {
                    WideControl = val;
                }
            }
            else
            {
                WideControl = false;
            }

            return true;
        }

        /// <summary>
        /// Booleans are written with bool.ToString as "True" or "False", which bool.TryParse reads
        /// back case-insensitively; a null file name is written as a null value and parses back to
        /// null.
        /// </summary>
        public Collection<AttributeValue> Generate()
        {
            Collection<AttributeValue> attributeValues = new Collection<AttributeValue>();

            attributeValues.Add(new AttributeValue(ImageFileNamePropertyName, ImageFileName));
            attributeValues.Add(new AttributeValue(UserEditablePropertyName, UserEditable.ToString()));
            attributeValues.Add(new AttributeValue(CreatedByMediaControlPropertyName, CreatedByMediaControl.ToString()));
            attributeValues.Add(new AttributeValue(WideControlPropertyName, WideControl.ToString()));

            return attributeValues;
        }

        /// <summary>
        /// This method creates the list of file names for the app generate process.
        /// </summary>
        /// <returns>List of file names for this IParseGenerate part.</returns>
        public IEnumerable<string> GetFileNameList()
        {
            // An empty string assigned directly through the setter is still listed here, since
            // only null is skipped.
            List<string> fileNames = new List<string>();

            // Add the image file name.
            if (ImageFileName != null)
                fileNames.Add(ImageFileName);

            return fileNames;
        }

        public void SetToCreatedByMediaControl()
        {
            _createdByMediaControl = true;
        }

        /// <summary>
        /// Read-only so that the flag can only be raised, via SetToCreatedByMediaControl or
        /// TryParse.
        /// </summary>
        public bool CreatedByMediaControl
        {
            get
            {
                return _createdByMediaControl;
            }
        }
    }
}
