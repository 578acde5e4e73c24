/*
 * Contract for storing a named field's data, or loading it through a query built by a supplied
 * factory.
 */
using Garletor.Web.Delivery.Service;
using System;

namespace Garletor.Web.Delivery.ContentService
{
    public interface IContentServiceClientDataLoader
    {
        object SetLoadedField(String fieldName, object data);
        object LoadField(String fieldName, Func<ODataClientQuery> query);
    }
}
