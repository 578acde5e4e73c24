using System;
using System.IO;

/// <summary>
/// Runs a probe in a fresh AppDomain in a temporary copy of the test bin folder whose settings are the given
/// configuration text (Mono reads them from &lt;base&gt;/System.Web.dll.Config); the domain and copy go afterwards.
/// </summary>
static class IsolatedDomain
{
    public static TResult Run<TProbe, TResult>(string name, string config, Func<TProbe, TResult> run) where TProbe : MarshalByRefObject
    {
        string base_ = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(base_);
        foreach (var dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")) File.Copy(dll, Path.Combine(base_, Path.GetFileName(dll)));
        var configFile = Path.Combine(base_, "System.Web.dll.Config");
        File.WriteAllText(configFile, config);
        var domain = AppDomain.CreateDomain(name, null,
            new AppDomainSetup { ApplicationBase = base_, ConfigurationFile = configFile });
        try
        {
            return run((TProbe)domain.CreateInstanceAndUnwrap(typeof(TProbe).Assembly.FullName, typeof(TProbe).FullName));
        }
        finally
        {
            AppDomain.Unload(domain);
            Directory.Delete(base_, true);
        }
    }
}
