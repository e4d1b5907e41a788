/*
 * Declares the subtarget process kind. It is a target kind exported with IsAbstract set, and its
 * name is qualified by the system model namespace.
 */
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    [ExportKind(typeof(SubtargetKind), IsAbstract = true)]
    public class SubtargetKind : TargetBaseKind
    {
        /// <summary>
        /// Name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Subtarget", "http://www.ni.com/SystemDesigner/SystemModel");
    }
}
