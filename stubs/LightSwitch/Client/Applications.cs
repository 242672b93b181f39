// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll), client half: the client
// application, its details, commands and methods, the client's MEF factory, and the client's start
// (which the Silverlight client shell does in LightSwitch; here the console shell in stubs/ClientShell).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Microsoft.LightSwitch.Client;
using Microsoft.LightSwitch.Details.Client;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Framework.Base;
using Microsoft.LightSwitch.Model;

namespace Microsoft.LightSwitch.Client
{
    public interface IClientApplication : IApplication, IModule
    {
        IClientApplicationDetails Details { get; }
        /// <summary>The screen shown last.</summary>
        IScreenObject ActiveScreen { get; }
    }

    /// <summary>Makes the data workspaces of the client application's screens.</summary>
    internal interface IDataWorkspaceSource
    {
        object NewDataWorkspace();
    }

    /// <summary>Lets the runtime set the active screen of a client application without knowing its type arguments.</summary>
    internal interface IClientApplicationInternal
    {
        IScreenObject ActiveScreen { set; }
    }
}

namespace Microsoft.LightSwitch.Details.Client
{
    public interface IClientApplicationDetails
    {
        /// <summary>The application's commands (ShowAllMeals, …), in the order the application declares them.</summary>
        IEnumerable<IApplicationCommand> Commands { get; }
        void InvokeMethod(IApplicationMethod method, params object[] args);
    }

    public interface IApplicationCommand
    {
        string Name { get; }
        void Execute();
    }

    public interface IApplicationMethod
    {
        string Name { get; }
        IExecutable CreateInvocation(params object[] args);
    }
}

namespace Microsoft.LightSwitch.Framework.Client
{
    using Microsoft.LightSwitch.ClientGenerated;
    using Microsoft.LightSwitch.Details.Framework.Client;

    public abstract class ClientApplication<TApplication, TDetails> : ObjectWithDetails<TApplication, TDetails>, IClientApplication, IClientApplicationInternal
        where TApplication : ClientApplication<TApplication, TDetails>
        where TDetails : ClientApplicationDetails<TApplication, TDetails>, new()
    {
        protected ClientApplication(IApplicationDefinition applicationDefinition)
        {
            Definition = applicationDefinition;
            Current = (TApplication)this;
            ApplicationProvider.Current = this;
        }

        public static TApplication Current { get; private set; }

        public IApplicationDefinition Definition { get; private set; }

        public IScreenObject ActiveScreen { get; private set; }

        IScreenObject IClientApplicationInternal.ActiveScreen
        {
            set { ActiveScreen = value; }
        }

        IClientApplicationDetails IClientApplication.Details
        {
            get { return Details; }
        }
    }

    public abstract class ClientApplication<TApplication, TDetails, TDataWorkspace> : ClientApplication<TApplication, TDetails>, IApplication<TDataWorkspace>, IDataWorkspaceSource
        where TApplication : ClientApplication<TApplication, TDetails, TDataWorkspace>
        where TDetails : ClientApplicationDetails<TApplication, TDetails>, new()
        where TDataWorkspace : new()
    {
        protected ClientApplication(IApplicationDefinition applicationDefinition)
            : base(applicationDefinition)
        {
        }

        public TDataWorkspace CreateDataWorkspace()
        {
            return new TDataWorkspace();
        }

        object IDataWorkspaceSource.NewDataWorkspace()
        {
            return CreateDataWorkspace();
        }
    }

    /// <summary>
    /// The client's start, as the LightSwitch client shell does it: composes the MEF parts of Application.Client
    /// and Application.Common and creates the client Application through its factory. The client's own address
    /// is taken one level below the server's (serverAddress + "Client/"), so that the generated
    /// CreateServiceUri("../ApplicationData.svc") reaches the server's data service.
    /// </summary>
    public static class ClientStart
    {
        private static readonly object gate = new object();
        private static IClientApplication application;

        /// <summary>The client's address, against which the data services' relative addresses resolve.</summary>
        public static Uri ClientAddress { get; private set; }

        /// <summary>Starts the client against the server at serverAddress (http://127.0.0.1:8080/); once per application domain.</summary>
        public static IClientApplication Start(Uri serverAddress)
        {
            lock (gate)
            {
                if (application != null)
                    return application;
                string root = serverAddress.AbsoluteUri;
                if (!root.EndsWith("/", StringComparison.Ordinal))
                    root += "/";
                ClientAddress = new Uri(new Uri(root), "Client/");
                Composition.Compose(new[] { Assembly.Load("Application.Client"), Assembly.Load("Application.Common") });
                ApplicationDefinition definition = Composition.CreateDefinition("LightSwitchApplication");
                IClientApplication created = Composition.GetExport<IClientApplicationFactory>().CreateApplication(definition);
                Composition.GetExport<Internal.ITypeMappingProvider>();
                Composition.CheckModule(definition, created);
                application = created;
                return application;
            }
        }
    }
}

namespace Microsoft.LightSwitch.ClientGenerated
{
    using Microsoft.LightSwitch.Client;

    public interface IClientApplicationFactory
    {
        IClientApplication CreateApplication(IApplicationDefinition applicationDefinition);
    }
}

namespace Microsoft.LightSwitch.ClientGenerated.Implementation
{
    using Microsoft.LightSwitch.Client;

    public abstract class ClientApplicationFactory : IClientApplicationFactory
    {
        protected abstract IClientApplication CreateApplication(IApplicationDefinition applicationDefinition);

        IClientApplication IClientApplicationFactory.CreateApplication(IApplicationDefinition applicationDefinition)
        {
            return CreateApplication(applicationDefinition);
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Client
{
    using Microsoft.LightSwitch.Framework.Client;

    public abstract class ClientApplicationDetails<TApplication, TDetails> : ApplicationDetails<TApplication, TDetails>, IClientApplicationDetails
        where TApplication : ObjectWithDetails<TApplication, TDetails>
        where TDetails : ClientApplicationDetails<TApplication, TDetails>, new()
    {
        public new sealed class Entry : ApplicationDetails<TApplication, TDetails>.Entry
        {
            internal readonly Action<TApplication> LoggedIn;

            public Entry(Action<TApplication> initialized, Action<TApplication> loggedIn)
                : base(initialized)
            {
                LoggedIn = loggedIn;
            }
        }

        internal override void OnInitialized()
        {
            Entry entry = RegisteredEntry as Entry;
            if (entry != null)
                entry.LoggedIn(Application);
        }

        /// <summary>Creates the screen (through factory, or else CreateScreen), runs its hooks, loads its collections, and makes it the active screen.</summary>
        public void ShowScreen(string screenName, Func<IScreenObject> factory, IEnumerable<object> args)
        {
            object[] arguments = args == null ? new object[0] : args.ToArray();
            IScreenObject screen = factory != null ? factory() : CreateScreen(screenName.Substring(screenName.IndexOf(':') + 1), arguments);
            ((IScreenDetailsInternal)screen.Details).Show(arguments);
            ((IClientApplicationInternal)Application).ActiveScreen = screen;
        }

        protected virtual IScreenObject CreateScreen(string screenName, params object[] args)
        {
            throw new ArgumentException("The application has no screen " + screenName + ".", "screenName");
        }

        IEnumerable<IApplicationCommand> IClientApplicationDetails.Commands
        {
            get { return DetailsEntry<TDetails>.All.Select(e => e.GetItem((TDetails)this)).OfType<IApplicationCommand>().ToList(); }
        }

        void IClientApplicationDetails.InvokeMethod(IApplicationMethod method, params object[] args)
        {
            method.CreateInvocation(args).Execute();
        }
    }

    public abstract class ClientApplicationDetails<TApplication, TDetails, TPropertySet, TCommandSet, TMethodSet> : ClientApplicationDetails<TApplication, TDetails>
        where TApplication : ObjectWithDetails<TApplication, TDetails>
        where TDetails : ClientApplicationDetails<TApplication, TDetails, TPropertySet, TCommandSet, TMethodSet>, new()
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

    public abstract class ClientApplicationPropertySet<TApplication, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public abstract class ClientApplicationCommandSet<TApplication, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public abstract class ClientApplicationMethodSet<TApplication, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Base
{
    /// <summary>An application command (ShowAllMeals): runs the executable object that its generated delegate creates.</summary>
    public sealed class ApplicationCommand<TApplication, TDetails> : DetailsItem<TDetails, ApplicationCommand<TApplication, TDetails>>, IApplicationCommand
        where TDetails : class
    {
        private Entry entry;

        public void Execute()
        {
            entry.CreateExecutableObject(Details).Execute();
        }

        public sealed class Entry : ItemEntry
        {
            internal readonly Func<TDetails, IExecutable> CreateExecutableObject;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TDetails, IExecutable> createExecutableObject)
                : base(name, stub)
            {
                CreateExecutableObject = createExecutableObject;
            }

            internal override ApplicationCommand<TApplication, TDetails> CreateItem(TDetails details)
            {
                return new ApplicationCommand<TApplication, TDetails> { entry = this };
            }
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework
{
    /// <summary>An application method (ShowAllMeals): checks its generated CanInvoke delegate, then runs its InvokeMethod delegate.</summary>
    public sealed class ApplicationMethod<TApplication, TDetails> : DetailsItem<TDetails, ApplicationMethod<TApplication, TDetails>>, IApplicationMethod
        where TDetails : class
    {
        private Entry entry;

        public Invocation CreateInvocation(params object[] args)
        {
            return new Invocation(this, new ReadOnlyCollection<object>(args ?? new object[0]));
        }

        IExecutable IApplicationMethod.CreateInvocation(params object[] args)
        {
            return CreateInvocation(args);
        }

        public sealed class Invocation : IExecutable
        {
            private readonly ApplicationMethod<TApplication, TDetails> method;
            private readonly ReadOnlyCollection<object> args;

            internal Invocation(ApplicationMethod<TApplication, TDetails> method, ReadOnlyCollection<object> args)
            {
                this.method = method;
                this.args = args;
            }

            public void Execute()
            {
                Exception refused = method.entry.CanInvoke(method.Details, args, new InvalidOperationException("The method " + method.Name + " can't be invoked now."));
                if (refused != null)
                    throw refused;
                method.entry.InvokeMethod(method.Details, args);
            }
        }

        public sealed class Entry : ItemEntry
        {
            internal readonly Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> CanInvoke;
            internal readonly Action<TDetails, ReadOnlyCollection<object>> InvokeMethod;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> canInvoke,
                Action<TDetails, ReadOnlyCollection<object>> invokeMethod)
                : base(name, stub)
            {
                CanInvoke = canInvoke;
                InvokeMethod = invokeMethod;
            }

            internal override ApplicationMethod<TApplication, TDetails> CreateItem(TDetails details)
            {
                return new ApplicationMethod<TApplication, TDetails> { entry = this };
            }
        }
    }
}
