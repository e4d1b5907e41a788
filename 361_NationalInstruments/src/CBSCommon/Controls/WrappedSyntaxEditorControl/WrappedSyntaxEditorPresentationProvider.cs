/*
 * Marked with an export attribute tagged "StudioWindow" as a presentation resource provider. Its
 * constructor hands the base a fixed identifier and the relative path of the editor's resource
 * dictionary, with null as the first argument.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls.WrappedSyntaxEditorControl
{
    /// <summary>
    /// Provides presentation resources for the WrappedSyntaxEditor control.
    /// </summary>
    [ExportProvidePresentationResources("StudioWindow")]
    public sealed class WrappedSyntaxEditorPresentationProvider : PresentationResourceProvider
    {
        static readonly Guid _id = new Guid("{E74B386F-4ED0-4D87-BB1E-7C83871E2E17}");

        public WrappedSyntaxEditorPresentationProvider()
            : base(null, _id, "Controls/WrappedSyntaxEditorControl/WrappedSyntaxEditorResources.xaml")
        {
        }
    }
}
