/*
 * Adapts a qualified dependency's target name to the first target envoy. The name is kept when its
 * last segment matches the envoy's. Otherwise the envoy's name is joined to the name's beginning
 * segment.
 */
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.SourceModel
{
    public static class IONameDependencyHelper
    {
        public static QualifiedName Adapt(IQualifiedDependency dependency, IEnumerable<Envoy> target)
        {
            var envoy = target?.FirstOrDefault();
            if (envoy != null)
            {
                return dependency.TargetName.Last == envoy.Name.Last
                    ? dependency.TargetName
                    : QualifiedName.Join(dependency.TargetName.BeginningSegment, envoy.Name);
            }

            // A null or empty target gives the empty name.
            return QualifiedName.Empty;
        }
    }
}
