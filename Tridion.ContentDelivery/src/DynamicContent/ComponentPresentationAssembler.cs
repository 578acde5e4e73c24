namespace Tridion.ContentDelivery.DynamicContent
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using Garletor.Web.Delivery.Dynamic;
    using Garletor.Web.Delivery.Model;

    /// <summary>
    /// ComponentPresentationAssembler is used to get the rendered output for a specific Component with a specific ComponentTemplate.
    /// </summary>
    public sealed class ComponentPresentationAssembler : IDisposable
    {
        private int _publicationId;
        private int _pageId;
        private string _itemUri;
        private readonly Page _contextPage;

        /// <summary>
        /// The default <see cref="ComponentPresentationAssembler"/> constructor.
        /// </summary>
        /// <remarks>Not supported</remarks>
        public ComponentPresentationAssembler()
        {
            // -1 marks an unset publication; GetContent then takes it from the component URI.
            _publicationId = -1;
        }

        /// <summary>
        /// The <see cref="ComponentPresentationAssembler"/> constructor which given a PublicationId. No PageId is being used.
        /// </summary>
        /// <param name="publicationId">The Id of the Publication the calling page is in</param>
        /// <remarks>Not supported</remarks>
        public ComponentPresentationAssembler(int publicationId)
        {
            _publicationId = publicationId;
        }


        /// <summary>
        /// The <see cref="ComponentPresentationAssembler"/> constructor; Both a PublicationId and PageId are being given.
        /// </summary>
        /// <param name="publicationId">The Id of the Publication the calling page is in</param>
        /// <param name="pageId">The Id of the calling page</param>
        /// <remarks>Not supported</remarks>
        public ComponentPresentationAssembler(int publicationId, int pageId)
        {
            _publicationId = publicationId;
            // The page id is stored but GetContent does not use it.
            _pageId = pageId;
        }

        /// <summary>
        /// The <see cref="ComponentPresentationAssembler"/> constructor; both a page URI and page object are being given.
        /// </summary>
        /// <param name="pageUri">The URI of the calling page</param>
        /// <param name="pageObject">The <see cref="Page"/> object of the calling page</param>
        public ComponentPresentationAssembler(string pageUri, Page pageObject)
            : this(pageUri)
        {
            // The page object is stored but GetContent does not use it.
            _contextPage = pageObject;
        }

        /// <summary>
        /// The <see cref="ComponentPresentationAssembler"/> constructor.
        /// </summary>
        /// <param name="itemURI">The URI of the calling page</param>
        public ComponentPresentationAssembler(string itemURI)
        {
            _publicationId = -1;
            // The item URI is stored but GetContent takes the publication from the component URI
            // instead.
            _itemUri = itemURI;
        }

        /// <summary>
        /// Get the output for the given combination of Component and ComponentTemplate taking additional variables into account.
        /// </summary>
        /// <param name="componentUri">The URI of a Component</param>
        /// <param name="templateUri">The URI of a ComponentTemplate</param>
        /// <param name="variables">The additional variables</param>
        /// <returns>The output. Empty string if an error occurred</returns>
        public string GetContent(string componentUri, string templateUri, IDictionary<string, string> variables)
        {
            // Parsed up front so the publication can be read when none was given; a malformed URI
            // fails here.
            TcmUri uri = new TcmUri(componentUri);
            int publicationId = _publicationId;
            // An explicit publication from the constructor wins over the one in the component URI.
            if (publicationId == -1)
            {
                publicationId = uri.PublicationId;
            }

            // An underlying assembler is created per call for the chosen publication.
            IComponentPresentationAssembler componentPresentationAssembler = DynamicContentFactory.ComponentPresentationAssembler(publicationId);
            return componentPresentationAssembler.GetContent(componentUri, templateUri, variables);
        }

        /// <summary>
        /// Get the output for the given combination of Component and ComponentTemplate.
        /// </summary>
        /// <param name="componentUri">The URI of a Component</param>
        /// <param name="templateUri">The URI of a ComponentTemplate</param>
        /// <returns>The output. Empty string if an error occurred</returns>
        public string GetContent(string componentUri, string templateUri)
        {
            // An empty dictionary is passed rather than null, so the underlying call always gets a
            // map.
            return GetContent(
                componentUri,
                templateUri,
                new Dictionary<string, string>());
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
