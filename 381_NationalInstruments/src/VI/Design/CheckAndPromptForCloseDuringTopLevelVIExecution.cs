/*
 * Handles the check made before a document closes: for a dataflow document whose execution service
 * has any function running as top level, it reports one prompt, and that prompt's only resolution
 * aborts those runs. CheckForClosePromptsAsync builds the prompts synchronously and hands them
 * back in an already completed task. The prompt holds the document's envoy. Its abort option looks
 * the document up again through the document manager and calls Abort on each function running as
 * top level. It then polls the execution service, yielding to the dispatcher at input priority,
 * until no function is both non-idle and running top level.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// IPromptForDocumentClose for checking a document for running top level VIs.
   /// </summary>
   [Export(typeof(IPromptForDocumentClose))]
   public class CheckAndPromptForCloseDuringTopLevelVIExecution : IPromptForDocumentClose
   {
      #region IPromptForDocumentClose Members

      /// <summary>
      /// Check if the document has any running VIs which will be affected by closing the document.
      /// </summary>
      /// <param name="document">Document to check.</param>
      /// <returns>An IEnumerable of IPromptRequests to resolve.</returns>
      public Task<IEnumerable<IPromptRequest>> CheckForClosePromptsAsync(Document document)
      {
         var promptResponsesTask = new TaskCompletionSource<IEnumerable<IPromptRequest>>();
          
         // CheckCanClose is an iterator, so the task's result is the unevaluated sequence; the
         // execution-state check runs when the caller enumerates it, not here.
         promptResponsesTask.SetResult(CheckCanClose(document as DataflowDocument));

         return promptResponsesTask.Task;
      }

      private IEnumerable<IPromptRequest> CheckCanClose(DataflowDocument document)
      {
         // A document that is not a DataflowDocument reaches here as null from the cast and yields
         // an empty sequence, so no prompt is raised.
         if (document != null)
         {
            var checkProtection = false;

            var executionService = document.QueryExecutionService();
            if (executionService != null)
            {
               // The callback sets the flag when any function is running as top level; the loop
               // keeps going after a match, so one or many such functions give the same single
               // prompt.
               executionService.ExecutableFunctionsLockedAccessor(executableFunctions =>
               {
                  foreach (var executableFunction in executableFunctions)
                  {
                     if (executableFunction.IsRunInProgressAsTopLevel)
                     {
                        checkProtection = true;
                     }
                  }
               });
            }
            if (checkProtection)
            {
               // Only the document's own envoy is listed, so the abort option later receives
               // exactly this envoy to resolve back to a document.
               var targets = new List<Envoy>() { document.Envoy };
               yield return new TopLevelVIsAreExecutingPrompt(LocalizedStrings.CloseDuringExecutionPromptMessage,
                  targets);

            }
         }
      }

      /// <summary>
      /// Check if the given element has a top level function in execution
      /// </summary>
      /// <param name="element">Element to examine</param>
      /// <returns>True if top level function found</returns>
      static bool IsExecutingTopLevel(Element element)
      {
         // Any stops at the first execution service that reports a function running as top level;
         // within each service the inner Any does the same over its functions.
         return element.QueryService<IExecutionService>().Any(executionService =>
         {
            var anythingIsRunningForExecService = false;
            executionService.ExecutableFunctionsLockedAccessor(executableFunctions =>
            {
               anythingIsRunningForExecService = executableFunctions.Any(function => function.IsRunInProgressAsTopLevel);
            });
            return anythingIsRunningForExecService;
         });
      }
      #endregion

      class TopLevelVIsAreExecutingPrompt : IPromptRequest
      {
         private readonly IList<Envoy> _documentEnvoys;

         public TopLevelVIsAreExecutingPrompt(string promptMessage, IEnumerable<Envoy> targets)
         {
            PromptMessage = promptMessage;
            // ToList copies the targets, so PromptRequiredItems returns a fixed set even if the
            // caller passed a lazy sequence.
            _documentEnvoys = targets.ToList();
         }

         public string PromptTitle
         {
            get { return LocalizedStrings.CloseDuringExecutionPromptTitle; }
         }

         public string PromptMessage { get; private set; }

         public IEnumerable<Envoy> PromptRequiredItems
         {
            get { return _documentEnvoys; }
         }

         /// <summary>
         /// One shared AbortOption instance serves every prompt; it keeps no per-prompt state and
         /// works only from the envoy it is given.
         /// </summary>
         private static readonly IPromptResolutionOption Abort = new AbortOption();

         public IEnumerable<IPromptResolutionOption> ResolutionOptions
         {
            get
            {
               // Abort is the only option offered, so resolving this prompt always means stopping
               // the running functions.
               yield return Abort;
            }
         }

         class AbortOption : IPromptResolutionOption
         {
            public async Task<bool> HandleSelectionAsync(Envoy itemToProcess)
            {
               // The document is looked up from the envoy, and only an already bound document is
               // used; if none is found, nothing is aborted and the method returns false.
               var doc = itemToProcess.File.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(itemToProcess) as DataflowDocument;
               if (doc != null)
               {
                  var executionService = doc.QueryExecutionService();
                  // This step only requests the aborts. The wait that follows returns once no
                  // function is left in a non-idle, top-level state.
                  BeginAbort(executionService);
                  await WaitForExecutionIdleAsync(executionService, doc);
               }
               return false;
            }

            private void BeginAbort(IExecutionService executionService)
            {
               if (executionService != null)
               {
                  executionService.ExecutableFunctionsLockedAccessor(executableFunctions =>
                  {
                     foreach (var executableFunction in executableFunctions)
                     {
                        if (executableFunction.IsRunInProgressAsTopLevel)
                        {
                           executableFunction.Abort();
                        }
                     }
                  });
               }

            }

            public string Name
            {
               get { return LocalizedStrings.CloseDuringExecutionAbortButtonText; }
            }


            private async Task WaitForExecutionIdleAsync(IExecutionService executionService, DataflowDocument dataflowDocument)
            {
               bool isIdle;
               do
               {
                  // A null execution service ends the loop at once: continue jumps to the while
                  // condition with isIdle already true.
                  if (executionService == null)
                  {
                     isIdle = true;
                     continue;
                  }
                  ITopLevelExecutable runningTopLevelFunction = null;
                  executionService.ExecutableFunctionsLockedAccessor(executableFunctions =>
                  {
                     foreach (var executableFunction in executableFunctions)
                     {
                        if (executableFunction != null)
                        {
                           if (executableFunction.Host.IsDisposed)
                           {
                              // A disposed host makes the wait throw OperationCanceledException
                              // from inside the callback instead of polling that function again.
                              throw new System.OperationCanceledException();
                           }
                           // The first function that is both non-idle and running top level is
                           // kept; break ends this foreach early, and isIdle is then computed from
                           // whether one was found.
                           if (!executableFunction.CurrentSimpleExecutionState.IsIdle() && executableFunction.CurrentSimpleExecutionState.IsRunningTopLevel())
                           {
                              runningTopLevelFunction = executableFunction;
                              break;
                           }
                        }
                     }
                  });
                  isIdle = runningTopLevelFunction == null;


                  if (!isIdle)
                  {
                     // Yielding on that function's dispatcher at input priority lets queued work
                     // run before the next poll, rather than looping without a pause.
                     await AsyncHelpers.YieldWithPriority(runningTopLevelFunction.Host.Dispatcher, PlatformDispatcherPriority.Input);

                  }
               } while (!isIdle);
            }
         }
      }
   }
}
