using System;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using TypeCode = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.TypeCode;
using Foundation;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// Used to export a parser for a particular 'flat' type code. This class should also be attached to 
    /// IParseType so that a factory can discover the types/parsers available.
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false), Foundation.PreserveAttribute(AllMembers=true)]
    public sealed class ExportParseTypeAttribute : ExportAttribute
    {
        public ExportParseTypeAttribute(TypeCode typeCode)
            : base(typeof(IParseType))
        {
            TypeCode = typeCode.ToString();
        }

        public string TypeCode { get; private set; }
    }
}
