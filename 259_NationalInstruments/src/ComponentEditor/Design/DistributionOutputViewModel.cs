using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Base class for distribution output view models.
    /// </summary>
    public class DistributionOutputViewModel : DistributionElementViewModel
    {
        /// <summary>
        /// Initializes a new instance of the DistributionOutputViewModel class.
        /// </summary>
        /// <param name="distributionOutput">The backing DistributionOutput model.</param>
        public DistributionOutputViewModel(DistributionOutput distributionOutput)
            : base(distributionOutput)
        {
        }

        /// <summary>
        /// Gets the backing DistributionOutput model.
        /// </summary>
        public DistributionOutput DistributionOutput
        {
            // `as` yields null if Model is not a DistributionOutput. The members below would then
            // throw NullReferenceException. The constructor only accepts a DistributionOutput.
            get { return Model as DistributionOutput; }
        }

        /// <summary>
        /// Gets the value of a particular attached property.
        /// </summary>
        /// <typeparam name="T">The type for this property.</typeparam>
        /// <param name="propertySymbol">The property.</param>
        /// <returns>The value of the property.</returns>
        public T GetAttachedPropertyValue<T>(PropertySymbol propertySymbol)
        {
            return DistributionOutput.GetAttachedPropertyValue<T>(propertySymbol);
        }

        /// <summary>
        /// Sets the value of a particular attached property.
        /// </summary>
        /// <typeparam name="T">The type for this property.</typeparam>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="newValue">The new value for the property.</param>
        public void SetAttachedPropertyValue<T>(PropertySymbol propertySymbol, T newValue)
        {
            // Each set is a separate user transaction named after the property. For a property
            // named Foo the name is "Setting DistributionOutput property: $Foo", with the "$" kept
            // literally.
            using (var trans = DistributionOutput.TransactionManager.BeginTransaction(
                string.Format("Setting DistributionOutput property: ${0}", propertySymbol.FullyQualifiedName), TransactionPurpose.User))
            {
                DistributionOutput.SetAttachedPropertyValue(propertySymbol, newValue);
                // Commit is reached only if the set does not throw. The using block disposes the
                // transaction in either case.
                trans.Commit();
            }
        }

        /// <summary>
        /// Sets the value of a particular attached property and, when asked, rebuilds the command content of the edit
        /// site (for commands that show only for some values of the property).
        /// </summary>
        /// <typeparam name="T">The type for this property.</typeparam>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="newValue">The new value for the property.</param>
        /// <param name="refreshCommandContent">Whether to rebuild the command content afterwards.</param>
        public void SetAttachedPropertyValue<T>(PropertySymbol propertySymbol, T newValue, bool refreshCommandContent)
        {
            SetAttachedPropertyValue(propertySymbol, newValue);
            if (refreshCommandContent)
            {
                EditSite?.RefreshCommandContent();
            }
        }

        /// <summary>
        /// Returns whether or not the property is a valid property
        /// for this DistributionOutput, regardless of what the distribution
        /// says.
        /// </summary>
        /// <param name="propertySymbol">The property to check.</param>
        /// <returns>True if the property is allowed, false otherwise.</returns>
        /// <summary>Gets how a member's install root shows, as the output type's content provider formats it.</summary>
        /// <param name="member">The member's view model.</param>
        /// <returns>The formatted root location, or an empty string when no provider serves the output type.</returns>
        public string GetFormattedRootLocationForMember(DistributionMemberItemViewModel member)
            => ContentProvider?.GetFormattedRootLocationForMember(DistributionOutput, member.AssociatedModel) ?? string.Empty;

        /// <summary>Gets how a member's relative location shows, as the output type's content provider formats it.</summary>
        /// <param name="member">The member's view model.</param>
        /// <returns>The formatted relative location, or an empty string when no provider serves the output type.</returns>
        public string GetFormattedRelativeLocationForMember(DistributionMemberItemViewModel member)
            => ContentProvider?.GetFormattedRelativeLocationForMember(DistributionOutput, member.AssociatedModel) ?? string.Empty;

        private IDistributionOutputTypeContentProvider ContentProvider
            => Host?.GetExports<IDistributionOutputTypeContentProvider, IDistributionOutputTypeContentProviderInfo>()
                .FirstOrDefault(export => export.Metadata.DistributionOutputTypeIdentifier == DistributionOutput.OutputTypeIdentifier)?.Value;

        public bool IsAttachedPropertyAllowed(PropertySymbol propertySymbol)
        {
            return DistributionOutput.IsAttachedPropertyAllowed(propertySymbol);
        }
    }
}
