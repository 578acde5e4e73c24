/*
 * Declares a taxonomy filter exposing a context, a name and a URI string form.
 */
namespace Garletor.Web.Delivery.Dynamic.Taxonomies.Filters {
    
    
    public interface ITaxonomyFilter {
        string FilterTaxonomyContext { get; }
        
        string FilterName { get; }
        
        string ToTaxonomyFilterUriRepresentation();
    }
}
