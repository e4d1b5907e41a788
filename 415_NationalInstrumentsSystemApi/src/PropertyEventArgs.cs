/*
 * Carries the tag and the before and after values of a bag change; PropertyBag passes a null
 * OldValue for additions and a null NewValue for removals.
 */
using System;

namespace NationalInstruments.SystemApi {
    public class PropertyEventArgs : EventArgs {
        public PropertyEventArgs(AttributeTag tagID, SysProperty oldValue, SysProperty newValue) {
            _tagID = tagID;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        public AttributeTag TagID {
            get { return _tagID; }
        }

        public SysProperty OldValue {
            get { return _oldValue; }
        }

        public SysProperty NewValue {
            get { return _newValue; }
        }

        private AttributeTag _tagID;
        private SysProperty _oldValue;
        private SysProperty _newValue;
    }
}
