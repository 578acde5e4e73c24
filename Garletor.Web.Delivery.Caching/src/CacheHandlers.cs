/*
 * Configuration elements for cache handlers and regions, plus the factories that turn each handler
 * element into CacheHandlerOptions with a live handler attached. While the XML is read, Proxy
 * looks at the type attribute and creates the matching concrete handler configuration. It then
 * hands the reader to that object. The handler collection keys each proxy by that object's name.
 * Each concrete Create<T> copies its settings onto a new options object, builds the item policy
 * and attaches a handler for T. Regions form a separate collection keyed by name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using RedisNamespace = Garletor.Web.Delivery.Caching.CacheHandlers.RedisCache;
using DefaultMemCacheNamespace = Garletor.Web.Delivery.Caching.CacheHandlers.DefaultMemCache;
using CoreMemCacheNamespace = Garletor.Web.Delivery.Caching.CacheHandlers.CoreMemCache;
using NullCacheNamespace = Garletor.Web.Delivery.Caching.CacheHandlers.NullCache;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Caching
{
  #region Config Elements

  /// <summary>
  /// Host and port of a cache server, read here only by the Redis handler configuration.
  /// </summary>
  public sealed class EndpointConfiguration : ConfigurationElement
  {
    [ConfigurationProperty("host", IsRequired = true)]
    public string Host
    {
      get { return (string) this["host"]; }
      set { this["host"] = value; }
    }

    [ConfigurationProperty("port", IsRequired = true)]
    public int Port
    {
      get { return (int) this["port"]; }
      set { this["port"] = value; }
    }
  }

  public sealed class PolicyConfiguration : ConfigurationElement
  {
    public CacheItemPolicy CacheEntryOptions
    {
      get
      {
        // Each read builds a new policy and copies only the values that are set, both in seconds:
        // slidingExpiration="60" gives a 60-second sliding window, and the declared default of 300
        // gives five minutes.
        var options = new CacheItemPolicy();
        if (SlidingExpiration.HasValue)
        {
          options.SlidingExpiration = TimeSpan.FromSeconds(SlidingExpiration.Value);
        }
        if (AbsoluteExpiration.HasValue)
        {
          options.AbsoluteExpiration = TimeSpan.FromSeconds(AbsoluteExpiration.Value);
        }
        return options;
      }
    }
    
    [ConfigurationProperty("slidingExpiration", IsRequired = false, DefaultValue = 300)]
    public int? SlidingExpiration
    {
      get { return (int?) this["slidingExpiration"]; }
      set { this["slidingExpiration"] = value; }
    }

    [ConfigurationProperty("absoluteExpiration", IsRequired = false)]
    public int? AbsoluteExpiration
    {
      get { return (int?) this["absoluteExpiration"]; }
      set { this["absoluteExpiration"] = value; }
    }
  }

  /// <summary>
  /// Every element is created as a Proxy, because the concrete handler class is known only after
  /// its type attribute has been read.
  /// </summary>
  public sealed class CacheHandlerCollection : ConfigurationElementCollection, IEnumerable<Proxy>
  {
    protected override ConfigurationElement CreateNewElement()
    {
      return new Proxy();
    }

    protected override Object GetElementKey(ConfigurationElement element)
    {
      // Parent is filled in during deserialization, so the key is the concrete handler's name and
      // not a property of the Proxy.
      return ((Proxy) element).Parent.Name;
    }

    /// <summary>
    /// Hides the base non-generic enumerator so that foreach yields typed Proxy elements; the Reset
    /// call restarts the enumeration from the first element.
    /// </summary>
    public new IEnumerator<Proxy> GetEnumerator()
    {
      var e = base.GetEnumerator();
      e.Reset();
      while (e.MoveNext())
        yield return (Proxy) e.Current;
    }
  }

  public class Proxy : ConfigurationElement
  {
    public CacheHandlerConfigurationParent Parent { get; set; }

    protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
    {
      // The reader is still on the element start, so the attribute can be read before any content
      // is consumed. The match is exact and case-sensitive, and a missing attribute (null) falls
      // through to the exception.
      var type = reader.GetAttribute("type");
      switch (type)
      {
        case "NullCacheHandler":
          Parent = new NullCacheHandlerConfiguration();
          break;
        case "DefaultMemCacheHandler":
          Parent = new DefaultMemCacheHandlerConfiguration();
          break;
        case "CoreMemCacheHandler":
          Parent = new CoreMemCacheHandlerConfiguration();
          break;
        case "RedisCacheHandler":
          Parent = new RedisCacheHandlerConfiguration();
          break;
        default:
          throw new ArgumentException($"Invalid/unknown cache handler type '{type}' found in configuration.");
      }

      // The concrete element consumes the same reader, so it reads every attribute, including type
      // and name.
      Parent.ProxyDeserializeElement(reader, serializeCollectionKey);
    }
  }

  /// <summary>
  /// Attributes shared by all handlers. Type is declared here too, so the concrete element accepts
  /// the attribute that selected it.
  /// </summary>
  public abstract class CacheHandlerConfigurationParent : ConfigurationElement
  {
    [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
    public string Name
    {
      get { return (string) this["name"]; }
      set { this["name"] = value; }
    }

    [ConfigurationProperty("type", IsRequired = true, IsKey = false)]
    public string TypeName
    {
      get { return (string) this["type"]; }
      set { this["type"] = value; }
    }

    [ConfigurationProperty("compression", IsRequired = false, DefaultValue = true, IsKey = false)]
    public bool Compression
    {
      get { return (bool) this["compression"]; }
      set { this["compression"] = value; }
    }

    [ConfigurationProperty("compression_limit", IsRequired = false, DefaultValue = 256, IsKey = false)]
    public int CompressionLimit
    {
      get { return (int) this["compression_limit"]; }
      set { this["compression_limit"] = value; }
    }

    [ConfigurationProperty("hashkey", IsRequired = false, DefaultValue = true, IsKey = false)]
    public bool HashKey
    {
      get { return (bool) this["hashkey"]; }
      set { this["hashkey"] = value; }
    }

    [ConfigurationProperty("policy", IsRequired = false, IsKey = false)]
    public PolicyConfiguration Policy
    {
      get { return (PolicyConfiguration) this["policy"]; }
      set { this["policy"] = value; }
    }

    /// <summary>
    /// Exposes the protected DeserializeElement so that Proxy can drive deserialization of another
    /// element.
    /// </summary>
    public void ProxyDeserializeElement(XmlReader reader, bool serializeCollectionKey)
    {
      DeserializeElement(reader, serializeCollectionKey);
    }
    
    /// <summary>
    /// T is the cached value type, and each override pairs its own options subclass with a handler
    /// for T.
    /// </summary>
    public abstract CacheHandlerOptions Create<T>(CacheOptions cacheOptions);
  }
  
  public sealed class RedisCacheHandlerConfiguration : CacheHandlerConfigurationParent
  {
    [ConfigurationProperty("instanceName", IsRequired = false)]
    public string InstanceName
    {
      get { return (string) this["instanceName"]; }
      set { this["instanceName"] = value; }
    }

    [ConfigurationProperty("endpoint", IsRequired = true)]
    public EndpointConfiguration Endpoint
    {
      get { return (EndpointConfiguration) this["endpoint"]; }
      set { this["endpoint"] = value; }
    }

    public override CacheHandlerOptions Create<T>(CacheOptions cacheOptions)
    {
      // Policy is read whether or not its element is present, so the policy defaults apply here,
      // unlike regions. A missing endpoint is rejected by IsRequired at load time.
      var options = new RedisNamespace.RedisCacheHandlerOptions(cacheOptions)
      {
        Name = Name,
        InstanceName = InstanceName,
        Hostname = Endpoint.Host,
        Port = Endpoint.Port,
        Compression = Compression,
        CompressionLimit = CompressionLimit,
        GlobalCacheItemPolicy = Policy.CacheEntryOptions,
        HashKey = HashKey
      };
      // The handler is built after the options are filled in and receives the same options object,
      // which then references it back.
      options.CacheHandler = new RedisNamespace.RedisCacheHandler<T>(new CacheSerializer<T>(), options);
      return options;
    }
  }

  public sealed class DefaultMemCacheHandlerConfiguration : CacheHandlerConfigurationParent
  {
    public override CacheHandlerOptions Create<T>(CacheOptions cacheOptions)
    {
      var options = new DefaultMemCacheNamespace.DefaultMemCacheHandlerOptions(cacheOptions)
      {
        Name = Name,
        Compression = Compression,
        CompressionLimit = CompressionLimit,
        GlobalCacheItemPolicy = Policy.CacheEntryOptions,
        HashKey = HashKey,
      };
      // The memory handlers get no serializer, unlike the Redis handler.
      options.CacheHandler = new DefaultMemCacheNamespace.DefaultMemCacheHandler<T>(options);
      return options;
    }
  }

  public sealed class CoreMemCacheHandlerConfiguration : CacheHandlerConfigurationParent
  {
    public override CacheHandlerOptions Create<T>(CacheOptions cacheOptions)
    {
      var options = new CoreMemCacheNamespace.CoreMemCacheHandlerOptions(cacheOptions)
      {
        Name = Name,
        Compression = Compression,
        CompressionLimit = CompressionLimit,
        GlobalCacheItemPolicy = Policy.CacheEntryOptions,
        HashKey = HashKey,
      };
      options.CacheHandler = new CoreMemCacheNamespace.CoreMemCacheHandler<T>(options);
      return options;
    }
  }

  public sealed class NullCacheHandlerConfiguration : CacheHandlerConfigurationParent
  {
    public override CacheHandlerOptions Create<T>(CacheOptions cacheOptions)
    {
      // Only Name is carried over; compression, key hashing and policy settings are ignored for
      // the null handler.
      return new CacheHandlerOptions(cacheOptions) {Name = Name, CacheHandler = new NullCacheNamespace.NullCacheHandler<T>()};
    }
  }

  /// <summary>
  /// Regions are keyed by name and enumerated as typed elements, in the same way as the handler
  /// collection.
  /// </summary>
  public sealed class RegionCollection : ConfigurationElementCollection, IEnumerable<RegionConfiguration>
  {
    protected override ConfigurationElement CreateNewElement()
    {
      return new RegionConfiguration();
    }

    protected override Object GetElementKey(ConfigurationElement element)
    {
      return ((RegionConfiguration) element).Name;
    }

    public new IEnumerator<RegionConfiguration> GetEnumerator()
    {
      var e = base.GetEnumerator();
      e.Reset();
      while (e.MoveNext())
        yield return (RegionConfiguration) e.Current;
    }
  }

  public sealed class RegionConfiguration : ConfigurationElement
  {
    [ConfigurationProperty("name", IsRequired = true)]
    public string Name
    {
      get { return (string) this["name"]; }
      set { this["name"] = value; }
    }

    [ConfigurationProperty("cacheName", IsRequired = false)]
    public string CacheName
    {
      get { return (string) this["cacheName"]; }
      set { this["cacheName"] = value; }
    }

    /// <summary>
    /// LoadRegions checks IsPresent, so an omitted region policy yields null instead of the
    /// defaults.
    /// </summary>
    [ConfigurationProperty("policy", IsRequired = false)]
    public PolicyConfiguration Policy
    {
      get { return (PolicyConfiguration) this["policy"]; }
      set { this["policy"] = value; }
    }
  }

  #endregion
}
