namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    using NationalInstruments.Composition;
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Shared MEF export for the "Webcam" content type. The metadata ID must equal the UniqueID set
    /// in the WebcamSimpleData constructor.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "Webcam")]
    public sealed class WebcamSimpleDataType : SimpleDataType<WebcamSimpleData>
    {
        public WebcamSimpleDataType() { }
    }

    // This class creates an export of the simple data (it is one of the building blocks that composes part of a topic.)
    public class WebcamSimpleData : AbstractSimpleData, IParseGenerate, IMediaSimpleData, IUsesMediaDictionary
    {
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
        public const string CreatedByMediaControlPropertyName = "CreatedByMediaControl";
        private string _imageFileName;
        private bool _userEditable;
        private bool _createdByMediaControl;

        /// <summary>
        /// Constructor to create a new SimpleDataType.
        /// </summary>
        public WebcamSimpleData()
        {
            // What is this simple data type's unique identifier?  This is how it will be identified in the xml file.  Needs to match exact.
            UniqueID = "Webcam";
        }

        /// <summary>
        /// The setter raises change events on every assignment, including the same value.
        /// </summary>
        public string ImageFileName
        {
            get
            {
                return _imageFileName;
            }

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

        /// <summary>
        /// Returns false only when ImageFileName is missing. The other attributes are optional.
        /// </summary>
        public bool TryParse(Collection<AttributeValue> attributeValues)
        {
            var imageFileName = attributeValues.Find(a => a.Attribute.Equals(ImageFileNamePropertyName));

            if (imageFileName == null)
                return false;

            // An empty value is stored as null, so GetFileNameList skips it.
            if (string.IsNullOrEmpty(imageFileName.Value))
                ImageFileName = null;
            else
                ImageFileName = imageFileName.Value;

            var userEditableAttribute = attributeValues.Find(a => a.Attribute.Equals(UserEditablePropertyName));
            if (userEditableAttribute != null)
            {
                bool val;
                // An unparsable value keeps the current setting. Only a missing attribute resets
                // it to false.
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
                // Parsing can only turn this flag on. "False" or a missing attribute leaves it
                // unchanged.
                if (bool.TryParse(createdByMediaControlAttribute.Value, out val) && val)
                {
                    SetToCreatedByMediaControl();
                }
            }

            return true;
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", which TryParse accepts, so saved values read back
        /// unchanged.
        /// </summary>
        public Collection<AttributeValue> Generate()
        {
            Collection<AttributeValue> attributeValues = new Collection<AttributeValue>();

            attributeValues.Add(new AttributeValue(ImageFileNamePropertyName, ImageFileName));
            attributeValues.Add(new AttributeValue(UserEditablePropertyName, UserEditable.ToString()));
            attributeValues.Add(new AttributeValue(CreatedByMediaControlPropertyName, CreatedByMediaControl.ToString()));

            return attributeValues;
        }

        public void SetToCreatedByMediaControl()
        {
            _createdByMediaControl = true;
        }

        public bool CreatedByMediaControl
        {
            get
            {
                return _createdByMediaControl;
            }
        }

        /// <summary>
        /// This method creates the list of file names for the app generate process.
        /// </summary>
        /// <returns>List of file names for this IParseGenerate part.</returns>
        public IEnumerable<string> GetFileNameList()
        {
            List<string> fileNames = new List<string>();

            // Add the file name.
            if (ImageFileName != null)
                fileNames.Add(ImageFileName);

            return fileNames;
        }
    }
}
