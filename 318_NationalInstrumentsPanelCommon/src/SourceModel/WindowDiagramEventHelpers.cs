/*
 * Builds, on first use, one shared ValriTor for a control reference to PanelExecutionWindowProxy
 * and hands it out through WindowReferenceType.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public static class WindowDiagramEventHelpers
    {
        /// <summary>
        /// Lazy defers creation until the first read and by default makes that creation
        /// thread-safe, so every caller gets the same instance.
        /// </summary>
        private static readonly Lazy<ValriTor> _windowReferenceType = new Lazy<ValriTor>(() => DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(
            typeof(PanelExecutionWindowProxy),
            DefaultPropertyTypeDescriber.Instance,
            null,
            new VisualProxyTypeResolver()));

        public static ValriTor WindowReferenceType
        {
            get { return _windowReferenceType.Value; }
        }
    }
}
