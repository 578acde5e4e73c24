using System;
using System.Collections.Generic;

namespace Garletor.Web.Delivery.ServicesCore.ClaimStore
{
    /// <summary>
    /// A store of claims: values keyed by claim URI, with read-only and immutable flags and
    /// ad-hoc claim scopes.
    /// </summary>
    public interface IClaimStore
    {
        object Get(Uri claimUri);
        T Get<T>(Uri claimUri);
        T Get<T>(string claimUri);

        IDictionary<Uri, object> GetAll();
        ISet<Uri> GetAllReadOnlyClaims();
        ISet<Uri> GetAllImmutableClaims();

        void Put(Uri claimUri, object value);
        void Put(Uri claimUri, object value, bool writeOnce);
        void Put(Uri claimUri, object value, ClaimType claimType);
        void Put(Uri claimUri, object value, ClaimValueScope? claimScope);
        void Put(Uri claimUri, object value, ClaimType claimType, ClaimValueScope? claimScope);

        void Remove(Uri claimUri);
        bool Contains(Uri claimUri);

        void ClearReadOnly();
        void ClearImmutable();
        void SetReadOnlyClaims(ISet<Uri> readOnlyClaims);
        void SetImmutableClaims(ISet<Uri> immutableClaims);

        void RemoveRequestScopedClaims();
        void RemoveStaticScopedClaims();

        IClaimStore Clone();

        /// <summary>
        /// The store as JSON with the members claimValues, readOnly, immutable and adHocClaimScopes.
        /// </summary>
        string SeraializeJson();

        /// <summary>
        /// Merges JSON written by SeraializeJson into the store; false when the JSON can't be read.
        /// </summary>
        bool Update(string json);
    }
}
