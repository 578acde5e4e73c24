namespace Garletor.Web.Delivery.Linking
{
    /// <summary>
    /// Batch Link Retriever is designed to retrieve links in a batch rather than requesting an individual link
    /// </summary>
    public interface IBatchLinkRetriever
    {
        /// <summary>
        /// Creates a link request which is to be added to a batch to be requested and retrieved.
        /// </summary>
        /// <param name="linkRequest">IBatchLinkRequest Link Type</param>
        /// <returns>System.String Link Request Id</returns>
        string AddLinkRequest(IBatchLinkRequest linkRequest);

        /// <summary>
        /// Executes a Link request that was prepped in the
        /// <see cref="AddLinkRequest(IBatchLinkRequest)"/>
        /// method
        /// </summary>
        void ExecuteRequest();

        /// <summary>
        /// Get a link based on the provided link request id.
        /// </summary>
        /// <param name="linkRequestId">Link Request Id</param>
        /// <returns>ILink Link</returns>
        ILink GetLink(string linkRequestId);

        /// <summary>
        /// If Link data has been loaded, calling this method will wipe the slate clean
        /// </summary>
        void ClearRequestData();
    }
}
