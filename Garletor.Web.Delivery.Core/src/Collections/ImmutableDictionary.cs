/*
 * Wraps a copy of a dictionary in a read-only IDictionary. Lookups, counts and enumeration go to
 * the copy, and every mutating member throws ReadOnlyException.
 */
using System.Collections.Generic;
using System.Data;

namespace Garletor.Web.Delivery.Core.Collections
{
    /// <summary>
    /// Read-only view of a dictionary: every mutating member throws ReadOnlyException, while
    /// lookups and enumeration go to a private copy.
    /// </summary>
    public class ImmutableDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> _dictionary;

        public ImmutableDictionary(IDictionary<TKey, TValue> dictionary)
        {
            // Later changes to the caller's dictionary are not seen here. The copy uses the
            // default key comparer rather than the source's, so a case-insensitive source becomes
            // case-sensitive.
            _dictionary = new Dictionary<TKey, TValue>(dictionary);
        }

        public TValue this[TKey key]
        {
            // A missing key throws KeyNotFoundException, so callers unsure of a key should use
            // TryGetValue.
            get { return _dictionary[key]; }
            set { throw new ReadOnlyException(); }
        }

        /// <summary>
        /// Returns the inner Dictionary's key collection, which is read-only, so its Add or Remove
        /// throw NotSupportedException.
        /// </summary>
        public ICollection<TKey> Keys => _dictionary.Keys;

        public ICollection<TValue> Values => _dictionary.Values;

        public int Count => _dictionary.Count;

        /// <summary>
        /// Reporting true lets generic callers detect that Add, Remove and Clear will fail.
        /// </summary>
        public bool IsReadOnly => true;

        public void Add(TKey key, TValue value)
        {
            throw new ReadOnlyException();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            throw new ReadOnlyException();
        }

        public void Clear()
        {
            throw new ReadOnlyException();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return _dictionary.Contains(item);
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // Throws if the array has fewer than Count slots after arrayIndex.
            _dictionary.CopyTo(array, arrayIndex);
        }

        public bool Remove(TKey key)
        {
            throw new ReadOnlyException();
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new ReadOnlyException();
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dictionary.TryGetValue(key, out value);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }
    }
}
