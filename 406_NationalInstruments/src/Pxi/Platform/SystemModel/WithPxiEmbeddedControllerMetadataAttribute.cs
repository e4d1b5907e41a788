/*
 * A repeatable class attribute whose constructor hands its operating system string to
 * AddPxiEmbeddedControllerMetadata, which is called on this attribute instance.
 */
using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class WithPxiEmbeddedControllerMetadataAttribute : BaseExportMetadataAttribute
    {
        public WithPxiEmbeddedControllerMetadataAttribute(string operatingSystem)
        {
            this.AddPxiEmbeddedControllerMetadata(operatingSystem);
        }
    }
}
