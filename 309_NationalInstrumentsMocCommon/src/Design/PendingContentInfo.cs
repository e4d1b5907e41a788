using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// An object that gets queried for pending nodes 
    /// </summary>
    public class PendingContentInfo : IProvidePendingNodeId, IQueryService
    {
        /// <summary>
        /// The content that is pending to execute
        /// </summary>
        public Content Content { get; private set; }

        /// <summary>
        /// The event args that contain the pending node Id
        /// </summary>
        public CurrentStateChangedEventArgs<IDetailedExecutionState> EventArgs { get; private set; }

        /// <summary>
        /// The node id that is pending to execute
        /// </summary>
        public string PendingNode { get; private set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="content">Content that's pending to execute</param>
        /// <param name="contentId">Structure parent subcontent ID</param>
        /// <param name="eventArgs">Event args that contain info on pending node</param>
        public PendingContentInfo(Content content, string contentId, CurrentStateChangedEventArgs<IDetailedExecutionState> eventArgs)
        {
            Content = content;
            EventArgs = eventArgs;

            // Without a content id PendingNode stays null.
            if (!string.IsNullOrEmpty(contentId))
            {
                // For certain subcontent contents, we would have thrown out the ID if it resolved to the StructureParent.
                // On the execution engine side, these ids are referring to the ID of the parent's node.  So if we have only one ID then we should
                // send up that this content is pending.

                var splitContentId = contentId.Split('#');
                // Only the part after the first '#' is used as the sub content id; with no '#' the
                // sub content id is null and the name refers to the content itself.
                var subContentId = (splitContentId.Length > 1) ? splitContentId[1] : null;
                var subContentName = content.ElementServices.ReferencingEnvoy.CreateExtendedQualifiedName().CreateContentName(content.Identifier).CreateSubContentName(subContentId ?? string.Empty);

                PendingNode = new SourceModelIdCollection(subContentName).ConvertToFlattenedString();
            }
        }

        /// <summary>
        /// Query service for a specific target, because the pending node object is transient and temporary
        /// </summary>
        /// <typeparam name="T">The type of the service we want</typeparam>
        /// <returns>The query result</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // Returns this object when it is a T, together with whatever the event args provide
            // for T.
            return new QueryResult<T>(this as T, EventArgs.QueryService<T>());
        }
    }
}
