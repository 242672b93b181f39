// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): applications, their details,
// the MEF composition of the application's parts, and the server's start.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Model;
using Microsoft.LightSwitch.Threading;

namespace Microsoft.LightSwitch
{
    /// <summary>The MEF container of the running application's parts, composed once per application domain.</summary>
    internal static class Composition
    {
        private static CompositionContainer container;

        internal static bool IsComposed
        {
            get { return container != null; }
        }

        internal static void Compose(IEnumerable<Assembly> assemblies)
        {
            container = new CompositionContainer(new AggregateCatalog(assemblies.Select(a => new AssemblyCatalog(a))));
        }

        internal static T GetExport<T>()
        {
            if (container == null)
                Framework.Server.ServerStart.EnsureStarted();
            return container.GetExportedValue<T>();
        }

        internal static IEnumerable<T> GetExports<T>()
        {
            return container.GetExportedValues<T>();
        }

        /// <summary>Reads the module loaders' model fragments into the application's definition.</summary>
        internal static ApplicationDefinition CreateDefinition(string name)
        {
            return new ApplicationDefinition(name, GetExports<IModuleDefinitionLoader>());
        }

        internal static void CheckModule(IModuleDefinition definition, IModule application)
        {
            if (GetExports<IModuleFactory>().All(f => f.GetModule(definition) != application))
                throw new InvalidOperationException("No module factory serves the application " + definition.Name + ".");
        }
    }
}

namespace Microsoft.LightSwitch.Framework.Base
{
    public static class ApplicationProvider
    {
        public static IApplication Current { get; internal set; }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Base
{
    public abstract class ApplicationDetails<TApplication, TDetails>
        where TApplication : global::Microsoft.LightSwitch.Framework.Base.ObjectWithDetails<TApplication, TDetails>
        where TDetails : ApplicationDetails<TApplication, TDetails>, new()
    {
        public abstract class Entry
        {
            internal readonly Action<TApplication> Initialized;

            protected Entry(Action<TApplication> initialized)
            {
                Initialized = initialized;
                entry = this;
            }
        }

        private static Entry entry;

        public TApplication Application { get; private set; }

        public static void Initialize(TApplication application)
        {
            RuntimeHelpers.RunClassConstructor(typeof(TDetails).TypeHandle);
            TDetails details = new TDetails();
            details.Application = application;
            application.Details = details;
            if (entry != null)
                entry.Initialized(application);
            details.OnInitialized();
        }

        internal virtual void OnInitialized()
        {
        }

        internal static Entry RegisteredEntry
        {
            get { return entry; }
        }
    }
}

namespace Microsoft.LightSwitch.Server
{
    public interface IServerApplication : IApplication, IModule
    {
    }
}

namespace Microsoft.LightSwitch.ServerGenerated
{
    using Microsoft.LightSwitch.Server;

    public interface IServerApplicationFactory
    {
        IServerApplication CreateApplication(IServiceApplicationDefinition applicationDefinition, IDispatcher logicDispatcher);
    }
}

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    using Microsoft.LightSwitch.Internal;
    using Microsoft.LightSwitch.Server;

    public abstract class ServerApplicationFactory : IServerApplicationFactory
    {
        protected abstract IServerApplication CreateApplication(IServiceApplicationDefinition applicationDefinition, IDispatcher logicDispatcher);

        IServerApplication IServerApplicationFactory.CreateApplication(IServiceApplicationDefinition applicationDefinition, IDispatcher logicDispatcher)
        {
            return CreateApplication(applicationDefinition, logicDispatcher);
        }
    }

    public abstract class DataServiceFactory : IDataServiceFactory
    {
        protected virtual IDataService CreateDataService(Type dataServiceType)
        {
            throw new NotSupportedException("No data service " + dataServiceType.Name + ".");
        }

        protected virtual IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService) where TDataService : IDataService
        {
            throw new NotSupportedException("No implementation of the data service " + typeof(TDataService).Name + ".");
        }

        IDataService IDataServiceFactory.CreateDataService(Type dataServiceType)
        {
            return CreateDataService(dataServiceType);
        }

        IDataServiceImplementation IDataServiceFactory.CreateDataServiceImplementation<TDataService>(TDataService dataService)
        {
            return CreateDataServiceImplementation(dataService);
        }
    }
}

namespace Microsoft.LightSwitch.Framework.Server
{
    using Microsoft.LightSwitch.Server;
    using Microsoft.LightSwitch.ServerGenerated;

    public abstract class ServerApplication<TApplication, TDetails> : Base.ObjectWithDetails<TApplication, TDetails>, IServerApplication
        where TApplication : ServerApplication<TApplication, TDetails>
        where TDetails : ApplicationDetails<TApplication, TDetails>, new()
    {
        protected ServerApplication(IServiceApplicationDefinition applicationDefinition, IDispatcher logicDispatcher)
        {
            Definition = applicationDefinition;
            Current = (TApplication)this;
            Base.ApplicationProvider.Current = this;
        }

        public static TApplication Current { get; private set; }

        public IServiceApplicationDefinition Definition { get; private set; }
    }

    public abstract class ServerApplication<TApplication, TDetails, TDataWorkspace> : ServerApplication<TApplication, TDetails>, IApplication<TDataWorkspace>
        where TApplication : ServerApplication<TApplication, TDetails, TDataWorkspace>
        where TDetails : ApplicationDetails<TApplication, TDetails>, new()
        where TDataWorkspace : new()
    {
        protected ServerApplication(IServiceApplicationDefinition applicationDefinition, IDispatcher logicDispatcher)
            : base(applicationDefinition, logicDispatcher)
        {
        }

        public TDataWorkspace CreateDataWorkspace()
        {
            return new TDataWorkspace();
        }
    }

    /// <summary>
    /// The server's start, as the LightSwitch host does it: composes the MEF parts of Application.Server
    /// and Application.Common once per application domain and creates the server Application through its factory.
    /// </summary>
    public static class ServerStart
    {
        private static readonly object gate = new object();

        public static void EnsureStarted()
        {
            lock (gate)
            {
                if (Composition.IsComposed)
                    return;
                Composition.Compose(new[] { Assembly.Load("Application.Server"), Assembly.Load("Application.Common") });
                ApplicationDefinition definition = Composition.CreateDefinition("LightSwitchServiceApplication");
                IServerApplication application = Composition.GetExport<IServerApplicationFactory>()
                    .CreateApplication(definition, new CurrentThreadDispatcher());
                Composition.GetExport<Internal.ITypeMappingProvider>();
                Composition.CheckModule(definition, application);
            }
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Server
{
    public abstract class ServerApplicationDetails<TApplication, TDetails> : ApplicationDetails<TApplication, TDetails>
        where TApplication : global::Microsoft.LightSwitch.Framework.Base.ObjectWithDetails<TApplication, TDetails>
        where TDetails : ServerApplicationDetails<TApplication, TDetails>, new()
    {
        public new sealed class Entry : ApplicationDetails<TApplication, TDetails>.Entry
        {
            public Entry(Action<TApplication> initialized)
                : base(initialized)
            {
            }
        }
    }

    public abstract class ServerApplicationDetails<TApplication, TDetails, TPropertySet, TCommandSet, TMethodSet> : ServerApplicationDetails<TApplication, TDetails>
        where TApplication : global::Microsoft.LightSwitch.Framework.Base.ObjectWithDetails<TApplication, TDetails>
        where TDetails : ServerApplicationDetails<TApplication, TDetails, TPropertySet, TCommandSet, TMethodSet>, new()
        where TPropertySet : DetailsItemSet<TDetails>, new()
        where TCommandSet : DetailsItemSet<TDetails>, new()
        where TMethodSet : DetailsItemSet<TDetails>, new()
    {
        private TPropertySet properties;
        private TCommandSet commands;
        private TMethodSet methods;

        public TPropertySet Properties
        {
            get { return properties ?? (properties = DetailsItemSet<TDetails>.Create<TPropertySet>((TDetails)this)); }
        }

        public TCommandSet Commands
        {
            get { return commands ?? (commands = DetailsItemSet<TDetails>.Create<TCommandSet>((TDetails)this)); }
        }

        public TMethodSet Methods
        {
            get { return methods ?? (methods = DetailsItemSet<TDetails>.Create<TMethodSet>((TDetails)this)); }
        }
    }

    public abstract class ServerApplicationPropertySet<TApplication, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public abstract class ServerApplicationCommandSet<TApplication, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public abstract class ServerApplicationMethodSet<TApplication, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }
}
