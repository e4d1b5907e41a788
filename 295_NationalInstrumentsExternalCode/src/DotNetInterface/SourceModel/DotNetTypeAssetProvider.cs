/*
 * Describes a .NET reference or function type to the editor: its display name, color and icon,
 * type description text, list view header, help ids, and merge scripts for dropping its properties
 * onto a panel or diagram. The declaring type name and method name are read from the ValriTor on
 * first use and cached. GetMergeScriptForField handles properties whose .NET type is an enum but
 * whose terminal type is not an enumeration. For those it builds a control or a ring literal
 * through DotNetEnumModelFactory; all other cases go to the base TypeAssetProvider.
 */
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.PanelCommon.Common;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    internal class DotNetTypeAssetProvider : TypeAssetProvider,
                                             IPropertyNodeHelpIdServiceForType,
                                             IDescriptiveListViewHeaderTextProvider,
                                             IMethodCallHelpIdProvider
    {
        /// <summary>
        /// The interpolated string unescapes to "{0}, {1}", which DescribeDotNetType fills with the
        /// type name and the assembly's simple name.
        /// </summary>
        private readonly string _dotNetTypeDescribingFormat = $"{{0}}, {{1}}";
        public override string DomainName => DotNetDomainName;
        public const string DotNetDomainName = "NI.VI.DotNet";

        private ICompositionHost _host;
        private DataTypes.ValriTor _valriTor;
        /// <summary>
        /// Filled lazily by DeclaringTypeName; it stays null until the ValriTor yields a name, so
        /// the lookup is repeated until then.
        /// </summary>
        private string _declaringTypeName;
        private string _methodUserVisibleName;

        /// <summary>
        /// The display name passed to the base class is the last dot-separated segment of the
        /// user-defined name, so "System.IO.File" becomes "File".
        /// </summary>
        public DotNetTypeAssetProvider(ICompositionHost host, DataTypes.ValriTor type)
            : base(typeof(NationalInstruments.Core.PlatformFrameworkResourceKey),
                   "Resources/Reference",
                   StockTypeAssets.ReferenceAndPathTypeColor,
                   type.GetUserDefinedName().Split('.').Last())
        {
            _host = host;
            _valriTor = type;
        }

        private string DeclaringTypeName
        {
            get
            {
                if (_declaringTypeName == null)
                {
                    _valriTor.TryGetDeclaringTypeName(out _declaringTypeName);
                }
                return _declaringTypeName;
            }
        }

        private string MethodUserVisibleName
        {
            get
            {
                if (_methodUserVisibleName == null)
                {
                    _valriTor.TryGetActualDotNetFunctionName(out _methodUserVisibleName);
                }
                return _methodUserVisibleName;
            }
        }

        /// <summary>
        /// Constructors show only the method name. Other members show the declaring type and the
        /// method on two lines, for example "File\nOpen".
        /// </summary>
        public string DescriptiveListViewHeaderText => IsConstructor() ? MethodUserVisibleName : $"{DeclaringTypeName}\n{MethodUserVisibleName}";

        /// <summary>
        /// Method calls have no help id of their own; per-terminal ids come from
        /// GetMethodCallTerminalHelpId.
        /// </summary>
        public string MethodCallHelpId => string.Empty;

        public string GetMethodCallTerminalHelpId(string terminalName)
        {
            return DotNetHelpBroker.CreateMethodCallTerminalHelpId(_valriTor, terminalName, _host);
        }

        /// <summary>
        /// Arrays are described by their element type and rank through the localized array format;
        /// other types go straight to DescribeDotNetType.
        /// </summary>
        public override string DescribeType(DataTypes.ValriTor type)
        {
            if (type.IsArray())
            {
                var elementType = DescribeDotNetType(type.GetElementType());
                return string.Format(CultureInfo.InvariantCulture,
                    LocalizedStrings.ArrayTypeFormatString,
                    elementType,
                    type.GetRank());
            }

            return DescribeDotNetType(type);
        }

        public override string GetMergeScriptForField(IEnumerable<string> fieldPath, string paletteIdentifier)
        {
            // The last path segment names the property, so only the final segment is looked up on
            // this type.
            var id = fieldPath.Last();
            var dataType = GetPropertyTerminalType(id);
            // Reflection gives the real .NET property type, which may be an enum even when the
            // terminal type is not an enumeration.
            var propType = GetPropertyInfo(id).PropertyType;

            // For arrays the element type is checked, so an array of enums is handled the same way
            // as a single enum.
            var terminalTypeOrElementType = dataType;
            if (dataType.IsArray())
            {
                terminalTypeOrElementType = dataType.GetElementType();
            }

            // Taken only when the terminal type does not already model the enum but the .NET
            // property type is an enum or an array of enums.
            if (!terminalTypeOrElementType.IsEnumeration() 
                && (propType.IsEnum || (propType.IsArray && propType.GetElementType().IsEnum)))
            {
                // This is an enum or an array of enums! Let's delegate to the DotNetEnumModelFactory!
                if (paletteIdentifier == "Panel")
                {
                    // Panel drops build a control with Both directionality and no target scope.
                    // The build is waited on synchronously, and the first result's script is
                    // returned, or null when there is none.
                    var context = new CreateControlContext(
                        _host,
                        paletteIdentifier,
                        targetScope: null,
                        type: dataType,
                        directionality: NationalInstruments.SourceModel.Directionality.Both);
                    var valriTor = PFTypes.TypeToValriTor(propType);
                    var mergeScriptBuildResultOpt = NativeTarget.DotNetEnumModelFactory.CreateControlForDotNetEnumTypeAsync(_host, context, valriTor)
                        .Result;
                    return mergeScriptBuildResultOpt?.FirstOrDefault()?.Script;
                }
                else if (paletteIdentifier == "Diagram")
                {
                    // Diagram drops build a literal that carries ring behavior configured for the
                    // enum; this build is also waited on synchronously.
                    CreateLiteralContext context = new CreateLiteralContext(targetScope: null, type: dataType);
                    var valriTor = PFTypes.TypeToValriTor(propType);
                    var ringConfig = NativeTarget.DotNetEnumModelFactory.CreateAndConfigureRingBehaviorForDotNetEnumType(_host, valriTor);
                    context.AddExtraData(ringConfig);
                    return LiteralBuilder.GetLiteralBuilder(_host).CreateLiteralAsync(context).Result
                        ?.Script;
                }
            }
            // Reached for non-enum properties and for any palette identifier other than "Panel" or
            // "Diagram".
            return base.GetMergeScriptForField(fieldPath, paletteIdentifier);
        }

        public string GetFieldHelpId(IEnumerable<string> fieldPath)
        {
            return DotNetHelpBroker.CreateFullFieldHelpId(_valriTor, fieldPath.Last(), _host);
        }

        public string GetPropertyFilterHelpId(string filterIdentifier) => string.Empty;

        public string GetPropertyFilterSubItemHelpId(string filterIdentifier, string subItem) => string.Empty;

        public string GetPropertyFilterSubItemKindHelpId(string filterIdentifier, string subItemKindIdentifier) => string.Empty;

        /// <summary>
        /// Example: the name "MyLib.Widget" with the persisted assembly name "MyLib,
        /// Culture=neutral" gives "MyLib.Widget, MyLib", since AssemblyName.Name keeps only the
        /// simple name.
        /// </summary>
        private string DescribeDotNetType(DataTypes.ValriTor type)
        {
            return string.Format(CultureInfo.InvariantCulture,
                _dotNetTypeDescribingFormat,
                type.GetUserDefinedName(),
                new AssemblyName(type.GetDotNetAssemblyPersistedName()).Name);
        }

        /// <summary>
        /// Relies on the ValriTor having already been converted to a System.Type.
        /// </summary>
        private PropertyInfo GetPropertyInfo(string identifier) => DataTypes.DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(_valriTor).GetProperty(identifier);

        private DataTypes.ValriTor GetPropertyTerminalType(string identifier) => _valriTor.GetProperty(identifier).GetDataType();

        /// <summary>
        /// A method whose name equals its declaring type's name is treated as a constructor.
        /// </summary>
        private bool IsConstructor() => MethodUserVisibleName.Equals(DeclaringTypeName);

    }
}
