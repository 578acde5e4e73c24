using Garletor.Web.Delivery.Core;
using System;

namespace Garletor.Web.Delivery.Dynamic
{
	/// <summary>
	/// Holds one lazily created instance of each retriever, shared by every caller, and creates a new assembler per call.
	/// </summary>
	public static class DynamicContentFactory
	{
		static readonly Lazy<IPageContentAssembler> _pageContentAssembler = new Lazy<IPageContentAssembler>(() => new PageContentAssemblerImpl());
		public static IPageContentAssembler PageContentAssembler { get { return _pageContentAssembler.Value; } }

		static readonly Lazy<IDynamicMetaRetriever> _dynamicMetaRetriever = new Lazy<IDynamicMetaRetriever>(() => new DynamicMetaRetrieverImpl());
		public static IDynamicMetaRetriever DynamicMetaRetriever { get { return _dynamicMetaRetriever.Value; } }

		static readonly Lazy<IDynamicMappingsRetriever> _dynamicMappingsRetriever = new Lazy<IDynamicMappingsRetriever>(() => new DynamicMappingsRetrieverImpl());
		public static IDynamicMappingsRetriever DynamicMappingsRetriever { get { return _dynamicMappingsRetriever.Value; } }

        public static IComponentPresentationAssembler ComponentPresentationAssembler(int publicationId)
        {
            // Each overload returns a new assembler instance, so concurrent callers with
            // different publications or pages do not see each other's values.
            var assemblerImpl = new ComponentPresentationAssemblerImpl();
            // Page id is set to -1 so no page is sent with this request.
            assemblerImpl.PageId = -1;
            assemblerImpl.PublicationId = publicationId;

            return assemblerImpl;
        }

        public static IComponentPresentationAssembler ComponentPresentationAssembler(int publicationId, int pageId)
        {
            var assemblerImpl = new ComponentPresentationAssemblerImpl();
            assemblerImpl.PageId = pageId;
            assemblerImpl.PublicationId = publicationId;

            return assemblerImpl;
        }

        public static IComponentPresentationAssembler ComponentPresentationAssembler(string itemUri)
        {
            var assemblerImpl = new ComponentPresentationAssemblerImpl();
            assemblerImpl.PageId = -1;
            // Publication is reset before ItemUri is set, which assigns it again from the URI or
            // leaves -1 if the URI does not parse.
            assemblerImpl.PublicationId = -1;
            assemblerImpl.ItemUri = itemUri;

            return assemblerImpl;
        }
	}
}
