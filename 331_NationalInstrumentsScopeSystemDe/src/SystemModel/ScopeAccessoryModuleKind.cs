/*
 * Defines the kind name that identifies the Scope accessory module, an AccessoryKind exported to
 * the platform.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    [ExportKind(typeof(ScopeAccessoryModuleKind))]
    public class ScopeAccessoryModuleKind : AccessoryKind
    {
        /// <summary>
        /// Other code refers to this kind through this name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Scope.ScopeAccessoryModule", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
    }

}
