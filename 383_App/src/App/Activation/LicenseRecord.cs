/*
 * Holds one license record made of a primary license key, a creation time and a label string
 * joined from Qualifier objects. Equality and hashing compare those three fields, so records built
 * from different Qualifier lists are equal whenever the lists produce the same joined text.
 * ToLicenseEntry combines the record with a main license file's own data into a LicenseEntry. The
 * nested Qualifier types supply only text, through the ToString that string.Join calls when a
 * record is built.
 */
namespace App.Activation
{
    using Licensing;
    using NationalInstruments.LicenseManagement.Engine;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using po;

    internal class LicenseRecord
    {
        private readonly global::Licensing.LicenseKey _primaryLicense;
        private readonly DateTimeOffset _timeCreated;
        private readonly string _labels;

        public LicenseRecord(global::Licensing.LicenseKey primaryLicense, DateTimeOffset timeCreated, IEnumerable<Qualifier> labels = null)
        {
            this._primaryLicense = primaryLicense;
            this._timeCreated = timeCreated;
            // Labels are flattened once, here. A null list becomes empty and so gives an empty
            // string, while Permanent plus Trial gives their two labels joined by the separator.
            this._labels = string.Join(ResourceStrings.LabelSeparator(), labels ?? Enumerable.Empty<Qualifier>());
        }

        /// <summary>
        /// Two nulls or the same instance are equal, and a null left side with a non-null right
        /// side is unequal; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(LicenseRecord x, LicenseRecord y) => 
            (ReferenceEquals(x, y) || (!ReferenceEquals(x, null) && x.Equals(y)));

        public static bool operator !=(LicenseRecord x, LicenseRecord y) => 
            !(x == y);

        public override bool Equals(object obj)
        {
            LicenseRecord that = obj as LicenseRecord;
            // The key uses its own == operator, the time uses DateTimeOffset ==, which compares
            // instants regardless of offset, and the labels compare as ordinal strings.
            return ((((that != null) && (this._primaryLicense == that._primaryLicense)) && (this._timeCreated == that._timeCreated)) && (this._labels == that._labels));
        }

        /// <summary>
        /// Combines the hashes of the same three fields that Equals compares.
        /// </summary>
        public override int GetHashCode() => 
            ((this._primaryLicense.GetHashCode() ^ this._timeCreated.GetHashCode()) ^ this._labels.GetHashCode());

        public LicenseEntry ToLicenseEntry(License license)
        {
            // Reports through the logger when the license's file type is not Main, passing the
            // actual type.
            Logger.AssertTrue(license.GetMetadata().GetFileType() == LicenseFileType.Main, ResourceStrings.UnexpectedFileTypeMessage(), new object[] { license.GetMetadata().GetFileType() });
            // Name, version, expiry, token, product text, namespace and path come from the
            // license; the creation time, the single primary key and the labels come from this
            // record.
            return new LicenseEntry(license.GetFullName(), license.GetVersion(), license.GetExpirationDate(), this._timeCreated, license.GetToken(), new[] { this._primaryLicense }, license.GetProductInfo().GetText(), this._labels, license.GetNamespace(), LicenseEntry.EntryMode.Default, license.GetOriginalPath(), LicenseEntry.EntryMode.Default, new LicenseFileInfo.Timestamp());
        }

        /// <summary>
        /// The protected constructor and private subclasses leave the static factories as the only
        /// way to get a Qualifier. The five plain kinds return shared instances, while the expiry
        /// and created kinds are built new on each call and carry a time.
        /// </summary>
        internal abstract class Qualifier
        {
            public static Qualifier GetPermanentQualifier() => 
                PermanentQualifier.Permanent;

            public static Qualifier GetFloatingQualifier() => 
                FloatingQualifier.Floating;

            public static Qualifier GetEvaluationQualifier() => 
                EvaluationQualifier.Evaluation;

            public static Qualifier GetTrialQualifier() => 
                TrialQualifier.Trial;

            public static Qualifier GetUnknownQualifier() => 
                UnknownQualifier.Unknown;

            public static Qualifier CreateExpiryQualifier(DateTimeOffset expirationTime) => 
                new ExpiryQualifier(expirationTime);

            public static Qualifier CreateCreatedQualifier(DateTimeOffset creationTime) => 
                new CreatedQualifier(creationTime);

            protected Qualifier()
            {
            }

            private class PermanentQualifier : Qualifier
            {
                public static readonly PermanentQualifier Permanent = new PermanentQualifier();

                public override string ToString() => 
                    ResourceStrings.PermanentLabel();
            }

            private class FloatingQualifier : Qualifier
            {
                public static readonly FloatingQualifier Floating = new FloatingQualifier();

                public override string ToString() => 
                    ResourceStrings.FloatingLabel();
            }

            private class EvaluationQualifier : Qualifier
            {
                public static readonly EvaluationQualifier Evaluation = new EvaluationQualifier();

                public override string ToString() => 
                    ResourceStrings.EvaluationLabel();
            }

            private class TrialQualifier : Qualifier
            {
                public static readonly TrialQualifier Trial = new TrialQualifier();

                public override string ToString() => 
                    ResourceStrings.TrialLabel();
            }

            private class UnknownQualifier : Qualifier
            {
                public static readonly UnknownQualifier Unknown = new UnknownQualifier();

                public override string ToString() => 
                    ResourceStrings.UnknownLabel();
            }

            private class ExpiryQualifier : Qualifier
            {
                private readonly DateTimeOffset _expirationTime;

                public ExpiryQualifier(DateTimeOffset expirationTime)
                {
                    this._expirationTime = expirationTime;
                }

                /// <summary>
                /// Label text followed by the formatted date; this string is what LicenseRecord
                /// stores and compares.
                /// </summary>
                public override string ToString() => 
                    (ResourceStrings.ExpiresLabel() + FormatExtensions.FormatDate(this._expirationTime));
            }

            private class CreatedQualifier : Qualifier
            {
                private readonly DateTimeOffset _creationTime;

                public CreatedQualifier(DateTimeOffset creationTime)
                {
                    this._creationTime = creationTime;
                }

                public override string ToString() => 
                    (ResourceStrings.CreatedLabel() + FormatExtensions.FormatDate(this._creationTime));
            }
        }
    }
}
