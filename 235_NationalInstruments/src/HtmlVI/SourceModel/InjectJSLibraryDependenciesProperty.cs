using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Custom Other property on HTMLVIs to opt-out of copying JS library dependencies to Content folder
    /// </summary>
    public static class InjectJSLibraryDependenciesProperty
    {
        /// <summary>
        /// Used both as the saved XML name in the HtmlVI namespace and as the semantic-analysis
        /// enlistment name, so renaming it changes saved files.
        /// </summary>
        private static readonly string InjectJSLibraryDependenciesPropertyName = "WebApplicationComponentSubtypeInjectJSLibraryDependencies";

        /// <summary>
        /// Sets the injection of required JS library dependencies to the injectJSLibraryDependenciesEnabled value
        /// </summary>
        public static void SetInjectJSLibraryDependenciesIsEnabled(bool isInjectJSLibraryDependenciesEnabled, ComponentItemProperties properties)
        {
            // The value change and the semantic-analysis enlistment share one user transaction. If
            // either call throws, Commit is never reached.
            using (var transaction = properties.TransactionManager.BeginTransaction("Set injection of dependencies on web vi", TransactionPurpose.User))
            {
                properties.SetPropertyValue(InjectJSLibraryDependenciesPropertySymbol,
                    isInjectJSLibraryDependenciesEnabled);
                properties.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(properties, InjectJSLibraryDependenciesPropertyName);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Retrieve if the injection of required JS library dependencies is enabled or not
        /// </summary>
        public static bool IsInjectJSLibraryDependenciesEnabled(ComponentItemProperties properties)
        {
            using (properties.AcquireModelReadLock())
            {
                // Only a top-level item with the property explicitly set uses the stored value.
                if (properties.TopLevel && properties.IsSet(InjectJSLibraryDependenciesPropertySymbol))
                {
                    return (bool)properties.GetPropertyValue(InjectJSLibraryDependenciesPropertySymbol);
                }
            }
            
            // Anything else gets true, the same default the symbol declares.
            return true;
        }

        /// <summary>
        /// InjectJSLibraryDependenciesPropertySymbol - Property is exposed and attached to ComponentItemProperties
        /// </summary>
        public static readonly PropertySymbol InjectJSLibraryDependenciesPropertySymbol =
            Element.ExposeEnlistedAttachedProperty(
                XName.Get(InjectJSLibraryDependenciesPropertyName, HtmlVINamespaceSchema.ParsableNamespaceName), 
                PropertySerializers.BooleanSerializer,
                true,
                typeof(bool));
    }
}
