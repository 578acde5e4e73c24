/*
 * Exposes a set that can be read but not changed. The constructor copies the given set into a
 * private HashSet. Query and enumeration calls pass through to that copy, and every mutating
 * member throws ReadOnlyException. Because only the copy is held, later changes to the caller's
 * set do not show here.
 */
using System.Collections.Generic;
using System.Data;

namespace Garletor.Web.Delivery.Core.Collections
{
    public class ImmutableHashSet<TKey> : ISet<TKey>
    {
        /// <summary>
        /// Private copy that no member of this class changes after construction.
        /// </summary>
        private readonly ISet<TKey> _set;

        public ImmutableHashSet(ISet<TKey> set)
        {
            // The HashSet copy constructor uses the default equality comparer for TKey, not any
            // comparer the source set had. A null set throws ArgumentNullException.
            _set = new HashSet<TKey>(set);
        }

        public bool Add(TKey item)
        {
            throw new ReadOnlyException();
        }

        public void ExceptWith(IEnumerable<TKey> other)
        {
            throw new ReadOnlyException();
        }

        public void IntersectWith(IEnumerable<TKey> other)
        {
            throw new ReadOnlyException();
        }

        public bool IsProperSubsetOf(IEnumerable<TKey> other)
        {
            return _set.IsProperSubsetOf(other);
        }

        public bool IsProperSupersetOf(IEnumerable<TKey> other)
        {
            return _set.IsProperSupersetOf(other);
        }

        public bool IsSubsetOf(IEnumerable<TKey> other)
        {
            return _set.IsSubsetOf(other);
        }

        public bool IsSupersetOf(IEnumerable<TKey> other)
        {
            return _set.IsSupersetOf(other);
        }

        public bool Overlaps(IEnumerable<TKey> other)
        {
            return _set.Overlaps(other);
        }

        public bool SetEquals(IEnumerable<TKey> other)
        {
            return _set.SetEquals(other);
        }

        public void SymmetricExceptWith(IEnumerable<TKey> other)
        {
            throw new ReadOnlyException();
        }

        public void UnionWith(IEnumerable<TKey> other)
        {
            throw new ReadOnlyException();
        }

        /// <summary>
        /// ISet.Add returns bool while ICollection.Add returns void, so this explicit
        /// implementation covers the second signature; both throw.
        /// </summary>
        void ICollection<TKey>.Add(TKey item)
        {
            throw new ReadOnlyException();
        }

        public void Clear()
        {
            throw new ReadOnlyException();
        }

        public bool Contains(TKey item)
        {
            return _set.Contains(item);
        }

        public void CopyTo(TKey[] array, int arrayIndex)
        {
            // Fills array from arrayIndex onward, so the array needs room for Count items past
            // that index.
            _set.CopyTo(array, arrayIndex);
        }

        public int Count => _set.Count;

        public bool IsReadOnly => true;

        public bool Remove(TKey item)
        {
            throw new ReadOnlyException();
        }

        public IEnumerator<TKey> GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _set.GetEnumerator();
        }
    }
}
