/*
 * Defines the video content block of a topic and a shared composition export, VideoSimpleDataType,
 * registered under the "Video" metadata id, that hands out VideoSimpleData instances. The data
 * holds a video file name, an optional image overlay file name and two flags; TryParse reads them
 * from attribute name/value pairs and Generate writes all four back under the same constant keys.
 * Setters raise both a simple-data change and a property change, and GetFileNameList reports the
 * video first and the overlay second.
 */
namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    using NationalInstruments.Composition;
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Shared creation policy means composition hands every importer the same factory instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "Video")]
    public sealed class VideoSimpleDataType : SimpleDataType<VideoSimpleData>
    {
        public VideoSimpleDataType() { }
    }

    // This class creates an export of the simple data (it is one of the building blocks that composes part of a topic.)
    public class VideoSimpleData : AbstractSimpleData, IParseGenerate, IUsesMediaDictionary, IMediaSimpleData
    {
        public const string ImageOverlayFileNamePropertyName = "ImageOverlayFileName";
        public const string VideoFileNamePropertyName = "VideoFileName";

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
        private string _imageOverlayFileName;
        private string _videoFileName;
        private bool _userEditable;
        /// <summary>
        /// Only ever set to true; nothing in this class clears it.
        /// </summary>
        private bool _createdByMediaControl;

        /// <summary>
        /// Constructor to create a new SimpleDataType.
        /// </summary>
        public VideoSimpleData()
        {
            // What is this simple data type's unique identifier?  This is how it will be identified in the xml file.  Needs to match exact.
            UniqueID = "Video";
        }

        /// <summary>
        /// Optional companion image; null when parsed from an empty value.
        /// </summary>
        public string ImageOverlayFileName
        {
            get
            {
                return _imageOverlayFileName;
            }

            set
            {
                _imageOverlayFileName = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(ImageOverlayFileNamePropertyName);
            }
        }

        public string VideoFileName
        {
            get
            {
                return _videoFileName;
            }

            // Notifies on every assignment, even when the value repeats, while UserEditable
            // notifies only on change.
            set
            {
                _videoFileName = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(VideoFileNamePropertyName);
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
        /// Fails without changing anything only when VideoFileName is absent; every other attribute
        /// is optional.
        /// </summary>
        public bool TryParse(Collection<AttributeValue> attributeValues)
        {
            var videoFileNameAttributeValue = attributeValues.Find(a => a.Attribute.Equals(VideoFileNamePropertyName));           

            if (videoFileNameAttributeValue == null)
                return false;

            // Empty becomes null; for example a value of "" leaves GetFileNameList without a video
            // entry.
            if (string.IsNullOrEmpty(videoFileNameAttributeValue.Value))
                VideoFileName = null;
            else
                VideoFileName = videoFileNameAttributeValue.Value;

            var overlayFileNameAttributeValue = attributeValues.Find(a => a.Attribute.Equals(ImageOverlayFileNamePropertyName));
            // Unlike UserEditable, a missing overlay attribute leaves the previous overlay name in
            // place rather than clearing it.
            if (overlayFileNameAttributeValue != null)
            {
                if (string.IsNullOrEmpty(overlayFileNameAttributeValue.Value))
                    ImageOverlayFileName = null;
                else
                    ImageOverlayFileName = overlayFileNameAttributeValue.Value;
            }

            // Missing means false; an unparsable value such as "1" leaves the current setting
            // unchanged.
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
                // Only a parsed true has effect, so parsing "False" into an instance already
                // marked keeps it marked.
                if (bool.TryParse(createdByMediaControlAttribute.Value, out val) && val)
                {
                    SetToCreatedByMediaControl();
                }
            }

            return true;
        }

        /// <summary>
        /// Output order is overlay, video, then the flags; flags are written as "True"/"False",
        /// which bool.TryParse accepts on the way back.
        /// </summary>
        public Collection<AttributeValue> Generate()
        {
            Collection<AttributeValue> attributeValues = new Collection<AttributeValue>();

            attributeValues.Add(new AttributeValue(ImageOverlayFileNamePropertyName, ImageOverlayFileName));
            attributeValues.Add(new AttributeValue(VideoFileNamePropertyName, VideoFileName));
            attributeValues.Add(new AttributeValue(UserEditablePropertyName, UserEditable.ToString()));
            attributeValues.Add(new AttributeValue(CreatedByMediaControlPropertyName, CreatedByMediaControl.ToString()));

            return attributeValues;
        }

        /// <summary>
        /// This method creates the list of file names for the app generate process.
        /// </summary>
        /// <returns>List of file names for this IParseGenerate part.</returns>
        public IEnumerable<string> GetFileNameList()
        {
            List<string> fileNames = new List<string>();

            // Add the file name.
            if (VideoFileName != null)
                fileNames.Add(VideoFileName);

            // Overlay comes after the video, so the first entry is the video whenever one is set.
            if (ImageOverlayFileName != null)
                fileNames.Add(ImageOverlayFileName);

            return fileNames;
        }

        public void SetToCreatedByMediaControl()
        {
            _createdByMediaControl = true;
        }

        /// <summary>
        /// Exposed read-only; the flag can be raised but never lowered through this class.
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
