/*
 * Reports which packages a DataItem needs, based only on its data type. A dependency on the common
 * package is added when the type is, or contains, a waveform, timestamp, complex floating-point or
 * digital table type. The injected locator finds that package. A missing package or a
 * PackageManagerExecutionException becomes an error message in the result instead of an exception,
 * and a type that needs nothing yields an empty result.
 */
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Enumerates the package dependencies for <see cref="DataItem"/> elements.
    /// </summary>
    [ExportElementPackageDependencyDescriptor(typeof(DataItem))]
    internal sealed class DataItemPackageDependencyDescriptor : IElementPackageDependencyDescriptor
    {
        private readonly NationalInstrumentsCommonPackageLocator _packageLocator;

        [ImportingConstructor]
        public DataItemPackageDependencyDescriptor(NationalInstrumentsCommonPackageLocator packageLocator)
        {
            _packageLocator = packageLocator;
        }

        public async Task<PackageDependencyCalculationResult> GetPackageDependenciesOfElementAsync(Element element, CancellationToken cancellationToken)
        {
            // The export attribute registers this descriptor for DataItem, so the element is cast
            // directly, and any other type would throw InvalidCastException.
            var dataItem = (DataItem) element;
            var result = new PackageDependencyCalculationResult();

            // IsOrContains applies the predicate to the type and to the types within it, so a
            // composite that holds one of these types also needs the package.
            if (IsNationalInstrumentsCommonDependencyRequiredByType(dataItem.DataType))
            {
                await AddNationalInstrumentsCommonPackageDependencyAsync(dataItem, result, cancellationToken);
            }

            return result;
        }

        private async Task AddNationalInstrumentsCommonPackageDependencyAsync(DataItem dataItem, PackageDependencyCalculationResult result, CancellationToken cancellationToken)
        {
            try
            {
                var commonPackage = await _packageLocator.FindNationalInstrumentsCommonPackageAsync(cancellationToken);
                // A located package is the only success path, and the return skips the error
                // below.
                if (commonPackage != null)
                {
                    result.Dependencies.Add(commonPackage);
                    return;
                }
                // A null result from the locator means the package could not be found, which is
                // reported as a localized error.
                AddError(
                    result,
                    dataItem,
                    LocalizedStrings.DataItemPackageDependencyDescriptor_MissingNationalInstrumentsCommonPackage);
            }
            catch (PackageManagerExecutionException ex)
            {
                // Only PackageManagerExecutionException becomes a message; any other exception,
                // cancellation included, propagates to the caller.
                AddError(result, dataItem, ex.UserVisibleMessage);
            }
        }

        private void AddError(PackageDependencyCalculationResult result, DataItem dataItem, string errorMessage)
        {
            var message = new PackageDependencyMessage(
                PackageDependencyMessageSeverity.Error,
                CalculateSourceName(dataItem),
                errorMessage);

            result.Messages.Add(message);
        }

        private string CalculateSourceName(DataItem dataItem)
        {
            // The message source is the relative dependency name of the envoy that references the
            // data item's definition, in user-visible form.
            return dataItem.Definition.ReferencingEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
        }

        private bool IsNationalInstrumentsCommonDependencyRequiredByType(ValriTor type)
        {
            return type.IsOrContains(IsNationalInstrumentsCommonType);
        }

        private static bool IsNationalInstrumentsCommonType(ValriTor type)
        {
            return type.IsWaveform() ||
                   type.IsTimestamp() ||
                   type.IsComplexFloatingPoint() ||
                   type.IsDigitalTable();
        }
    }
}
