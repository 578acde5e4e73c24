/*
 * Reads the caching section from the application configuration and copies its regions into a
 * CacheOptions object. Load fetches the section by its fixed name. A configuration error is logged
 * and rethrown as its inner exception. Any other failure is logged and returns null. Callers then
 * read DefaultHandler and Handlers, and call LoadRegions to pass each region's name, cache name
 * and optional policy to the options.
 */
using System;
using System.Configuration;

namespace Garletor.Web.Delivery.Caching
{
  public class CacheConfigurationSection : ConfigurationSection
  {
    private static readonly string ConfigSectionName = "garletor.web.delivery/caching";

    public static CacheConfigurationSection Load()
    {
      try
      {
        return (CacheConfigurationSection) ConfigurationManager.GetSection(ConfigSectionName);
      }
      catch (ConfigurationErrorsException e)
      {
        // A ConfigurationErrorsException usually wraps the real cause, so the inner exception is
        // logged and thrown; if there is none, the wrapper itself is used.
        var inner = e.InnerException ?? e;
        Core.Logger.Debug($"'{inner.Message}' when attempting to load configuration section named '{ConfigSectionName}'.");
        throw inner;
      }
      catch (Exception e)
      {
        Core.Logger.Debug($"'{e.Message}' when attempting to load configuration section named '{ConfigSectionName}'.");
      }
      // Reached only after a non-configuration exception has been logged, so callers must handle a
      // null section.
      return null;
    }

    [ConfigurationProperty("defaultHandler", IsRequired = true)]
    public string DefaultHandler
    {
      get { return (string) this["defaultHandler"]; }
      set { this["defaultHandler"] = value; }
    }

    /// <summary>List of configuration handlers.</summary>
    [ConfigurationProperty("handlers", IsRequired = true)]
    [ConfigurationCollection(typeof (RegionCollection))]
    public CacheHandlerCollection Handlers
    {
      get { return (CacheHandlerCollection) this["handlers"]; }
      set { this["handlers"] = value; }
    }

    /// <summary>Section for configuring regions and their associated cache handlers</summary>
    [ConfigurationProperty("regions", IsRequired = false)]
    [ConfigurationCollection(typeof (RegionCollection))]
    public RegionCollection Regions
    {
      get { return (RegionCollection) this["regions"]; }
      set { this["regions"] = value; }
    }

    public void LoadRegions(ref CacheOptions cacheOptions)
    {
      // Regions is optional, so an absent element adds no regions at all.
      if (Regions.ElementInformation.IsPresent)
      {
        foreach (var region in Regions)
        {
          // An absent policy element passes null rather than a policy built from the declared
          // defaults.
          cacheOptions.AddRegion(region.Name, region.CacheName, region.Policy.ElementInformation.IsPresent ? region.Policy.CacheEntryOptions : null);
        }
      }
    }
  }
}
