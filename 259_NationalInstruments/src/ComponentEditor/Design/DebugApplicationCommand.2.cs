/*
 * Builds, deploys and starts an application under the debugger from a shell command, then opens
 * each top-level VI's diagram and resumes the VIs once they can be debugged. StartDebug passes the
 * view model's referencing envoy to StartDebugAsync. StartDebugAsync runs these steps in order:
 * build, deploy, BeginRunWithDebuggingAsync, top-level VI lookup, opening editors, waiting,
 * resuming. It stops quietly if the build or the deploy returns false. The wait must come before
 * the resume, because Resume is called on MasterDebuggableFunction, and the wait is what observes
 * that property being set.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Debugging;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
  public class DebugApplicationCommand : ShellRelayCommand
  {
    /// <summary>
    /// Shared instances for the toolbar drop-down and the right-rail placement; the private
    /// constructor keeps callers on these, and they differ only in the usage name folded into
    /// UniqueId.
    /// </summary>
    public static readonly DebugApplicationCommand ForToolBarDropDownChoice = new DebugApplicationCommand(DebugApplicationCommand.DebugApplicationCommandUsage.ToolBarDropDownChoice);
    public static readonly DebugApplicationCommand ForRightRailDefaultGroup = new DebugApplicationCommand(DebugApplicationCommand.DebugApplicationCommandUsage.RightRailDefaultGroup);

    private DebugApplicationCommand(
      DebugApplicationCommand.DebugApplicationCommandUsage usage)
      : base(new ShellRelayCommand.ExecuteHandler(DebugApplicationCommand.StartDebug), new ShellRelayCommand.CanExecuteHandler(DebugApplicationCommand.CanDebug))
    {
      // For example, the toolbar usage yields "NI.AppBuilder:ToolBarDropDownChoiceDebugCommand".
      this.UniqueId = string.Format("NI.AppBuilder:{0}DebugCommand", (object) usage.ToString());
      this.LabelTitle = Resources.LocalizedStrings.Commands_Debug;
      // The weight is 0.01 above the Run command's toolbar weight, so Debug is ordered right
      // beside Run.
      this.Weight = RunApplicationCommand.ForToolBarDropDownChoice.Weight + 0.01;
    }

    /// <summary>
    /// Debugging is allowed exactly when running is.
    /// </summary>
    public static bool CanDebug(Envoy componentEnvoy) => RunApplicationCommand.CanRun(componentEnvoy);

    public static async Task StartDebugAsync(
      Envoy componentEnvoy,
      ICompositionHost host,
      DocumentEditSite site)
    {
      if (await BuildComponentCommand.BuildComponentAsync(componentEnvoy, host, site))
      {
        // One token is shared by the deploy step and BeginRunWithDebuggingAsync.
        CompileCancellationToken compileCancellationToken = new CompileCancellationToken();
        if (await ComponentExtensions.GetAssociatedComponentDefinition(componentEnvoy).DeployComponentAsync(compileCancellationToken))
        {
          QueryResult<IApplicationDebugService> source = componentEnvoy.QueryService<IApplicationDebugService>();
          // First() runs outside the try, so a missing debug service throws out of the task
          // instead of being logged.
          IApplicationDebugService debugService = source.First();
          try
          {
            await debugService.BeginRunWithDebuggingAsync(compileCancellationToken);
            // The top-level VIs come from the envoy linked in the debugging group, not from
            // componentEnvoy itself.
            IEnumerable<Envoy> topLevelVIEnvoys = await DebugApplicationCommand.GetTopLevelVIsAsync(componentEnvoy.GetLinkedEnvoyInDebuggingGroup());
            await DebugApplicationCommand.EditTopLevelFunctionsOnDebugTargetAsync(topLevelVIEnvoys);
            await DebugApplicationCommand.WaitForDebuggablesAvailableAsync(topLevelVIEnvoys);
            DebugApplicationCommand.ResumeVIExecution(topLevelVIEnvoys);
          }
          catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
          {
            Log.ReportErrorInternal(2252081819u, ex, string.Format("Failed to debug the application {0} : {1}", (object) componentEnvoy.Name.Last, (object) ex.Message));
          }
        }
      }
    }

    /// <summary>
    /// Returns a task that completes once every given VI's execution service reports
    /// MasterDebuggableFunction; each VI gets its own TaskCompletionSource, which a self-removing
    /// PropertyChanged handler completes.
    /// </summary>
    private static Task WaitForDebuggablesAvailableAsync(
      IEnumerable<Envoy> topLevelVIEnvoys)
    {
      IList<Task> source = (IList<Task>) new List<Task>();
      foreach (Envoy topLevelVIEnvoy in topLevelVIEnvoys)
      {
        IFunctionExecutionService executionService = topLevelVIEnvoy.QueryService<IFunctionExecutionService>().First();
        TaskCompletionSource<bool> debuggableAvailable = new TaskCompletionSource<bool>();
        PropertyChangedEventHandler propertyChanged = (PropertyChangedEventHandler) null;
        propertyChanged = (sender, args) =>
        {
          if (args.PropertyName == nameof(IFunctionExecutionService.MasterDebuggableFunction))
          {
            executionService.PropertyChanged -= propertyChanged;
            debuggableAvailable.TrySetResult(true);
          }
        };
        executionService.PropertyChanged += propertyChanged;
        // The check runs after subscribing, so a value set in between is not missed; TrySetResult
        // lets both the handler and this check complete the source without throwing.
        if (executionService.MasterDebuggableFunction != null)
        {
          executionService.PropertyChanged -= propertyChanged;
          debuggableAvailable.TrySetResult(true);
        }
        source.Add((Task) debuggableAvailable.Task);
      }
      // With no VIs, WhenAll over the empty list completes at once.
      return Task.WhenAll((IEnumerable<Task>) source);
    }

    private static async Task<IEnumerable<Envoy>> GetTopLevelVIsAsync(
      Envoy applicationEnvoy)
    {
      // The file stays loaded only while the active configuration's top-level envoys are copied
      // into a list, so the returned list does not depend on the lock.
      using (ILockedSourceFile _ = await applicationEnvoy.LoadAsync())
        return (IEnumerable<Envoy>) ComponentExtensions.GetActiveComponentConfiguration(applicationEnvoy).TopLevelEnvoys.ToList<Envoy>();
    }

    /// <summary>
    /// Relies on MasterDebuggableFunction being set, which WaitForDebuggablesAvailableAsync has
    /// waited for.
    /// </summary>
    private static void ResumeVIExecution(IEnumerable<Envoy> topLevelVIEnvoys)
    {
      foreach (Envoy topLevelVIEnvoy in topLevelVIEnvoys)
        topLevelVIEnvoy.QueryService<IFunctionExecutionService>().First().MasterDebuggableFunction.Resume();
    }

    private static async Task EditTopLevelFunctionsOnDebugTargetAsync(
      IEnumerable<Envoy> topLevelVIEnvoys)
    {
      // First() requires at least one top-level VI; the first VI's host supplies the document
      // manager for all of them.
      ICompositionHost host = topLevelVIEnvoys.First<Envoy>().Host;
      IDocumentManager documentManager = host.GetSharedExportedValue<IDocumentManager>();
      foreach (Envoy viEnvoy in topLevelVIEnvoys)
      {
        using (ILockedSourceFile _ = await viEnvoy.LoadAsync())
        {
          Document document = documentManager.BindDocument(viEnvoy);
          // Only an editor whose type derives from DiagramDocumentEditControl is opened; VIs with
          // no such editor are skipped.
          IDocumentEditControlInfo documentEditControlInfo = document.EditorInfos.FirstOrDefault<IDocumentEditControlInfo>((Func<IDocumentEditControlInfo, bool>) (x => typeof (DiagramDocumentEditControl).IsAssignableFrom(x.EditorType)));
          if (documentEditControlInfo != null)
          {
            EditDocumentInfo editInfo = new EditDocumentInfo()
            {
              ActivateExistingMode = ActivateExistingMode.ReadOnlyAppend | ActivateExistingMode.ActiveNoAppend,
              EditorInfo = documentEditControlInfo
            };
            documentManager.EditDocument(document, editInfo);
          }
        }
      }
    }

    /// <summary>
    /// Requires an edit site and a non-null parameter value, then defers to the envoy-based
    /// CanDebug on the view model's referencing envoy.
    /// </summary>
    private static bool CanDebug(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      return site != null && parameter != null && parameter.Parameter != null && DebugApplicationCommand.CanDebug((parameter.Parameter as ComponentEditorViewModel).ComponentDefinition?.ReferencingEnvoy);
    }

    private static void StartDebug(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      Verifier.VerifyArgumentIsNotNull<ICommandParameter>(parameter, nameof (parameter));
      Verifier.VerifyArgumentIsNotNull<ICompositionHost>(host, nameof (host));
      Verifier.VerifyArgumentIsNotNull<DocumentEditSite>(site, nameof (site));
      Verifier.VerifyValueIsOfType<ComponentEditorViewModel>(parameter.Parameter, "Parameter");
      // The debug run is started and not awaited, so the command returns before the build and
      // deploy finish; a null ComponentDefinition passes a null envoy along.
      AsyncHelpers.IgnoreAwait((Task) DebugApplicationCommand.StartDebugAsync((parameter.Parameter as ComponentEditorViewModel).ComponentDefinition?.ReferencingEnvoy, host, site));
    }

    /// <summary>
    /// Used only to build the UniqueId text.
    /// </summary>
    private enum DebugApplicationCommandUsage
    {
      ToolBarDropDownChoice,
      RightRailDefaultGroup,
    }
  }
}
