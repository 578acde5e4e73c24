using System;
using System.Collections;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Factory to create <see cref="BinaryMeta"/> instances.
    /// </summary>
    public class BinaryMetaFactory : IDisposable
    {
        /// <summary>
        /// Every public call is forwarded to this inner factory; it is set once in the constructor
        /// and never replaced.
        /// </summary>
        private readonly Garletor.Web.Delivery.Dynamic.Meta.IBinaryMetaFactory _binaryMetaFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryMetaFactory"/> class.
        /// </summary>
        public BinaryMetaFactory()
        {
            _binaryMetaFactory = new Garletor.Web.Delivery.Dynamic.Meta.BinaryMetaFactory();
        }

        /// <summary>Find all references pages of content that refers too the Binary.</summary>
        /// <param name="binaryUri">The uri of the requested binary (tcm:17-1169-16)</param>
        /// <returns> a string array containing a paths of the pages that reference this binary</returns>
        public String[] FindAllReferencingPages(String binaryUri)
        {
            // Passing null as the variant makes this the same lookup as the two-argument overload
            // with no variant given.
            return FindAllReferencingPages(binaryUri, null);
        }

        /// <summary>
        /// Find all references pages of content that refers too the Binary.
        /// </summary>
        /// <param name="binaryUri"> The uri of the requested binary (tcm:17-1169-16)</param>
        /// <param name="variantId"> The variantId as a string</param>
        /// <returns> a string array containing a paths of the pages that reference this binary
        /// </returns>
        public String[] FindAllReferencingPages(String binaryUri, String variantId)
        {
            // The result array comes straight from the inner factory, without wrapping or copying.
            return _binaryMetaFactory.FindAllReferencingPages(binaryUri, variantId);
        }

        /// <summary>Tries to get the Meta for the Binary that matches the <i>uri</i>. Will return null if none is found.</summary>
        /// <param name="binaryUri"> The uri of the requested binary (tcm:17-1169-16) </param>
        /// <returns></returns> 
        public BinaryMeta GetMeta(string binaryUri)
        {
            // A missing binary gives null rather than an exception, because Wrap maps a null
            // result to null.
            return Wrap(_binaryMetaFactory.GetMeta(binaryUri));
        }

        /// <summary>
        /// Tries to get the Meta for the Binary variant that matches the <i>uri</i> and the <i> variantId</i> Will return null if none is found.
        /// </summary>
        /// <param name="binaryUri"> The uri of the requested binary (tcm:17-1169-16)</param>
        /// <param name="variantId"> The variantId as a string.</param>
        /// <returns></returns> 
        public BinaryMeta GetMeta(string binaryUri, string variantId)
        {
            // Same null rule as the single-argument overload: no match gives null, not an empty
            // wrapper.
            return Wrap(_binaryMetaFactory.GetMeta(binaryUri, variantId));
        }


        /// <summary>Tries to get all variant metadata for a binary.</summary>
        /// <param name="binaryUri">The URI of the binary, i.e. tcm:[PUB_ID]-[ITEM_ID]-16</param>
        /// <returns>Metadata for variants of the component</returns>
        public BinaryMeta[] GetAllVariantMeta(String binaryUri)
        {
            // The inner factory's collection is turned into wrapper objects by
            // Conversions.Convert, so callers never see the library types.
            return Conversions.Convert(_binaryMetaFactory.GetMetas(binaryUri));
        }

        /// <summary>Gets all variant <see cref="BinaryMeta"/> objects that match the publication publicationId and the <i>variantId.</i>
        /// Will return null if none is found. </summary>
        /// <param name="publicationId">The id of the publication.</param>
        /// <param name="variantId">The variantId as a string.</param>
        /// <returns></returns> 
        public BinaryMeta[] GetAllVariantMeta(int publicationId, String variantId)
        {
            // The publication is given by its numeric id here; the string overload below takes the
            // publication URI instead.
            return Conversions.Convert(_binaryMetaFactory.GetVariants(publicationId, variantId));
        }

        /// <summary>Gets all variant <see cref="BinaryMeta"/> objects that match the publication publicationUri and the <i>variantId.</i>
        /// Will return null if none is found. </summary>
        /// <param name="publicationUri">The tcm uri of the publication.</param>
        /// <param name="variantId">The variantId as a string.</param>
        /// <returns></returns> 
        public BinaryMeta[] GetAllVariantMeta(String publicationUri, String variantId)
        {
            return Conversions.Convert(_binaryMetaFactory.GetVariants(publicationUri, variantId));
        }

        /// <summary>Gets the <see cref="BinaryMeta"/> objects that match the url.</summary>
        /// <param name="urlPath">Requested Binary's url</param>
        /// <returns>A List of Binary Metadata for the variants with the latest Major.Minor version.</returns>
        public IList GetMetaByUrl(string urlPath)
        {
            // This overload is not scoped to a publication, so one URL can match several binaries;
            // they come back as a list.
            return Conversions.Convert(_binaryMetaFactory.GetMetaByURL(urlPath));
        }
        
        /// <summary>Gets <see cref="BinaryMeta"/> that matches the publication publicationId and the url.
        /// Will return null if none is found. </summary>
        /// <param name="publicationId">Requested Binary's publication ID</param>
        /// <param name="urlPath">Requested Binary's url</param>
        /// <returns>Binary Metadata for the Binary with the latest Major.Minor version.</returns>
        public BinaryMeta GetMetaByUrl(int publicationId, string urlPath)
        {
            // Scoping by publication narrows the URL to a single binary, so the result is one
            // wrapper or null.
            return Wrap(_binaryMetaFactory.GetMetaByURL(publicationId, urlPath));
        }
        /// <summary>
        /// Shared null guard for the single-result lookups. Without it, a missing binary would give
        /// a wrapper around null that only fails later, on first property access.
        /// </summary>
        internal BinaryMeta Wrap(Garletor.Web.Delivery.Model.Meta.IBinaryMeta o)
        {
            if (o == null)
            {
                return null;
            }

            return new BinaryMeta(o);
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
}
}
