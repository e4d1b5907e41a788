using NationalInstruments.Core;
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Reflection;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Export attribute for <see cref="Kind"/>, <see cref="IKindExportMetadata"/>.
    /// </summary>
    [MetadataAttribute]
    [StableApi(StableApiTargets.CustomManagedExtension | StableApiTargets.ClientApplication | StableApiTargets.VIDeveloper | StableApiTargets.ControlDeveloper, ConsumptionMechanism = StableApiConsumptionMechanism.ClassInstance)]
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportKindAttribute : ExportAttribute, IKindExportMetadata
    {
        /// <summary>
        /// Constructor which ensures it has a static readonly Name field and base Kind
        /// has an ExportKindAttribute.
        /// </summary>
        /// <param name="kindType">Kind type.</param>
        public ExportKindAttribute(Type kindType)
            : base(typeof(Kind))
        {
            // The order matters here. SetBaseKindName is skipped when the name could not be
            // resolved.
            SetKindName(kindType);
            SetBaseKindName(kindType);
        }

        /// <summary>
        /// Fully qualified kind name.
        /// </summary>
        public string FullyQualifiedKindName
        {
            get;
            private set;
        }

        /// <summary>
        /// Fully qualified base kind name.
        /// </summary>
        public string FullyQualifiedBaseKindName
        {
            get;
            private set;
        }

        /// <summary>
        /// True if this Kind cannot be directly created.
        /// </summary>
        public bool IsAbstract
        {
            get;
            set;
        }

        /// <summary>
        /// If there was an error with the attribute, it will be set here.
        /// If not, this will be null.
        /// </summary>
        public string ErrorMessage
        {
            get;
            private set;
        }

        private bool IsInvalid => !string.IsNullOrEmpty(ErrorMessage);

        private void SetKindName(Type kindType)
        {
            // If there was a previous error, don't keep checking.
            if (IsInvalid)
            {
                return;
            }

            // A KindName field is preferred. A readonly XName Name field is still accepted as a
            // fallback.
            if (ExportAttributeReflection.TryGetKindNameFromStaticNameField(kindType, out var kindName))
            {
                FullyQualifiedKindName = kindName.ToString();
            }
            else if (ExportAttributeReflection.TryGetXNameFromStaticNameField(kindType, out var legacyKindFullName))
            {
                FullyQualifiedKindName = legacyKindFullName.ToString();
            }
            else
            {
                ErrorMessage = $"Expected 'public static readonly KindName Name' field on Kind {kindType}";
            }
        }

        private void SetBaseKindName(Type kindType)
        {
            if (IsInvalid)
            {
                return;
            }

            // Only the direct base class is checked. Intermediate classes without the attribute
            // cause an error.
            var baseKindType = kindType.BaseType;

            // Kind has a base type of object (not any type with an ExportKindAttribute)
            if (baseKindType == typeof(object) && kindType != typeof(Kind))
            {
                ErrorMessage = FormatInvalidBaseKindMessage(kindType, baseKindType);
            }
            else if (baseKindType != typeof(object))
            {
                // The base kind's attribute instance builds its own name, so an error in the base
                // only shows up as a null name here.
                var baseKindExportAttribute = baseKindType.GetCustomAttribute<ExportKindAttribute>();
                if (baseKindExportAttribute == null)
                {
                    ErrorMessage = FormatInvalidBaseKindMessage(kindType, baseKindType);
                }
                else
                {
                    FullyQualifiedBaseKindName = baseKindExportAttribute.FullyQualifiedKindName;
                }
            }
        }

        private string FormatInvalidBaseKindMessage(Type kindType, Type baseKindType)
        {
            const string kErrorFormat = "Expected Kind to have a base class with an ExportKindAttribute. Kind={0}, BaseKind={1}";
            return string.Format(CultureInfo.InvariantCulture, kErrorFormat, kindType, baseKindType);
        }
    }
}
