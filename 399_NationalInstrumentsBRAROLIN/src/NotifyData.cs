/*
 * Carries one notification's values: user data, status, count, error, and whether it came from a
 * board. It also carries a reenable mask that callers can change after creation. Everything except
 * the mask is fixed at construction. The mask is read and written under a lock on the instance,
 * and setting it runs ErrorChecker with the board flag. Custom ISerializable code writes each
 * field under a fixed key, and the protected constructor reads them back by the same keys.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NationalInstruments.BRAROLIN
{
    [Serializable]
    public class NotifyData : ISerializable
    {
        /// <summary>
        /// Only this assembly can create instances. The mask starts as None.
        /// </summary>
        internal NotifyData(Object userData, GpibStatusFlags status, int count, GpibError error, bool isBoard)
        {
            _userData = userData;
            _status = status;
            _count = count;
            _error = error;
            _isBoard = isBoard;
            _reenableMask = GpibStatusFlags.None;
        }

        /// <summary>
        /// Reads the keys in a different order than GetObjectData writes them, which works because
        /// SerializationInfo looks values up by name.
        /// </summary>
        protected NotifyData(SerializationInfo info, StreamingContext context)
        {
            _isBoard = info.GetBoolean(IsBoardKey);
            _error = (GpibError)info.GetValue(ErrorKey, typeof(GpibError));
            _count = info.GetInt32(CountKey);
            _status = (GpibStatusFlags)info.GetValue(StatusKey, typeof(GpibStatusFlags));
            _reenableMask = (GpibStatusFlags)info.GetValue(ReenableMaskKey, typeof(GpibStatusFlags));
            _userData = info.GetValue(UserDataKey, typeof(Object));
        }

        public object UserData
        {
            get { return _userData; }
        }

        public GpibStatusFlags Status
        {
            get { return _status; }
        }

        public int Count
        {
            get { return _count; }
        }

        public GpibError Error
        {
            get { return _error; }
        }

        /// <summary>
        /// The mask is stored before the check runs. If the check throws, the new mask has already
        /// been kept.
        /// </summary>
        public void SetReenableMask(GpibStatusFlags mask)
        {
            lock (this)
            {
                _reenableMask = mask;
                Internal.ErrorChecker.CheckForRearmErrorAndThrow(_reenableMask, _isBoard);
            }
        }

        /// <summary>
        /// Takes the same lock as SetReenableMask, so it returns the most recently stored mask.
        /// </summary>
        public GpibStatusFlags GetReenableMask()
        {
            GpibStatusFlags val;
            lock (this)
            {
                val = _reenableMask;
            }
            return val;
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(IsBoardKey, _isBoard);
            info.AddValue(ErrorKey, _error);
            info.AddValue(CountKey, _count);
            info.AddValue(StatusKey, _status);
            info.AddValue(ReenableMaskKey, _reenableMask);
            // Null user data, or user data whose type is not marked serializable, is written as
            // null. The round trip then yields null instead of failing serialization.
            if (_userData != null && _userData.GetType().IsSerializable)
            {
                info.AddValue(UserDataKey, _userData);
            }
            else
            {
                info.AddValue(UserDataKey, null);
            }
        }

        /// <summary>
        /// For example, Status End and Count 5 give "NotifyData: Status=End, Count=5". A subclass
        /// shows its own type name, and Error is not included.
        /// </summary>
        public override string ToString()
        {
            string str = string.Format(CultureInfo.InvariantCulture, ToStringText, GetType().Name, Status, Count);
            return str;
        }

        bool _isBoard;
        GpibError _error;
        int _count;
        GpibStatusFlags _status;
        Object _userData;
        GpibStatusFlags _reenableMask;

        static readonly string IsBoardKey = "IsBoard";
        static readonly string ErrorKey = "Error";
        static readonly string CountKey = "Count";
        static readonly string StatusKey = "Status";
        static readonly string ReenableMaskKey = "ReenableMask";
        static readonly string UserDataKey = "UserData";

        static readonly string ToStringText = "{0}: Status={1}, Count={2}";
    }
}
