/*
 * Wraps one channel group of a USI file, in one of two modes fixed at construction. Read mode is
 * built from a group key and an open UsiFile. It loads the group's name and channel keys at once
 * and hands out UsiChannel objects for them. Write mode is built from a name alone and expects its
 * owning UsiFile to assign Parent, Key and Matrix once each. After that, SetChannels creates the
 * channels under the Matrix key. All store access goes through the parent's Usi handle and is
 * refused once the parent is disposed.
 */
using System;

namespace NationalInstruments.CBSCommon.UsiDotNetApi
{
    using Properties = NationalInstruments.ConfigurationUI.UsiDotNetApi.Properties;

    /// <summary>
    /// USI channel group.
    /// </summary>
    internal class UsiChannelGroup
    {
        #region Fields

        /// <summary>
        /// Element key of this group in the store; in write mode zero means the Key setter has not
        /// run yet.
        /// </summary>
        private int _channelGroup;
        /// <summary>
        /// Relative key returned when the group was created; SetChannels passes it to
        /// CreateChannel, and zero means unset.
        /// </summary>
        private int _matrix;
        /// <summary>
        /// Channel count; in write mode a nonzero value marks SetChannels as done.
        /// </summary>
        private int _size;
        private int[] _keyArray;
        private UsiFile _parent;
        /// <summary>
        /// Decides which members may run: GetChannels only in Read mode; the Parent, Key and Matrix
        /// setters, the Matrix getter and SetStringProperty only in Write mode.
        /// </summary>
        private readonly UsiChannelGroupOpenMode _openMode;

        private enum UsiChannelGroupOpenMode
        {
            Read,
            Write
        }

        #endregion

        #region Instance Constructors

        /// <summary>
        /// Read-mode constructor: reads the name and the channels relation from the store right
        /// away, so the parent file must already be open.
        /// </summary>
        internal UsiChannelGroup(int key, UsiFile usiFile)
        {
            _channelGroup = key;
            _matrix = 0;
            _parent = usiFile;
            Object namePropertyObject = _parent.Usi.ElementGetPropertyValue(_channelGroup, "name");
            Name = namePropertyObject.ToString();
            _keyArray = _parent.Usi.ElementGetRelations(_channelGroup, "channels");
            _size = _keyArray.Length;
            _openMode = UsiChannelGroupOpenMode.Read;
        }

        /// <summary>
        /// Write-mode constructor: no store is touched yet, and the group stays detached until
        /// Parent is set.
        /// </summary>
        internal UsiChannelGroup(String name)
        {
            Name = name;
            _channelGroup = 0;
            _matrix = 0;
            _size = 0;
            _keyArray = new int[0];
            _parent = null;
            _openMode = UsiChannelGroupOpenMode.Write;
        }

        #endregion

        #region Properties

        public String Name { get; }

        public int Size => _size;

        public UsiFile Parent
        {
            get => _parent;
            // Can be set only once and only in Write mode; a second set throws even with the same
            // value.
            set
            {
                if (_openMode != UsiChannelGroupOpenMode.Write)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                if (_parent != null)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannelGroupParent);
                }
                _parent = value;
            }
        }

        public int Key
        {
            set
            {
                if (_openMode != UsiChannelGroupOpenMode.Write)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                // The write-once check treats zero as unset, so assigning 0 leaves the key open to
                // another set.
                if (_channelGroup != 0)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannelGroupKey);
                }
                _channelGroup = value;
            }
        }

        /// <summary>
        /// Getter and setter are both Write-mode only; the setter keeps the first nonzero value and
        /// throws on later sets.
        /// </summary>
        public int Matrix
        {
            get
            {
                if (_openMode != UsiChannelGroupOpenMode.Write)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                return _matrix;
            }

            set
            {
                if (_openMode != UsiChannelGroupOpenMode.Write)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                if (_matrix != 0)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannelGroupMatrixKey);
                }
                _matrix = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds a fresh UsiChannel for each key captured at construction, so channels added to
        /// the store afterwards are not seen; a group with no channels gives an empty array.
        /// </summary>
        public UsiChannel[] GetChannels()
        {
            if (_parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            if (_openMode != UsiChannelGroupOpenMode.Read)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }
            UsiChannel[] usichannels = new UsiChannel[_size];
            for (int i = 0; i < _size; i++)
            {
                usichannels[i] = new UsiChannel(_keyArray[i], this);
            }
            return usichannels;
        }

        /// <summary>
        /// Needs Parent and Matrix set first (UsiFile.SetChannelGroups does both) and runs once per
        /// group. For each channel it creates the store channel under Matrix and sets its unit. It
        /// then attaches the UsiChannel with its element key as Key and its relative key as Bulk.
        /// </summary>
        public void SetChannels(UsiChannel[] usiChannels)
        {
            if (_parent == null)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.CGParentMustBeSetFirst);
            }
            if (_parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            if (_openMode != UsiChannelGroupOpenMode.Write)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }
            // A second call after channels exist is rejected; a call with an empty array leaves
            // Size at zero, so the call can be repeated.
            if (_size > 0)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannels);
            }
            _keyArray = new int[usiChannels.Length];
            for (int i = 0; i < usiChannels.Length; i++)
            {
                int relative_key;
                // The element key lands straight in _keyArray; relative_key is needed for the unit
                // call and is stored on the channel as Bulk.
                _parent.Usi.CreateChannel(Matrix, usiChannels[i].Name, usiChannels[i].UsiDataType, out _keyArray[i], out relative_key);
                _parent.Usi.SetChannelUnit(relative_key, usiChannels[i].UnitString);
                usiChannels[i].Parent = this;
                usiChannels[i].Key = _keyArray[i];
                usiChannels[i].Bulk = relative_key;
            }
            _size = usiChannels.Length;
        }

        public string[] GetPropertyNames()
        {
            if (_parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }

            return _parent.Usi.ElementPropertyNames(_channelGroup);
        }

        /// <summary>
        /// Throws if the property is missing; a value whose runtime type is plain Object comes back
        /// as an empty string, anything else through ToString.
        /// </summary>
        public string GetPropertyValue(string property)
        {
            if (_parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            if (!_parent.Usi.ElementDoesPropertyExist(_channelGroup, property))
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.PropertyDoesNotExist, property);
            }
            Object obj = _parent.Usi.ElementGetPropertyValue(_channelGroup, property);
            if (obj.GetType() != typeof(Object))
            {
                return obj.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Sets a string property value for this channel group in the usi file.
        /// </summary>
        /// <param name="propertyName">The name of the property to set the value of.</param>
        /// <param name="value">The new value of the string property</param>
        public void SetStringProperty(string propertyName, string value)
        {
            // Checks run in the order mode, parent, disposed, so a read-mode group reports the
            // mode error first.
            if (_openMode != UsiChannelGroupOpenMode.Write)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }
            if (_parent == null)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.CGParentMustBeSetFirst);
            }
            if (_parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            _parent.Usi.ElementSetStringProperty(_channelGroup, propertyName, value);
        }
        #endregion
    }
}
