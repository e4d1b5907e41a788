/*
 * An empty built package that records a license feature and whether it was activated at compile
 * time. A package built by the internal constructor always reports itself valid. A package
 * restored from serialization has _hasLicenseCheckRun false, so its validity asks the application
 * feature set again and holds only if the activation state has not changed. Deserialization needs
 * a streaming context that is a dictionary with a "ProjectHolder" entry, which supplies the
 * feature set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Licensing;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.NativeTarget.Compiler
{
    [Serializable]
    class LicenseBuiltPackage : EmptyBuiltPackage
    {
        internal LicenseBuiltPackage(CompileSpecification identity, QualifiedName targetIdentity, IEnumerable<CompileSpecification> dependencies, FeatureInfo featureInfo, bool isFeatureActivated, CompileMetadata metadata) : base(identity, targetIdentity, dependencies, metadata)
        {
            // Only this constructor sets the flag; the deserializing constructor leaves it false
            // because it is never serialized.
            _hasLicenseCheckRun = true;
            _featureInfo = featureInfo;
            _isFeatureActivated = isFeatureActivated;
        }

        public override bool IsPackageValid
        {
            get
            {
                if (_hasLicenseCheckRun)
                {
                    return true;
                }
                else
                {
                    // For example, a package saved while the feature was active reports invalid
                    // once the feature is no longer activated.
                    return _applicationFeatureSet.IsFeatureActivated(_featureInfo) == _isFeatureActivated;
                }
            }
        }

        #region Serialization

        protected LicenseBuiltPackage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The context must be a Dictionary<string, object> with a "ProjectHolder" entry, or
            // the cast or key lookup throws; the first Project found is used.
            Project project = ((Dictionary<string, object>)context.Context)["ProjectHolder"].QueryService<Project>().First();
            _applicationFeatureSet = project.Host.GetSharedExportedValue<IApplicationFeatureSet>();
            _featureInfo = (FeatureInfo)info.GetValue("FeatureInfo", typeof(FeatureInfo));
            _isFeatureActivated = (bool)info.GetValue("IsFeatureActivated", typeof(bool));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Only the feature info and activation state are written; the check-run flag and the
            // feature set are not.
            info.AddValue("FeatureInfo", _featureInfo);
            info.AddValue("IsFeatureActivated", _isFeatureActivated);
        }
        #endregion

        readonly IApplicationFeatureSet _applicationFeatureSet;
        readonly bool _hasLicenseCheckRun;
        readonly FeatureInfo _featureInfo;
        readonly bool _isFeatureActivated;
    }
}
