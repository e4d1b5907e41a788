using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Handles Sound file attribute.
    /// </summary>
    [Export(typeof(ISimpleDataType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "Sound")]
    public sealed class SoundSimpleDataType : SimpleDataType<SoundSimpleData>
    {
    }

    /// <summary>
    /// Handles sound simple data.
    /// </summary>
    public class SoundSimpleData : AbstractSimpleData, IParseGenerate, IUsesMediaDictionary, IMediaSimpleData
    {
        /// <summary>
        /// Name of the property for the SoundFileName property.
        /// </summary>
        public const string SoundFileNamePropertyName = "SoundFileName";

        /// <summary>
        /// Name of the property for the UserEditable property.
        /// </summary>
        public const string UserEditablePropertyName = "UserEditable";

        /// <summary>
        /// Name of the property for the CreatedByMediaControl property.
        /// </summary>
        public const string CreatedByMediaControlPropertyName = "CreatedByMediaControl";

        private string _soundFileName;
        private bool _userEditable;
        private bool _createdByMediaControl;

        /// <summary>
        /// Gets the version of this type of data.
        /// </summary>
        public override string Version { get { return "0"; } }

        /// <summary>
        /// Constructor for the SoundSimpleData.
        /// </summary>
        public SoundSimpleData()
        {
            // Equal to the UniqueID export metadata on SoundSimpleDataType; a rename has to change
            // both.
            UniqueID = "Sound";
        }

        /// <summary>
        /// Gets and sets the local storage file name of the sound data.
        /// </summary>
        public string SoundFileName
        {
            get { return _soundFileName; }
            set
            {
                // There is no equality check, so assigning the same name still raises both
                // SimpleDataChanged and PropertyChanged.
                _soundFileName = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(SoundFileNamePropertyName);
            }
        }

        /// <summary>
        /// Gets and sets if the sound should be editable by the user
        /// </summary>
        public bool UserEditable
        {
            get { return _userEditable; }
            set
            {
                if (_userEditable == value)
                {
                    return;
                }
                _userEditable = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(UserEditablePropertyName);
            }
        }
        /// <summary>
        /// Parses from a list of name/value pairs into a SoundSimpleData.
        /// </summary>
        /// <param name="attributeValues">Collection of name/value pairs from XML file.</param>
        /// <returns>Bool indicating whether generation was successful.</returns>
        public bool TryParse(Collection<AttributeValue> attributeValues)
        {
            // SoundFileName is the only required pair. Without it the parse fails before anything
            // on this object is changed.
            var soundFileName = ListHelper.Find(attributeValues, a => a.Attribute.Equals(SoundFileNamePropertyName));
            if (soundFileName == null) { return false; }
            // An empty value is stored as null, so GetFileNameList then reports no file.
            if (string.IsNullOrEmpty(soundFileName.Value))
            {
                SoundFileName = null;
            }
            else
            {
                SoundFileName = soundFileName.Value;
            }
            var userEditable = ListHelper.Find(attributeValues, a => a.Attribute.Equals(UserEditablePropertyName));

            if (userEditable != null)
            {
                bool parsedUserEditable;
                // An unparsable value keeps the current setting; only a missing pair resets it to
                // false.
                if (bool.TryParse(userEditable.Value, out parsedUserEditable))
                {
                    UserEditable = parsedUserEditable;
                }
            }
            else
            {
                UserEditable = false;
            }
            var createdByMediaControl = ListHelper.Find(attributeValues, a => a.Attribute.Equals(CreatedByMediaControlPropertyName));

            if (createdByMediaControl != null)
            {
                bool parsedCreatedByMediaControl;
                if (bool.TryParse(createdByMediaControl.Value, out parsedCreatedByMediaControl))
                {
                    // The flag can only be turned on here. A "False" value or a missing pair
                    // leaves an earlier true in place.
                    if (parsedCreatedByMediaControl)
                    {
                        SetToCreatedByMediaControl();
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Generates a list of name/value pairs from a SoundSimpleData.
        /// </summary>
        /// <returns>Collection of name/value pairs.</returns>
        public Collection<AttributeValue> Generate()
        {
            // All three pairs are always written, with booleans as "True" or "False", which
            // TryParse reads back. A null SoundFileName is passed along as null.
            var attributeValues = new Collection<AttributeValue>
                {
                    new AttributeValue(SoundFileNamePropertyName, SoundFileName),
                    new AttributeValue(UserEditablePropertyName, UserEditable.ToString()),
                    new AttributeValue(CreatedByMediaControlPropertyName, CreatedByMediaControl.ToString()),
                };
            return attributeValues;
        }

        /// <summary>
        /// Gets a list of file names that this SoundSimpleData references.
        /// </summary>
        /// <returns>A list of file names that this SoundSimpleData references.</returns>
        public IEnumerable<string> GetFileNameList()
        {
            var fileNames = new List<string>();
            if (SoundFileName!= null)
            {
                fileNames.Add(SoundFileName);
            }

            return fileNames;
        }

        /// <summary>
        /// Flags that this sound data was created by the media control.
        /// </summary>
        public void SetToCreatedByMediaControl()
        {
            // No change notification is raised, and nothing in this class ever clears the flag.
            _createdByMediaControl = true;
        }

        /// <summary>
        /// Returns a flag if this sound data was created by the media control.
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
