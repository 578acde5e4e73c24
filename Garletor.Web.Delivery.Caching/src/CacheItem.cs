/*
 * Wraps a cached value in a typed container whose non-generic ICacheItem view lets callers read it
 * back as object.
 */
using System;

namespace Garletor.Web.Delivery.Caching
{
    public interface ICacheItem
    {
        Object GetData();
    }

    public class CacheItem<T> : ICacheItem
    {
        public T Data { get; set; }

        internal CacheItem() { }

        public CacheItem(T data)
        {
            Data = data;
        }
        
        public Object GetData()
        {
            return Data;
        }
    }
}
