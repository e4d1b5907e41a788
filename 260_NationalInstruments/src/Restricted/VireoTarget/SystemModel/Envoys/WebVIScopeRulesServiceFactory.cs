using System;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.VireoTarget.SystemModel.Envoys
{
    /// <summary>
    /// The default WebVI ICreateItemInScopeRule Service
    /// </summary>
    [BindsToKeyword("AnyTarget")]
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    public class WebVIScopeRulesServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new WebVIScopeRulesService();
        }

        private class WebVIScopeRulesService : EnvoyService, ICreateItemsInScopeRules
        {
            /// <summary>
            /// Binding keyword that marks in-process native desktop targets.
            /// </summary>
            private const string NativeDesktopTargetDefinitionString = "InProcessNativeDesktopTarget";

            /// <inheritdoc />
            public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType,
                BindingKeyword overridingModelDefinitionType)
            {
                // If we're setting the overriding model definition type, then use that keyword instead.
                modelDefinitionType = !overridingModelDefinitionType.IsEmpty() ? overridingModelDefinitionType : modelDefinitionType;

                // Any type other than the HTML VI is not restricted by this service.
                if (modelDefinitionType != new BindingKeyword("NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"))
                {
                    return false;
                }

                // This is a WebVI. Only allow them under native desktop targets when the feature 
                // toggle to run WebVIs on native targets is enabled. WebVIs are allowed under 
                // VIAEnvironment targets though.
                return !IsSupportedUnderTarget();
            }

            /// <inheritdoc />
            public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // As for editing: a WebVI may be created only under a target that supports it.
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }

            /// <inheritdoc />
            public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // As for editing: a WebVI may be added only under a target that supports it.
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }

            private bool IsSupportedUnderTarget()
            {
                // VIAEnvironment targets accept WebVIs whatever the feature toggle says.
                if (AssociatedEnvoy.BindingKeywords.Contains(new BindingKeyword("VIAEnvironment")))
                {
                    return true;
                }

                bool featureToggleIsEnabled = HtmlVIFeatureToggles.IsWebVIsOnNativeTargetEnabled;
                var isNativeDesktopTarget =
                    AssociatedEnvoy.BindingKeywords.Contains(
                        new BindingKeyword(NativeDesktopTargetDefinitionString));

                // Both conditions are required. A native desktop target rejects WebVIs while the
                // toggle is off, and the toggle alone is not enough without that keyword.
                return featureToggleIsEnabled && isNativeDesktopTarget;
            }
        }
    }
}
