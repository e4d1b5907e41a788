/*
 * PropertyChangedEventArgs that also carries whether the changed property is marked
 * ValidateIfChanged. NativeMethodIODescriptor sets this flag, letting listeners skip revalidation
 * for other changes.
 */
using System.ComponentModel;

namespace NationalInstruments.VI.Design
{
    public class NativeMethodIODescriptorPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public bool ChangeRequiresValidation
        {
            get
            {
                return this._changeRequiresValidation;
            }
        }

        public NativeMethodIODescriptorPropertyChangedEventArgs(string propertyName, bool changeRequiresValidation) : base(propertyName)
        {
            this._changeRequiresValidation = changeRequiresValidation;
        }

        private readonly bool _changeRequiresValidation;
    }
}
