/*
 * Supplies the table content for I/O port items: the columns shown, the path that places each port
 * row, and the text of each cell. PortIoSctContentService.Create builds the service with four
 * default columns. GetPathData asks the port's ancestors for a path, first from a dedicated path
 * provider, then from an ancestor's own content service, and otherwise falls back to the base
 * class. CreateRowContents makes one PortIoSctRowContent per port. That row's GetValue builds the
 * synchronization-register cell from whichever register values the port's kind has, and pushes the
 * output values into their own cached columns.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    // Inside the namespace, so that it is found before the NationalInstruments.Resources namespace.
    using Resources = NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings;

    public class PortIoSctContentService : SystemDocumentSctContentService
    {
        /// <summary>
        /// Private, so instances come only through Create, which always supplies DefaultColumns.
        /// </summary>
        private PortIoSctContentService(KindInfo kind, IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> includedSymbols)
            : base(kind, includedSymbols)
        {
        }
 
        public static ISystemDocumentSctContentService Create(KindInfo kind)
        {
            return new PortIoSctContentService(kind, DefaultColumns);
        }

        /// <summary>
        /// An iterator, so each enumeration yields fresh KeyValuePair and column-property objects.
        /// The four columns come out in this order: alias name, show in palette, data type, read
        /// synchronization registers. Their weights rise from 0.35 to 0.7.
        /// </summary>
        private static IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> DefaultColumns
        {
            get
            {
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(
                    Symbols.DefaultAliasName,
                    new SystemDocumentSctColumnProperties
                    {
                        Weight = 0.35,
                        DisplayName = Resources.SymbolDisplayName_ResourceName
                    });

                // Show-in-palette is the only column here set explicitly to editable. Data type
                // and read synchronization registers are read-only, and the alias name column
                // keeps the default.
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(
                    SystemDocumentSymbols.ShowInPalette,
                    new SystemDocumentSctColumnProperties
                    {
                        Weight = 0.5,
                        IsReadOnly = false,
                        DisplayName = Resources.SymbolDisplayName_InPalette,
                        ToolTip = Resources.SctColumnToolTip_ShowInPalette,
                    });

                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(
                    Symbols.DataType,
                    new SystemDocumentSctColumnProperties
                    {
                        Weight = 0.6,
                        IsReadOnly = true,
                        DisplayName = Resources.SymbolDisplayName_DataType
                    });
                // The cell text for this column is not read straight from the symbol.
                // PortIoSctRowContent.GetValue builds it from several register values.
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(
                    ResourceSymbols.ReadSynchronizationRegisters,
                    new SystemDocumentSctColumnProperties
                    {
                        Weight = 0.7,
                        IsReadOnly = true,
                        DisplayName = Resources.SymbolDisplayName_ReadSynchronizationRegisters,
                    });
            }
        }

        /// <summary>
        /// The first ancestor, in AncestorContent order, that offers a path provider decides the
        /// path outright. The later passes run only when no ancestor offers one.
        /// </summary>
        public override PathData GetPathData(ISystemModelContent content)
        {
            PathData path = null;
            foreach (ISystemModelContent parent in content.AncestorContent)
            {
                ISystemDocumentSctPathProviderService sctPathService = parent.QueryService<ISystemDocumentSctPathProviderService>().FirstOrDefault();
                if (sctPathService != null)
                {
                    path = sctPathService.GetPathData(content);
                    break;
                }
            }

            if (path != null)
            {
                return path;
            }

            ISystemModelContent sctPathParent = null;
            ISystemDocumentSctContentService sctPathChildContentService = null;
            // Second pass: finds the first ancestor that has its own table content service, so the
            // port's path can be built under that ancestor's path.
            foreach (ISystemModelContent parent in content.AncestorContent)
            {
                sctPathChildContentService = parent.QueryService<ISystemDocumentSctContentService>().FirstOrDefault();
                if (sctPathChildContentService != null)
                {
                    sctPathParent = parent;
                    break;
                }
            }
            if (sctPathParent != null)
            {
                // Takes the ancestor's path, as computed by that ancestor's service, and appends
                // one element for this port's last name segment.
                path = sctPathChildContentService.GetPathData(sctPathParent);
                path.AddElement(SystemDocumentSctContentUtilities.GetLastNameForPath(content));
            }
            else
            {
                // No ancestor had either service, so the base class computes the path.
                path = base.GetPathData(content);
            }

            return path;

        }

        public override IList<IRowContent> CreateRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            // One port yields exactly one row. Its path comes from the data source's GetPathData.
            return new List<IRowContent> { new PortIoSctRowContent(content, dataSource, dataSource.GetPathData(content)) };
        }
    }

    public class PortIoSctRowContent : SystemDocumentSctRowContent
    {
        public PortIoSctRowContent(ISystemModelContent systemModelContent, SystemDocumentSctDataSource dataSource, PathData path)
            : base(systemModelContent, dataSource, path)
        {
        }
        public override object GetValue(IDataColumn column)
        {
            object result;
            // The composed text is built only while the definition's host exists and is not
            // disposed, and only for the read synchronization registers column. Every other
            // column, and a disposed or missing host, go to the base implementation.
            ICompositionHost host = ((Element)this.DataSource.SystemDiagramDefinition).Host;
            SystemDocumentSctDataColumn systemDocColumn = column as SystemDocumentSctDataColumn;
            if (host != null && !host.IsDisposed && systemDocColumn != null && systemDocColumn.DynamicPropertySymbol == ResourceSymbols.ReadSynchronizationRegisters)
            {
                // firstBind records whether any part has been appended yet, so that ", " goes only
                // between parts. If no register value is found, result stays empty.
                bool firstBind = false;
                result = string.Empty;

                //Output Register is avaialble for all these Kinds.
                if (new KindName[] { AnalogOutputPortKind.Name,
                    DigitalOutputPortKind.Name,
                    TriggerOutputKind.Name,
                    DigitalInputAndOutputIntTristatePortKind.Name,
                    DigitalOutputWithReadBackPortKind.Name}.Any(kind => this.SystemModelContent.IsKind(kind)))
                {
                    DynamicPropertySymbol<int> outputSymbol = ResourceSymbols.OutputDataSynchronizationRegisters;
                    int hardwareValue;
                    // A port with no stored output-data value adds no text and no separator. For
                    // example, a tristate port with output 2, enable 3 and read -1 gives the
                    // output text for 2, ", ", the enable text for 3, ", ", and then the input
                    // text carrying the auto string.
                    if (this.SystemModelContent.TryGetValue(outputSymbol, out hardwareValue))
                    {
                        result = result + string.Format(CultureInfo.InvariantCulture, Resources.SctPortIoSynchronizationRegisters_OutputData, hardwareValue);
                        firstBind = true;
                        // Copies the raw output-data value into the cached value of its own
                        // column, so that column matches the composed text.
                        UpdateCachedColumnValue(this.DataSource.ColumnManager.GetColumn(outputSymbol), hardwareValue);
                    }
                }

                //Output Enable available for DigitalInputAndOutputIntTristatePortKind
                if (this.SystemModelContent.IsKind<DigitalInputAndOutputIntTristatePortKind>())
                {
                    // Only the tristate kind has an output-enable register. IsKind is checked by
                    // type here, while the other checks use the KindName arrays.
                    DynamicPropertySymbol<int> outputEnableSymbol = ResourceSymbols.OutputEnableSynchronizationRegisters;
                    int hardwareValue;
                    if (this.SystemModelContent.TryGetValue(outputEnableSymbol, out hardwareValue))
                    {
                        if (firstBind)
                        {
                            result = result + ", ";
                        }
                        result = result + string.Format(CultureInfo.InvariantCulture, Resources.SctPortIoSynchronizationRegisters_OutputEnable, hardwareValue);
                        firstBind = true;
                        UpdateCachedColumnValue(this.DataSource.ColumnManager.GetColumn(outputEnableSymbol), hardwareValue);
                    }
                }

                //Input Register (Read-back) Available for these following Kinds
                if (new KindName[] { DigitalInputPortKind.Name,
                                     TriggerInputKind.Name,
                                     DigitalInputAndOutputIntTristatePortKind.Name,
                                     DigitalOutputWithReadBackPortKind.Name}.Any(kind => this.SystemModelContent.IsKind(kind)))
                {
                    int hardwareValue;
                    // The input part comes last, so it does not set firstBind. It also does not
                    // update a cached column, unlike the two output parts.
                    if (this.SystemModelContent.TryGetValue(ResourceSymbols.ReadSynchronizationRegisters, out hardwareValue))
                    {
                        if (firstBind)
                        {
                            result = result + ", ";
                        }

                        // The read value is shown through InputDataRegisterToString, so -1 appears
                        // as the auto text instead of a number.
                        string datatext = InputDataRegisterToString(hardwareValue);
                        result = result + string.Format(CultureInfo.InvariantCulture, Resources.SctPortIoSynchronizationRegisters_InputData, datatext);
                    }
                }
            }
            else
            {
                result = base.GetValue(column);
            }
            return result;
        }
        /// <summary>
        /// This method is used to convert an Input Register Value to a displayble String.
        /// </summary>
        /// <param name="x">The register value; -1 stands for automatic.</param>
        private string InputDataRegisterToString(int x)
        {
            // Only -1 maps to the auto text. Every other value, including other negatives, is
            // printed as an invariant-culture number, for example 5 becomes "5".
            if (x != -1)
            {
                return x.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                return Resources.SctPortIoSynchronizationRegisters_InputData_Auto;
            }
        }
    }
}
