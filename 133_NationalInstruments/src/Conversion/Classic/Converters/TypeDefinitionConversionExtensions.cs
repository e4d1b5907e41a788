using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Typedef - class conversion helpers.
    /// </summary>
    public static class TypeDefinitionConversionExtensions
    {
        /// <summary>
        /// Both Left and Top of the created visual model are set to this value, so the new control
        /// sits 200 units in from the panel's top-left corner.
        /// </summary>
        private const float ControlDefinitionOffset = 200;

        /// <summary>
        /// Decides whether a legacy data type may become part of a type definition. Class
        /// references and error clusters are rejected. Other clusters and refnums pass, except the
        /// listed refnum kinds, which need a registered converter. User-defined tags also need one;
        /// every other type passes.
        /// </summary>
        internal static bool ConvertsToValidTypeDefinitionType(this BaseType baseType, ICompositionHost host)
        {
            // Classes cannot contain references to other classes.
            if (baseType is UserDefinedClassInstanceRefnumType)
            {
                return false;
            }
            ClusterType clusterType = baseType as ClusterType;
            if (clusterType != null)
            {
                // A cluster is accepted unless it is the error cluster; its elements are not
                // checked here.
                return !clusterType.IsErrorClusterType();
            }
            RefnumType refnumType = baseType as RefnumType;
            if (refnumType != null)
            {
                // We can't put TCP control refnum types inside TypeDefs.
                if (refnumType is ExternalRefnumType ||
                    refnumType is TCPRefnumType ||
                    refnumType is UDPRefnumType ||
                    refnumType is FIFORefnumType)
                    {
                        // Check to see if we have a conversion available.
                        IRefnumConverter unusedConverter;
                        // Only a registered refnum converter lets these kinds through; the
                        // converter itself is discarded.
                        return TypeConverter.TryFindRefnumConverter(host, refnumType, out unusedConverter);
                    }
                    return true;
            }
            UserDefinedTagType tagType = baseType as UserDefinedTagType;
                // Non-tag types reach this point and are accepted; a user-defined tag is accepted
                // only if a tag converter exists for it.
                return (tagType == null) ||
                       TypeConverter.TryFindTagConverter(host, tagType, out IUserDefinedTagConverter unusedConverter2);
        }

        /// <summary>
        /// Creates control definition based on data type.
        /// </summary>
        /// <param name="controlDefinition">Control definition item to create.</param>
        /// <param name="underlyingType">Data type of the control definition.</param>
        /// <param name="errorLog">Error message log.</param>
        /// <returns>Collection of primitives used to create typedef control.</returns>
        public static IEnumerable<Element> CreateControlDefinitionForType(this GTypeControlDefinition controlDefinition, ValriTor underlyingType, IMessageLog errorLog)
        {
            var controlBuilder = ControlBuilder.GetControlBuilder(controlDefinition.Host);
            var context = new CreateControlContext(controlDefinition.Host, controlDefinition.GetPanelPaletteIdentifier(), controlDefinition.ParentScope, underlyingType, NationalInstruments.SourceModel.Directionality.InputOutput);
            // The builder is async, but the result is taken at once so the method can stay
            // synchronous.
            var results = controlBuilder.CreateControlAsync(context).GetImmediateResult();
            if(results.Any())
            {
                // When the builder offers several results, only the first is merged into the
                // control panel.
                var mergeScript = MergeScript.FromResult(results.FirstOrDefault(), controlDefinition.Host);
                var mergeResolver = new MergeScriptResolver(mergeScript, controlDefinition.Host);
                var mergeResult = mergeResolver.Merge(controlDefinition.ControlPanel);
                // Only the first visual model added is moved; other added elements keep their
                // positions.
                var visualModel = mergeResult.ElementsAdded.OfType<VisualModel>().FirstOrDefault();
                if (visualModel != null)
                {
                    visualModel.Left = visualModel.Top = ControlDefinitionOffset;
                }

                // Every element the merge added is returned, not just the repositioned visual
                // model.
                return mergeResult.ElementsAdded;
            }

            // An empty builder result is logged and yields an empty sequence rather than an
            // exception.
            errorLog.LogMessage(ConversionMessageFactory.CouldNotCreateControlForType(controlDefinition.TypeDefinition.Name.Last));
            return Enumerable.Empty<Element>();
        }

        /// <summary>
        /// Set a type definitions default data item heap object based on a front panels default data value.
        /// </summary>
        /// <param name="conversionContext">Context for conversion.</param>
        /// <param name="frontPanel">Front panel to get default data value from.</param>
        /// <param name="typeDefinition">Type definition to configure.</param>
        /// <returns>Awaitable task.</returns>
        public static async Task ConfigureDefaultDataValueForTypeDefinitionWithFrontPanelAsync(BasicObjectConversionContext conversionContext, OHExtension frontPanel, GTypeDefinition typeDefinition)
        {
            // Every FrontPanelController found in the heap is applied in turn. With several, each
            // one overwrites the default set by the one before, so the last one traversed wins.
            await BasicObjectHeapTraverser.TraverseAsync(frontPanel, async (obj) =>
            {
                if (obj is FrontPanelController)
                {
                    await ConfigureDefaultDataValueForTypeDefinitionAsync(conversionContext, (FrontPanelController) obj, typeDefinition);
                }
            });
        }

        /// <summary>
        /// Set a type definitions default data item heap object based on a FrontPanelController's default data value.
        /// </summary>
        /// <param name="conversionContext">Context for conversion.</param>
        /// <param name="ownerController">FrontPanelController to get default data value from.</param>
        /// <param name="typeDefinition">Type Definition to configure.</param>
        /// <returns>Awaitable task.</returns>
        public static async Task ConfigureDefaultDataValueForTypeDefinitionAsync(this BasicObjectConversionContext conversionContext, FrontPanelController ownerController, GTypeDefinition typeDefinition)
        {
            // Only the first data item gets the default. A definition with no data items, or a
            // null controller, is left unchanged.
            var dataItem = typeDefinition.DataItems.FirstOrDefault();

            if (dataItem != null && ownerController != null) 
            {
                var attachOptions = ClassicConversionHelpers.DataAccessorOptionsFromController(ownerController, conversionContext.ErrorLog);

                await DataItemStateManager.ConfigureDataItemDefaultValueAsync(conversionContext, dataItem, attachOptions, typeDefinition.UnderlyingType);
            }
        }
    }
}
