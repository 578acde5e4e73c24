/*
 * Acts as a cache that keeps nothing: reads return default(T), Set hands the value straight back,
 * SetOrGetExisting calls the factory, and Remove and Dispose do nothing. The base constructor
 * receives null for both arguments, so no options exist here for a policy to come from, and any
 * policy argument is ignored.
 */
using System;

namespace Garletor.Web.Delivery.Caching.CacheHandlers.NullCache
{
    public class NullCacheHandler<T> : AbstractCacheHandler<T>
    {
        internal NullCacheHandler() : base(null, null)
        {            
        }

        #region GET members
        public override T Get(string key)
        {
            return default(T);
        }

        public override T Get(string key, string region)
        {
            return default(T);
        }

        #endregion

        #region SET members
        public override T Set(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            return value;
        }

        public override T Set(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null)
        {
            return value;
        }

        /// <summary>
        /// Because nothing is ever stored, the factory runs afresh on every call, with or without a
        /// region.
        /// </summary>
        public override T SetOrGetExisting(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return valueFactory();
        }

        public override T SetOrGetExisting(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return valueFactory();
        }

        #endregion

        #region remove members
        public override void Remove(string key)
        {

        }

        public override void Remove(string key, string region)
        {

        }
        #endregion
        public override void Dispose()
        {

        }
    }
}
