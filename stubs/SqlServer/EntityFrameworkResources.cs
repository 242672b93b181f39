// Stands in for SQL Server, the LightSwitch intrinsic database: part of letting Entity Framework 4
// run above the stand-in on Mono. Mono's System.Data.Entity.dll lacks its embedded schema
// resources (System.Data.Resources.*.xsd), so an ObjectContext can't load its model. The
// EntityFramework.dll of the NuGet package EntityFramework 6.4.4, copied beside this assembly,
// holds the same resources under the same names; it is loaded for those resources only.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SqlServerStandIn
{
    public static class EntityFrameworkResources
    {
        static readonly object gate = new object();
        static bool installed;
        static Assembly resources;

        /// <summary>Call before the first ObjectContext; later calls do nothing.</summary>
        public static void Install()
        {
            lock (gate)
            {
                if (installed)
                    return;
                installed = true;
                AppDomain.CurrentDomain.ResourceResolve += Resolve;
            }
        }

        static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            if (args.Name == null || !args.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal))
                return null;
            lock (gate)
            {
                if (resources == null)
                {
                    string path = Directories().Select(d => Path.Combine(d, "EntityFramework.dll")).FirstOrDefault(File.Exists);
                    if (path == null)
                        throw new FileNotFoundException("EntityFramework.dll (NuGet package EntityFramework 6.4.4) should be beside SqlServerStandIn.dll: Entity Framework's schema resource '" + args.Name + "' is missing.");
                    resources = Assembly.ReflectionOnlyLoadFrom(path);
                }
                return resources;
            }
        }

        static string[] Directories()
        {
            Assembly self = typeof(EntityFrameworkResources).Assembly;
            AppDomain domain = AppDomain.CurrentDomain;
            return new[]
            {
                Path.GetDirectoryName(self.Location),
                Path.GetDirectoryName(new Uri(self.CodeBase).LocalPath), // the original folder when ASP.NET shadow-copies
                domain.BaseDirectory,
                Path.Combine(domain.BaseDirectory, "bin"),
            };
        }
    }
}
