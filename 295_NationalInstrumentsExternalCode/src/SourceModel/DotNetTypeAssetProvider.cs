using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Provider of assets of a .NET type. Typically, this asset is used to create a palette item that will drag and drop a control or constant of a .NET type from CPP.
    /// </summary>
    public /* For the DLL Reference feature, we made this one public since we separate the SharedLibrary.SourceModel dll from the ExternalCode.SourceModel dll, where the
              SharedLibraryProjectReferenceIndexService resides. */ class DotNetTypeAssetProvider : TypeAssetProvider
    {
        ICompositionHost _host;
        ValriTor _valriTor;
        private readonly string _dotNetTypeDescribingFormat = "{0}, {1}";

        /// <summary>
        /// DotNetTypeAssetProvider constructor
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <param name="type">The .NET type who's assets will be provided</param>
        public DotNetTypeAssetProvider(ICompositionHost host, ValriTor type)
            : base(typeof(PlatformFrameworkResourceKey), "Resources/Reference", StockTypeAssets.ReferenceAndPathTypeColor, type.GetUserDefinedName().Split('.').Last())
        {
            _host = host;
            _valriTor = type;
        }

        /// <summary>
        /// Describes a type based on the <see cref="NationalInstruments.DataTypes.ValriTor"/>
        /// </summary>
        /// <param name="type">The terminal type to be described. This is the type descriptor that is used to describe the type.</param>
        /// <returns>The human-readable type description string that is used to describe the type on the block diagram of diagram elements which use this provider.</returns>
        public override string DescribeType(ValriTor type)
        {
            // For arrays, the element type and rank are described through the localized array
            // format instead of the array type itself.
            if (type.IsArray())
            {
                string elementTypeDescription = DescribeDotNetType(type.GetElementType());
                return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ArrayTypeFormatString, elementTypeDescription, type.GetRank());
            }
            else
            {
                return DescribeDotNetType(type);
            }
        }

        /// <summary>
        /// Returns the merge script for the constant of the <see cref="NationalInstruments.DataTypes.ValriTor"/>
        /// </summary>
        /// <param name="fieldPath">The fully defined terminal, ex: A.b where A is source terminal and b is a field which is a normal type</param>
        /// <param name="paletteIdentifier">The parent palette identifier</param>
        /// <returns>The merge script for the constant of the <see cref="NationalInstruments.DataTypes.ValriTor"/></returns>
        public override string GetMergeScriptForField(IEnumerable<string> fieldPath, string paletteIdentifier)
        {
            // Only the last segment of the field path names the property, so for "A.b" the lookup
            // uses "b".
            string identifier = fieldPath.Last();
            var terminalTypeInProperty = GetPropertyTerminalType(identifier);

            // This reads the reflected .NET property type, because the terminal type alone may not
            // show that the property is a .NET enum.
            var dotNetTypeInProperty = GetPropertyInfo(identifier).PropertyType;
            var valriTor = terminalTypeInProperty;
            if (terminalTypeInProperty.IsArray())
            {
                valriTor = terminalTypeInProperty.GetElementType();
            }

            // The special path applies only when the .NET property is an enum, or an array of
            // enums, and its terminal type is not already an enumeration.
            if (!valriTor.IsEnumeration() && (dotNetTypeInProperty.IsEnum || (dotNetTypeInProperty.IsArray && dotNetTypeInProperty.GetElementType().IsEnum)))
            {
                if (paletteIdentifier == "Panel")
                {
                    // When using a control on the palette, we don't need to deal with value property control, so use enum root, and not array of enum/enum anymore.
                    var context = new CreateControlContext(_host, paletteIdentifier, null, terminalTypeInProperty, Directionality.None);
                    var valritor = PFTypes.TypeToValriTor(dotNetTypeInProperty);
                    var task = NativeTarget.DotNetEnumModelFactory.CreateControlForDotNetEnumType(_host, context, valritor);
                    // Blocks on the asynchronous control creation. An empty result gives null.
                    var result = task.Result;

                    return result.FirstOrDefault()?.Script;
                }
                else if (paletteIdentifier == "Diagram")
                {
                    var context = new CreateLiteralContext(null, terminalTypeInProperty);
                    var valritor = PFTypes.TypeToValriTor(dotNetTypeInProperty);
                    // The ring behavior for the enum is passed to the literal builder as extra
                    // data, so the resulting constant shows the enum values.
                    var outputModel = NativeTarget.DotNetEnumModelFactory.CreateAndConfigureRingBehaviorForDotNetEnumType(_host, valritor);
                    context.AddExtraData(outputModel);

                    var builder = LiteralBuilder.GetLiteralBuilder(_host);
                    var task = builder.CreateLiteralAsync(context);
                    // Blocks on the asynchronous literal creation. Palette identifiers other than
                    // "Panel" and "Diagram" fall through to the base script.
                    var result = task.Result;

                    return result?.Script;
                }
            }

            return base.GetMergeScriptForField(fieldPath, paletteIdentifier);
        }

        private string DescribeDotNetType(ValriTor type)
        {
            // Produces "TypeName, AssemblySimpleName"; AssemblyName strips version and culture
            // from the full assembly name.
            return string.Format(CultureInfo.InvariantCulture, _dotNetTypeDescribingFormat, type.GetUserDefinedName(), new AssemblyName(type.GetDotNetAssemblyName()).Name);
        }

        private PropertyInfo GetPropertyInfo(string identifier)
        {
            // Needs the runtime Type that was cached when the ValriTor was converted. The property
            // is looked up by its exact name.
            return DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(_valriTor).GetProperty(identifier);
        }

        private ValriTor GetPropertyTerminalType(string identifier)
        {
            return _valriTor.GetProperty(identifier).GetDataType();
        }
    }
}
