/*
 * A class attribute, inherited by subclasses, that names a template by ID with an optional
 * MxbFile. Neither string can be null, because both the constructor and the MxbFile setter reject
 * null, and GetHashCode relies on that. Two instances are equal when both strings match ignoring
 * case under the current culture. IsDefaultAttribute compares an instance with the static Default
 * instance.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [AttributeUsageAttribute(AttributeTargets.Class, Inherited = true)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public sealed class TemplateDataAttribute : Attribute
    {
        private const string DefaultMxbFile = "";

        private string _mxbFile;
        private string _templateId;

        public TemplateDataAttribute(string templateId)
        {
            if (templateId == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("templateId");
            }

            _mxbFile = DefaultMxbFile;
            _templateId = templateId;
        }

        public string TemplateId
        {
            get
            {
                return _templateId;
            }
        }

        public string MxbFile
        {
            get
            {
                return _mxbFile;
            }
            set
            {
                if (value == null)
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");
                }
                _mxbFile = value;
            }
        }

        public override bool Equals(Object obj)
        {
            bool equals = false;
            if (this == obj)
            {
                equals = true;
            }
            else
            {
                TemplateDataAttribute internalAttribute = obj as TemplateDataAttribute;
                // Example: IDs "AI" and "ai" with equal MxbFile values compare equal, while a
                // different MxbFile makes them unequal.
                if ((internalAttribute != null) &&
                    (0 == String.Compare(TemplateId, internalAttribute.TemplateId, true)))
                {
                    equals = (0 == String.Compare(MxbFile, internalAttribute.MxbFile, true));
                }
            }

            return equals;
        }

        /// <summary>
        /// The hash is derived from TemplateId and MxbFile, ignoring case.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same case-insensitive, current-culture rule as Equals, so instances that
            // compare equal get the same hash.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(TemplateId) ^
                   StringComparer.CurrentCultureIgnoreCase.GetHashCode(MxbFile);
        }

        public override bool IsDefaultAttribute()
        {
            return Equals(Default);
        }

        public static readonly TemplateDataAttribute Default = new TemplateDataAttribute(String.Empty);
    }
}
