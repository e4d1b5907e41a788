using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Shell
{
    /// <summary>Exports an <see cref="IProjectCreationParticipant"/>.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProjectCreationParticipantAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportProjectCreationParticipantAttribute"/> class.</summary>
        public ExportProjectCreationParticipantAttribute()
            : base(typeof(IProjectCreationParticipant))
        {
        }
    }
}
