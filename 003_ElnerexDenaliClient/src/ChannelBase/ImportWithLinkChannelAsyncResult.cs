using System;

namespace Elnerex.Denali.Client.ChannelBase
{
   /// <summary>
   /// Class ImportWithLinkChannelAsyncResult.
   /// </summary>
   internal sealed class ImportWithLinkChannelAsyncResult : ChannelAsyncResult
   {
      /// <summary>
      /// The is import found
      /// </summary>
      private bool _isImportFound;

      /// <summary>
      /// Initializes a new instance of the <see cref="ImportWithLinkChannelAsyncResult"/> class.
      /// </summary>
      /// <param name="asyncCallback">The async callback.</param>
      /// <param name="asyncState">State of the async.</param>
      /// <param name="importChannel">The import channel.</param>
      /// <param name="importId">The import id.</param>
      /// <param name="linkId">The link id.</param>
      /// <param name="parentId">The parent id.</param>
      /// <param name="parentSpaceId">The parent space id.</param>
      /// <param name="importWriter">The import writer.</param>
      public ImportWithLinkChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, Channel importChannel, Guid importId, Guid linkId, Guid parentId, int parentSpaceId, System.Xml.XmlWriter importWriter)
         : base(ChannelMode.Import, asyncCallback, asyncState, importChannel, importId, linkId, parentId, parentSpaceId, importWriter)
      {
      }

      /// <summary>
      /// Gets or sets a value indicating whether [is import found].
      /// </summary>
      /// <value><c>true</c> if [is import found]; otherwise, <c>false</c>.</value>
      public bool IsImportFound
      {
         // Starts false and is set by whoever completes the import, so a read before completion
         // reports false.
         get
         {
            return _isImportFound;
         }
         // Only this flag is added on top of the base result, which already carries the import
         // mode, ids, space id and writer.
         set
         {
            _isImportFound = value;
         }
      }
   }
}
