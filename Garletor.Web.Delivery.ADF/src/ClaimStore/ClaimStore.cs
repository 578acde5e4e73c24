using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Core.Collections;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;

namespace Garletor.Web.Delivery.ADF.ClaimStore
{
    /// <summary>
    /// Represents a store of claims.
    /// Claim values are returned as objects and it is the responsibility of
    /// the calling code to convert that object to what they want.
    /// </summary>
    [Serializable]
    public class ClaimStore : IClaimStore
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ClaimStore()
        {
            // The first Update always applies its JSON, whatever the stored hash.
            _initialUpdate = true;
            _claimValues = new ConcurrentDictionary<Uri, Object>();
            _readOnly = new HashSet<Uri>();
            _immutable = new HashSet<Uri>();
            _adHocClaimScopes = new ConcurrentDictionary<Uri, ClaimValueScope>();
        }

        protected ClaimStore( IDictionary<Uri, Object> values, ISet<Uri> readOnlyFields, ISet<Uri> immutableFields,
            IDictionary<Uri, ClaimValueScope> adHocClaimScopes, bool initialUpdate, int hash )
        {
            _initialUpdate = initialUpdate;
            _hash = hash;

            _claimValues = new ConcurrentDictionary<Uri, object>( values );

            _readOnly = new HashSet<Uri>( readOnlyFields );
            _immutable = new HashSet<Uri>( immutableFields );
            _adHocClaimScopes = new ConcurrentDictionary<Uri, ClaimValueScope>( adHocClaimScopes );
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Retrieve the value of a claim.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <returns></returns>
        public Object Get( Uri claimUri )
        {
            Object result = null;
            // A missing claim and a claim stored as null both yield null.
            ClaimValues.TryGetValue( claimUri, out result );

            return result;
        }

        /// <summary>
        /// Retrieve the value of a claim as a specific type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="claimUri"></param>
        /// <returns></returns>
        public T Get<T>( Uri claimUri )
        {
            // Throws InvalidCastException on a type mismatch, and NullReferenceException when T is
            // a value type and the claim is null or missing.
            return (T) Get(claimUri);
        }

        /// <summary>
        /// Retrieve the value of a claim as a specific type by the claim's URI.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="claimUri"></param>
        /// <returns></returns>
        public T Get<T>( string claimUri )
        {
            // A relative string gives a relative Uri, which matches only keys stored the same way.
            return Get<T>(new Uri(claimUri, UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Retrieve all of the claim values as an immutable dictionary.
        /// </summary>
        /// <returns></returns>
        public IDictionary<Uri, Object> GetAll()
        {
            return new ImmutableDictionary<Uri,object>(ClaimValues);
        }

        /// <summary>
        /// Get the all of the read only claim URIs.
        /// </summary>
        /// <returns></returns>
        public ISet<Uri> GetAllReadOnlyClaims()
        {
            return new ImmutableHashSet<Uri>(ReadOnly);
        }

        /// <summary>
        /// Get the all of the immutable claim URIs.
        /// </summary>
        /// <returns></returns>
        public ISet<Uri> GetAllImmutableClaims()
        {
            return new ImmutableHashSet<Uri>(Immutable);
        }

        /// <summary>
        /// Store a claim.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <param name="value"></param>
        public void Put( Uri claimUri, Object value )
        {
            Put(claimUri, value, ClaimType.READ_AND_WRITE, null);
        }

        /// <summary>
        /// Store a claim, specifying whether it should be read only.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <param name="value"></param>
        /// <param name="writeOnce"></param>
        public void Put( Uri claimUri, Object value, bool writeOnce )
        {
            // WRITE_ONLY marks the claim read-only after this write, so later Puts and Removes
            // throw.
            Put(claimUri, value, writeOnce ? ClaimType.WRITE_ONLY : ClaimType.READ_AND_WRITE, null);
        }

        /// <summary>
        /// Add a claim with the specified type.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <param name="value"></param>
        /// <param name="claimType"></param>
        public void Put( Uri claimUri, Object value, ClaimType claimType )
        {
            Put(claimUri, value, claimType, null);
        }

        /// <summary>
        /// Add a claim with the specified scope.
        /// 
        /// Note that claim modifications with a less specific scope will not take effect if a claim value already exists
        /// for a more specific scope (e.g. a claim with Session scope for a claim that already has a Request scoped value).
        /// 
        /// </summary>
        /// <param name="claimUri"></param>
        /// <param name="value"></param>
        /// <param name="claimScope"></param>
        public void Put( Uri claimUri, Object value, ClaimValueScope? claimScope )
        {
            Put(claimUri, value, ClaimType.READ_AND_WRITE, claimScope);
        }

        /// <summary>
        /// Store a claim.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <param name="value"></param>
        public void Put( Uri claimUri, Object value, ClaimType claimType, ClaimValueScope? claimScope )
        {
            // Checked first, so even re-storing the same value of a read-only claim throws and
            // changes nothing.
            if (IsReadOnly(claimUri))
            {
                Logger.Error(string.Format("put() called for a read-only claim: uri={0}, value={1}, scope={2}",
                        claimUri, value, claimScope), null);
                throw new ArgumentException("Claim is read-only: " + claimUri);
            }

            // The scope is checked only when a value already exists, against the effective scope:
            // configured, then ad-hoc, then REQUEST. A claim stored without a scope is REQUEST, so
            // a later Put with SESSION throws.
            if (claimScope != null && ClaimValues.ContainsKey(claimUri) &&
                claimScope != GetEffectiveClaimScope(claimUri))
            {
                string msg = String.Format("The scope of the existing claim {0} cannot be changed from {1} to {2}",
                                           claimUri, GetEffectiveClaimScope(claimUri), claimScope);
                Logger.Error(msg);
                throw new ArgumentException(msg);
            }

            if (IsImmutable(claimUri))
            {
                // An immutable claim is written only while it has no stored value or its stored
                // value is null. Any other value is kept, and the attempt is only logged.
                if (!ClaimValues.ContainsKey(claimUri) || ClaimValues[claimUri] == null)
                {
                    // immutable claims can only be set to initial null value
                    ClaimValues[claimUri] = value;
                }
                else
                {
                    Logger.Debug(String.Format("Tried to set value for an immutable claim: uri={0}, value={1}",
                                               claimUri, value), null);
                }
            }
            else
            {
                ClaimValues[claimUri] = value;
            }
            // Flags are applied after the value is written, so the write that marks a claim
            // read-only still lands. Put never makes a claim both read-only and immutable, because
            // each flag is skipped when the other is already set.
            if (claimType == ClaimType.WRITE_ONLY && !IsImmutable(claimUri))
            {
                ReadOnly.Add(claimUri);
            }
            else if (claimType == ClaimType.IMMUTABLE && !IsReadOnly(claimUri))
            {
                Immutable.Add(claimUri);
            }

            // A configured scope always wins, so the ad-hoc scope is recorded only when none is
            // configured.
            if (claimScope != null)
            {
                ClaimValueScope? configuredScope = GetConfiguredClaimScope(claimUri);
                if (configuredScope != null)
                {
                    // in case of a configured scope, do nothing and just log a warning if it's different than the provided scope
                    if (claimScope != configuredScope && Logger.AllowWarn)
                    {
                        Logger.Warn(String.Format("Claim is configured with {0} scope. Configured scope takes precedence over ad-hoc scope.", configuredScope.Value));
                    }

                    return;
                }

                if (Logger.AllowDebug)
                {
                    Logger.Debug(String.Format("Setting ad-hoc scope to {0} for claim: {1}", claimScope, claimUri));
                }
                // Remove and the scoped removals leave this entry, so the scope still applies if
                // the claim is stored again.
                AdHocClaimScopes[claimUri] = claimScope.Value;

            }

        }

        private ClaimValueScope? GetConfiguredClaimScope(Uri claimUri)
        {
            return AmbientDataConfig.Instance.GetConfiguredClaimScope(claimUri);
        }

        private ClaimValueScope GetEffectiveClaimScope(Uri claimUri)
        {
            ClaimValueScope? configuredClaimScope = GetConfiguredClaimScope(claimUri);
            if (configuredClaimScope != null)
            {
                return configuredClaimScope.Value;
            }

            if (AdHocClaimScopes.ContainsKey(claimUri))
            {
                return AdHocClaimScopes[claimUri];
            }

            // REQUEST is the default when no configured or ad-hoc scope exists.
            return ClaimValueScope.REQUEST; //default scope if not configured in Ambient Data or claim store
        }

        /// <summary>
        /// Remove a claim.
        /// </summary>
        /// <param name="claimUri"></param>
        public void Remove( Uri claimUri )
        {
            // Removing a read-only claim throws, while removing an immutable one is silently
            // ignored.
            if (IsReadOnly(claimUri))
            {
                throw new ArgumentException("Claim is read-only: " + claimUri);
            }
            else if (IsImmutable(claimUri))
            {
                if (Logger.AllowDebug)
                {
                    Logger.Debug("Claim is immutable and can not be removed: " + claimUri, null);
                }
            }
            else
            {
                if (Logger.AllowDebug)
                {
                    Logger.Debug("Removing: uri=" + claimUri, null);
                }
                ClaimValues.Remove(claimUri);
            }
        }

        /// <summary>
        /// Test whether this context contains a key.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <returns></returns>
        public bool Contains( Uri claimUri )
        {
            return ClaimValues.ContainsKey(claimUri);
        }

        /// <summary>
        /// Clear the read only claims.
        /// </summary>
        public void ClearReadOnly()
        {
            // Only the flags are cleared; the claim values stay.
            ReadOnly.Clear();
        }

        public void ClearImmutable()
        {
            Immutable.Clear();
        }

        /// <summary>
        /// Test whether the specified claim is read-only.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <returns></returns>
        public bool IsReadOnly( Uri claimUri )
        {
            return ReadOnly.Contains(claimUri);
        }

        /// <summary>
        /// Test whether the specified claim is immutable.
        /// </summary>
        /// <param name="claimUri"></param>
        /// <returns></returns>
        public bool IsImmutable( Uri claimUri )
        {
            return Immutable.Contains(claimUri);
        }

        /// <summary>
        /// Mark the claims as read-only.
        /// </summary>
        /// <param name="readOnlyClaims"></param>
        public void SetReadOnlyClaims( ISet<Uri> readOnlyClaims )
        {
            // Adds to the existing read-only set rather than replacing it.
            readOnlyClaims.ToList().ForEach(x => ReadOnly.Add(x));
        }

        public void SetImmutableClaims( ISet<Uri> immutableClaims )
        {
            immutableClaims.ToList().ForEach(x => Immutable.Add(x));
        }

        public void RemoveRequestScopedClaims()
        {
            // Removes every claim whose effective scope is not SESSION, STATIC included. It works
            // on ClaimValues directly, so read-only and immutable flags do not protect a claim
            // here.
            ClaimValues.Where(x => GetEffectiveClaimScope(x.Key) != ClaimValueScope.SESSION).ToList().ForEach( x => ClaimValues.Remove(x.Key));
        }

        public void RemoveStaticScopedClaims()
        {
            // Only ad-hoc STATIC scopes are seen here; a claim configured as STATIC stays. The
            // scope entries themselves are kept.
            AdHocClaimScopes.Where(x => x.Value == ClaimValueScope.STATIC).ToList().ForEach(x => ClaimValues.Remove(x.Key));
        }
         #endregion Public methods

        #region Properties

        /// <summary>
        /// These properties expose the live collections, and changes through them skip every check
        /// in Put and Remove. ReadOnly and Immutable are plain HashSets, not concurrent
        /// collections.
        /// </summary>
        public IDictionary<Uri, Object> ClaimValues
        {
            get { return _claimValues; }
        }

        public ISet<Uri> ReadOnly
        {
            get { return _readOnly; }
        }

        public ISet<Uri> Immutable
        {
            get { return _immutable; }
        }

        public IDictionary<Uri, ClaimValueScope> AdHocClaimScopes
        {
            get { return _adHocClaimScopes; }
        }

        public IClaimStore Clone()
        {
            // The collections are new, so changes to either store's collections don't reach the
            // other. The value objects are shared references. Hash and update state are carried
            // over.
            return new ClaimStore(_claimValues, _readOnly, _immutable, _adHocClaimScopes, _initialUpdate, _hash);
        }

        /// <summary>
        /// Serializes the current ClaimStore into a JSON string.
        /// </summary>
        /// <returns>A JSON representation of the current ClaimStore.</returns>
        public string SeraializeJson()
        {
            JsonSettings jsonSettings = new JsonSettings();
            jsonSettings.SerializeEnumValueAsString(typeof(ClaimValueScope));
            JsonParser jsonservice = new JsonParser( jsonSettings );
            // Scopes are written as names, which Update parses back. The four property names must
            // match those read in Update.
            return "{" + "\"claimValues\":" + jsonservice.Serialize( ClaimValues ) +
                   ",\"readOnly\":" + jsonservice.Serialize( ReadOnly ) +
                   ",\"immutable\":" + jsonservice.Serialize( Immutable ) +
                   ",\"adHocClaimScopes\":" + jsonservice.Serialize( AdHocClaimScopes ) +
                   "}";
        }

        /// <summary>
        /// Convert JSON object to native structure
        /// </summary>
        /// <param name="native">Will contain the native structure after the call</param>
        /// <param name="root">Root object to convert to native</param>
        private void ConvertToNative(IDictionary<Uri, object> native, JsonObject root)
        {
            foreach (string item in root.Keys)
            {
                // Keys must be absolute URIs; a relative key throws, and Update then returns
                // false.
                Uri uriKey = new Uri(item);
                object value = root[item];
                if (value is JsonObject)
                {
                    // Nested JSON objects and arrays are stored as native structures rather than
                    // JSON types.
                    native[uriKey] = JsonObject.ToNative((JsonObject)value);
                }
                else if (value is JsonArray)
                {
                    native[uriKey] = JsonArray.ToNative((JsonArray)value);
                }
                else
                {
                    native[uriKey] = value;
                }
            }
        }

        public bool Update(string json)
        {
            try
            {
                // compute hash over json and check it if's different to prevent multiple updates when writing from a thread with a cloned claim store
                if (!_initialUpdate)
                {
                    // Equal hashes are taken as unchanged JSON, so a clone fed the same JSON as
                    // its source skips the reload.
                    int newHash = json.GetHashCode();
                    if (_hash == newHash)
                    {
                        // idempotent update - only update data if json changed
                        return true;
                    }
                }
                _initialUpdate = false;
                _hash = json.GetHashCode();
                JsonObject root = Json.Deserialize<JsonObject>(json, null);
                JsonObject claimData = root.Get<JsonObject>("claimValues");
                JsonArray readOnly = root.Get<JsonArray>("readOnly");
                JsonArray immutable = root.Get<JsonArray>("immutable");
                JsonObject adHocClaimScopes = root.Get<JsonObject>("adHocClaimScopes");

                // Merges into the current state: values in the JSON are added or overwritten
                // without the read-only or immutable checks. Existing claims and flags not in the
                // JSON are kept.
                ConvertToNative(ClaimValues, claimData);

                foreach (string item in readOnly)
                {
                    ReadOnly.Add(new Uri(item));
                }

                foreach (string item in immutable)
                {
                    Immutable.Add(new Uri(item));
                }

                foreach (string item in adHocClaimScopes.Keys)
                {
                    ClaimValueScope scope;
                    // Only "request" maps to REQUEST; every other name, STATIC included, becomes
                    // SESSION.
                    if ( adHocClaimScopes[item].ToString().ToLower().Trim() == "request")
                    {
                        scope = ClaimValueScope.REQUEST;
                    } else
                    {
                        scope = ClaimValueScope.SESSION;
                    }
                    AdHocClaimScopes[new Uri(item)] = scope;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to deserialize claimStore json.", ex);
                return false;
            }
        }

        #endregion

        #region Private fields

        private readonly IDictionary<Uri, Object> _claimValues;
        private readonly ISet<Uri> _readOnly;
        private readonly ISet<Uri> _immutable;
        private readonly IDictionary<Uri, ClaimValueScope> _adHocClaimScopes;
        private int _hash;
        private bool _initialUpdate;
        #endregion
    }
}
