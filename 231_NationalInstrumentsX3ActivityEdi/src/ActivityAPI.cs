/*
 * Receives commands from the guided help page's javascript as one colon-separated string, splits
 * it with a backslash escape, and switches on the first token. Program and experiment commands
 * copy the current mode and size into a GuidedHelpStateChangedEventArgs, set the section and
 * target, and pass it to ChangeGuidedHelpState. Slide commands raise OnNavigateGuidedHelp, and
 * project templates and web pages go to the imported MultiProjectSupport and OpenUrlHelper.
 * Commands that change editor state are refused with an error dialog while the main window shows
 * its glass sheet, and any unrecognized command is forwarded through OnGuidedHelpJavascript.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Composition;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Exported under both contracts, so code importing either IGuidedHelpAPI or
    /// InternalGuidedHelpAPI receives this part.
    /// </summary>
    [Export(typeof(IGuidedHelpAPI))]
    [Export(typeof(InternalGuidedHelpAPI))]
    public class ActivityAPI : InternalGuidedHelpAPI
    {
        /// <summary>
        /// The imported properties are set by MEF composition and are null before it.
        /// MediaDictionary, the project-template command and the web command all dereference them.
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        [Import]
        public IClient Client { get; set; }

        [Import]
        public IMultiProjectSupport MultiProjectSupport { get; set; }

        [Import]
        public IOpenUrlHelper OpenUrlHelper { get; set; }

        [Import]
        public IX3Editor X3Editor { get; set; }

        /// <summary>
        /// Passed to MultiProjectSupport so that a project template opens in the project instance
        /// that belongs to this composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        public override IMediaDictionary MediaDictionary
        {
            get
            {
                // Resolved on every read rather than cached, so the value follows whichever guided
                // help view model the document manager currently yields.
                GuidedHelpViewModel viewModel = GuidedHelpHelper.GetGuidedHelpViewModel(DocumentManager);
                if (viewModel != null)
                {
                    return viewModel.MediaDictionary;
                }
                // Null when no guided help view model is found, so callers must check before using
                // the dictionary.
                return null;
            }
        }

        /// <summary>
        /// Handles javascript calls.
        /// </summary>
        /// <param name="p">The string.</param>
        public override void JavascriptFunction(string p)
        {
            // Splits on ':' with '\\' as the escape character; for example "GoToProgram:Drive"
            // yields ["GoToProgram", "Drive"], and the first element selects the branch below.
            string[] paramters = StringHelpers.SplitWithEscape(p, ':', '\\');
            string function = paramters[0];

            switch (function)
            {
                case "GoToProgram":
                    // The main window must implement IHaveGlassSheet or this cast throws. While
                    // the glass sheet is shown, the command only shows an error and does nothing
                    // else.
                    if (((IHaveGlassSheet)Application.Current.MainWindow).IsGlassShown)
                    {
                        MessageDialog.ShowError(MessagesWarningsErrors.ActivityActionPopupOpenError);
                    }
                    else
                    {
                        // Exactly one argument is required. "GoToProgram" alone gives length 1 and
                        // "GoToProgram:a:b" gives length 3, and in both cases the command is only
                        // logged to standard error.
                        if (paramters.Length != 2)
                        { Console.Error.WriteLine(GetType() + ".JavascriptFunction(): Incorrect Parameter Count:" + paramters[0]); }
                        else
                        {
                            // Mode and size are carried over from the current state, so only the
                            // section and its target change.
                            GuidedHelpStateChangedEventArgs invocation = new GuidedHelpStateChangedEventArgs();
                            invocation.Mode = CurrentMode;
                            invocation.Size = CurrentGuidedHelpSize;
                            invocation.Section = GuidedHelpSlideSection.Programming;
                            invocation.Data = paramters[1];
                            ChangeGuidedHelpState(invocation);
                        }
                    }
                    break;
                case "OpenPrograms":
                    if (((IHaveGlassSheet)Application.Current.MainWindow).IsGlassShown)
                    {
                        MessageDialog.ShowError(MessagesWarningsErrors.ActivityActionPopupOpenError); 
                    }
                    else
                    {
                        if (paramters.Length != 2)
                        {
                            Console.Error.WriteLine(GetType() + ".JavascriptFunction(): Incorrect Parameter Count:" + paramters[0]);
                            // Returning here ends the method just as break would, since nothing
                            // follows the switch.
                            return;
                        }

                        // Example: "Intro;Drive.ev3p;" gives "Intro", "Drive.ev3p" and an empty
                        // entry, which is skipped; "Intro" becomes "Intro.ev3p".
                        string[] programs = StringHelpers.SplitWithEscape(paramters[1], ';', '\\');
                        GuidedHelpStateChangedEventArgs firstInvocation = null;
                        for (int i = 0; i < programs.Length; ++i )
                        {
                            if (!string.IsNullOrEmpty(programs[i]))
                            {
                                // The suffix test is case-sensitive, so "Drive.EV3P" becomes
                                // "Drive.EV3P.ev3p".
                                string program = programs[i].EndsWith(".ev3p") ? programs[i] : programs[i] + ".ev3p";
                                GuidedHelpStateChangedEventArgs invocation = new GuidedHelpStateChangedEventArgs();
                                invocation.Mode = CurrentMode;
                                invocation.Size = CurrentGuidedHelpSize;
                                invocation.Section = GuidedHelpSlideSection.Programming;
                                invocation.Data = program;
                                // Only index 0 is remembered, so if the list begins with an empty
                                // entry, no program is requested a second time.
                                if (i == 0)
                                {
                                    firstInvocation = invocation;
                                }
                                ChangeGuidedHelpState(invocation);
                            }
                        }
                        if (firstInvocation != null)
                        {
                            // Requesting the first program again after all are opened makes it the
                            // target of the last state change, rather than the last program in the
                            // list.
                            ChangeGuidedHelpState(firstInvocation);
                        }
                    }
                    break;
                case "GoToExperiment":
                    if (((IHaveGlassSheet)Application.Current.MainWindow).IsGlassShown)
                    {
                        MessageDialog.ShowError(MessagesWarningsErrors.ActivityActionPopupOpenError);
                    }
                    else
                    {
                        if (paramters.Length != 2)
                        {
                            Console.Error.WriteLine(GetType() + ".JavascriptFunction(string): Incorrect Parameter Count -- Function: " + paramters[0] + ":" +
                            (paramters.Length > 1 ? paramters[1] : " NO PARAMATERS"));
                        }
                        else
                        {
                            GuidedHelpStateChangedEventArgs invocation = new GuidedHelpStateChangedEventArgs();
                            invocation.Mode = CurrentMode;
                            invocation.Size = CurrentGuidedHelpSize;
                            // Follows the same flow as GoToProgram, but the target is placed in
                            // the Datalogger section.
                            invocation.Section = GuidedHelpSlideSection.Datalogger;
                            invocation.Data = paramters[1];
                            ChangeGuidedHelpState(invocation);
                        }
                    }
                    break;
                case "NavigateActivity-GoToNextSlide":
                    NavigateGuidedHelpEventArgs eventArgsNext = new NavigateGuidedHelpEventArgs();
                    // Next and previous need no argument, and any text after a colon is ignored.
                    eventArgsNext.Action = NavigateGuidedHelpActions.GoToNextSlide;
                    OnNavigateGuidedHelp(eventArgsNext);
                    break;
                case "NavigateActivity-GoToPreviousSlide":
                    NavigateGuidedHelpEventArgs eventArgsPrevious = new NavigateGuidedHelpEventArgs();
                    eventArgsPrevious.Action = NavigateGuidedHelpActions.GoToPreviousSlide;
                    OnNavigateGuidedHelp(eventArgsPrevious);
                    break;
                case "NavigateActivity-GoToNamedSlide":
                    NavigateGuidedHelpEventArgs eventArgsNamed = new NavigateGuidedHelpEventArgs();
                    if (paramters.Length != 2)
                    { Console.Error.WriteLine(GetType() + ".JavascriptFunction(string): Incorrect Parameter Count -- Function: " + paramters[0] + ":" +
                            (paramters.Length > 1 ? paramters[1] : " NO PARAMATERS")); }
                    else
                    {
                        eventArgsNamed.Action = NavigateGuidedHelpActions.GoToNamedSlide;
                        // The slide name travels as the single element of Args.
                        List<String> args = new List<string>();
                        args.Add(paramters[1]);
                        eventArgsNamed.Args = args;
                        OnNavigateGuidedHelp(eventArgsNamed);
                    }
                    break;
                case "OpenProjectTemplate":
                    if (((IHaveGlassSheet)Application.Current.MainWindow).IsGlassShown)
                    {
                        // Uses a different error message from the program commands, but the same
                        // glass sheet rule applies.
                        MessageDialog.ShowError(MessagesWarningsErrors.OpenProjectWithDialogOpenError);
                    }
                    else
                    {
                        if (paramters.Length != 2)
                        {
                            Console.Error.WriteLine(GetType() + ".JavascriptFunction(string): Incorrect Parameter Count -- Function: " + paramters[0] + ":" +
                            (paramters.Length > 1 ? paramters[1] : " NO PARAMATERS"));
                        }
                        else
                        {
                            // Any extension is kept as given: "Robot" becomes "Robot.ev3", while
                            // "Robot.zip" is passed on unchanged.
                            string fileName = Path.HasExtension(paramters[1]) ? paramters[1] : paramters[1] + ".ev3";
                            MultiProjectSupport.OpenProjectTemplateLink(fileName, MultiProjectSupport.GetX3ProjectInstanceForHost(Host));
                        }
                    }
                    break;
                case "OpenWebsite":
                    // Unlike the commands that change editor state, opening a web page is not
                    // blocked by the glass sheet.
                    if (paramters.Length != 2)
                    {
                        Console.Error.WriteLine(GetType() + ".JavascriptFunction(): Incorrect Parameter Count:" + paramters[0]);
                    }
                    else
                    {
                        try
                        {
                            string url = paramters[1];
                            OpenUrlHelper.OpenUrl(url);
                        }
                        catch
                        {
                            // ignored. Opening the web browser may throw even though the page opens.
                        }
                        
                    }
                    break;
                default:
                    // The whole split array is forwarded, including the function name at index 0,
                    // so handlers see ["Custom", "x"] for "Custom:x".
                    OnGuidedHelpJavascript(new GuidedHelpJavascriptEventArgs(paramters));
                    break;
            }

        }
    }
}
