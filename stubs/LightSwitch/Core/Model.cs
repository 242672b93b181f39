// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): model, threading, security
// and module types that the generated code names.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Resources;

namespace Microsoft.LightSwitch
{
    /// <summary>Collects validation results of an entity property (the generated validators add none).</summary>
    public class EntityValidationResultsBuilder
    {
    }
}

namespace Microsoft.LightSwitch.Model
{
    public interface IModuleDefinition
    {
        string Name { get; }
    }

    public interface IApplicationDefinition : IModuleDefinition
    {
    }

    public interface IServiceApplicationDefinition : IModuleDefinition
    {
    }

    public interface IModuleDefinitionLoader
    {
        ResourceManager GetModelResourceManager();
        IEnumerable<Stream> LoadModelFragments();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleDefinitionLoaderAttribute : Attribute
    {
        public ModuleDefinitionLoaderAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; private set; }
    }

    /// <summary>An application's definition: its name and the model fragments its module loaders read.</summary>
    internal sealed class ApplicationDefinition : IApplicationDefinition, IServiceApplicationDefinition
    {
        public ApplicationDefinition(string name, IEnumerable<IModuleDefinitionLoader> loaders)
        {
            Name = name;
            foreach (IModuleDefinitionLoader loader in loaders)
                ModelFragments.AddRange(loader.LoadModelFragments());
        }

        public string Name { get; private set; }
        public List<Stream> ModelFragments = new List<Stream>();
    }
}

namespace Microsoft.LightSwitch.Threading
{
    public interface IDispatcher
    {
    }

    /// <summary>Runs the application's logic on the calling thread.</summary>
    internal sealed class CurrentThreadDispatcher : IDispatcher
    {
    }
}

namespace Microsoft.LightSwitch.Security
{
    /// <summary>The permissions that the runtime itself defines.</summary>
    public static class ApplicationPermissions
    {
        public const string SecurityAdministration = "Microsoft.LightSwitch.Security:SecurityAdministration";

        public static ReadOnlyCollection<string> AllPermissions
        {
            get { return new ReadOnlyCollection<string>(new[] { SecurityAdministration }); }
        }
    }
}

namespace Microsoft.LightSwitch.Framework.Base
{
    using Microsoft.LightSwitch.Model;

    public abstract class ModuleFactory : IModuleFactory
    {
        public abstract IModule GetModule(IModuleDefinition moduleDefinition);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleFactoryAttribute : Attribute
    {
        public ModuleFactoryAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; private set; }
    }
}
