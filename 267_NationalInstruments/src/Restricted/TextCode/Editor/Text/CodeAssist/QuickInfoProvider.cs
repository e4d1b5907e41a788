/*
 * Supplies quick-info popups for DebugInfoContext objects in the text editor. GetContext asks the
 * context factory for a context at the hovered offset. When that context matches the one behind an
 * already open quick-info session, it returns the existing object instead. RequestSession then
 * opens a QuickInfoSession that shows the context's content over the context's range.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Text.Utility;
using NationalInstruments.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist
{
    internal class QuickInfoProvider : QuickInfoProviderBase
    {
        internal const string QuickInfoKey = "TCF.QuickInfo";

        public QuickInfoProvider()
            : base(QuickInfoKey,
            s_orderings)
        {
        }

       protected override IEnumerable<Type> ContextTypes => new[] { typeof(DebugInfoContext) };   

       /// <summary>
       /// Returns null when the factory finds nothing at the offset. An equivalent new context is
       /// discarded in favour of the open session's context, so repeated hovers over the same
       /// target yield the same object.
       /// </summary>
       public override Object GetContext(IEditorView view, int offset)
       {
           IQuickInfoContext existing = GetExistingContext(view);
           IQuickInfoContext newContext = ContextFactory.GetContext(view, offset);
           if (newContext == null)
               return null;
           return newContext.IsEquivalentTo(existing) ? existing : newContext;
       }

       /// <summary>
       /// Returns false when the context is not an IQuickInfoContext or has no content to show. The
       /// range is converted to the editor control's range type before the session opens.
       /// </summary>
       protected override bool RequestSession(IEditorView view, Object context)
       {
           var infoContext = context as IQuickInfoContext;
           if (infoContext == null || infoContext.Content == null)
               return false;
           var session = new QuickInfoSession() { Context = context, Content = infoContext.Content };
           session.Open(view, infoContext.ContentRange.ToQuaneniaRange());
           return true;
       }

       private IQuickInfoContext GetExistingContext(IEditorView view)
       {
           var existingSession = view.SyntaxEditor?.IntelliPrompt?.Sessions[QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IntelliPromptSessionTypes.QuickInfo]
               as QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IQuickInfoSession;
           // A closed session's context is ignored, so only a visible popup's context can be
           // reused.
           return existingSession?.IsOpen == true ? existingSession.Context as IQuickInfoContext : null;
       }

       /// <summary>
       /// Places this provider after the collapsed-region and squiggle providers.
       /// </summary>
       private static readonly Ordering[] s_orderings = new[]
       {
           new Ordering("CollapsedRegion", OrderPlacement.After),
           new Ordering("SquiggleTag", OrderPlacement.After)
       };
    }
}
