// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll), client half: screens, their
// details and hooks, their collection properties and the visual collections that show a query's rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.LightSwitch.Client;
using Microsoft.LightSwitch.Details.Client;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Framework.Base;
using Microsoft.LightSwitch.Framework.Client;

namespace Microsoft.LightSwitch.Client
{
    public interface IScreenObject
    {
        /// <summary>The screen's model name (LightSwitchApplication:AllMeals).</summary>
        string Name { get; }
        IScreenDetails Details { get; }
        /// <summary>Saves the screen's data workspace: runs Saving, SaveChanges, then Saved (SaveError on failure, which then throws unless handled).</summary>
        void Save();
    }

    /// <summary>The rows of a screen's query, as the screen shows them.</summary>
    public interface IVisualCollection : IEnumerable
    {
        int Count { get; }
        /// <summary>Adds a new entity to the query's entity set and to the collection.</summary>
        object AddNew();
        /// <summary>Loads the query again.</summary>
        void Refresh();
    }
}

namespace Microsoft.LightSwitch.Details.Client
{
    public interface IScreenDetails
    {
        object DataWorkspace { get; }
        /// <summary>The screen's collection properties (Meals, Seatings), in the order the screen declares them.</summary>
        IEnumerable<IScreenCollectionProperty> Collections { get; }
    }

    public interface IScreenCollectionProperty
    {
        string Name { get; }
        IVisualCollection Value { get; }
    }

    internal interface IScreenDetailsInternal
    {
        void Show(object[] args);
    }
}

namespace Microsoft.LightSwitch.Framework.Client
{
    using Microsoft.LightSwitch.Details.Framework.Client;

    public abstract class ScreenObject<TScreen, TDetails> : ObjectWithDetails<TScreen, TDetails>, IScreenObject
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        protected ScreenObject(string screenName)
        {
            Name = screenName;
        }

        public string Name { get; private set; }

        public IApplication Application
        {
            get { return ApplicationProvider.Current; }
        }

        IScreenDetails IScreenObject.Details
        {
            get { return Details; }
        }

        public void Save()
        {
            Details.Save();
        }
    }

    /// <summary>Collects validation results of a screen property (the generated validators add none).</summary>
    public class ScreenValidationResultsBuilder
    {
    }

    public sealed class VisualCollection<T> : IVisualCollection, IEnumerable<T> where T : class
    {
        private readonly Func<IDataServiceQueryable<T>> createQuery;
        private List<T> items = new List<T>();

        internal VisualCollection(Func<IDataServiceQueryable<T>> createQuery)
        {
            this.createQuery = createQuery;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>
        /// Setting SelectedItem only stores the item in this stub and runs no hook, unlike
        /// LightSwitch, which raises the collection's SelectionChanged event and so calls the
        /// screen's SelectionChanged method.
        /// </summary>
        public T SelectedItem { get; set; }

        public T AddNew()
        {
            T item = Query<T>.From(createQuery()).EntitySet.AddNew();
            items.Add(item);
            SelectedItem = item;
            return item;
        }

        object IVisualCollection.AddNew()
        {
            return AddNew();
        }

        public void Refresh()
        {
            items = createQuery().Execute().ToList();
            SelectedItem = items.FirstOrDefault();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Client
{
    public abstract class ScreenDetails<TScreen, TDetails> : IScreenDetails, IScreenDetailsInternal
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        /// <summary>The screen's generated hooks.</summary>
        public sealed class Entry
        {
            internal readonly Action<TScreen, List<IDataService>> InitializeDataWorkspace;
            internal readonly Func<TScreen, bool> Saving;
            internal readonly Action<TScreen> Saved;
            /// <summary>
            /// Closing is stored but never run in this stub, which has no way to close a screen;
            /// LightSwitch runs it when the screen is about to close.
            /// </summary>
            internal readonly Func<TScreen, bool> Closing;
            internal readonly Action<TScreen> Created;
            internal readonly Action<TScreen> Activated;
            internal readonly Func<TScreen, Exception, bool> SaveError;

            public Entry(Action<TScreen, List<IDataService>> initializeDataWorkspace, Func<TScreen, bool> saving, Action<TScreen> saved,
                Func<TScreen, bool> closing, Action<TScreen> created, Action<TScreen> activated, Func<TScreen, Exception, bool> saveError)
            {
                InitializeDataWorkspace = initializeDataWorkspace;
                Saving = saving;
                Saved = saved;
                Closing = closing;
                Created = created;
                Activated = activated;
                SaveError = saveError;
                entry = this;
            }
        }

        private static Entry entry;
        private readonly List<IDataService> saveChangesTo = new List<IDataService>();
        private object[] arguments = new object[0];

        public TScreen Screen { get; private set; }

        /// <summary>The screen's own data workspace, made by the client application.</summary>
        public object DataWorkspace { get; private set; }

        public IEnumerable<IScreenCollectionProperty> Collections
        {
            get { return DetailsEntry<TDetails>.All.Select(e => e.GetItem((TDetails)this)).OfType<IScreenCollectionProperty>().ToList(); }
        }

        internal object[] Arguments
        {
            get { return arguments; }
        }

        public static void Initialize(TScreen screen)
        {
            TDetails details = new TDetails();
            details.Screen = screen;
            screen.Details = details;
            details.DataWorkspace = ((IDataWorkspaceSource)ApplicationProvider.Current).NewDataWorkspace();
        }

        public static VisualCollection<T> GetValue<T>(TScreen screen, ScreenCollectionProperty<TScreen, TDetails, T>.Entry entry) where T : class
        {
            return entry.Get(screen.Details).Value;
        }

        /// <summary>Runs the hooks InitializeDataWorkspace, Created and Activated, then loads each collection property.</summary>
        void IScreenDetailsInternal.Show(object[] args)
        {
            arguments = args;
            if (entry != null)
            {
                entry.InitializeDataWorkspace(Screen, saveChangesTo);
                entry.Created(Screen);
                entry.Activated(Screen);
            }
            foreach (IScreenCollectionPropertyInternal property in Collections)
                property.Load();
        }

        /// <summary>Runs Saving (which may handle the save), then SaveChanges of the data services that InitializeDataWorkspace named
        /// (by default every data service of the workspace), then Saved; on failure SaveError, and the error goes on unless it handled it.</summary>
        internal void Save()
        {
            if (entry != null && entry.Saving(Screen))
                return;
            List<IDataService> services = saveChangesTo.Count > 0 ? saveChangesTo : DataServices(DataWorkspace);
            try
            {
                foreach (IDataService service in services)
                    service.SaveChanges();
            }
            catch (Exception ex)
            {
                if (entry != null && entry.SaveError(Screen, ex))
                    return;
                throw;
            }
            if (entry != null)
                entry.Saved(Screen);
        }

        private static List<IDataService> DataServices(object workspace)
        {
            return workspace.GetType().GetProperties()
                .Where(p => typeof(IDataService).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => (IDataService)p.GetValue(workspace, null))
                .ToList();
        }
    }

    public abstract class ScreenDetails<TScreen, TDetails, TPropertySet, TCommandSet, TMethodSet> : ScreenDetails<TScreen, TDetails>
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails, TPropertySet, TCommandSet, TMethodSet>, new()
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

    public abstract class ScreenPropertySet<TScreen, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public abstract class ScreenCommandSet<TScreen, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public abstract class ScreenMethodSet<TScreen, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    internal interface IScreenCollectionPropertyInternal
    {
        void Load();
    }

    /// <summary>A screen's collection property (AllMeals.Meals): its rows come from the query that its generated CreateQuery delegate builds.</summary>
    public sealed class ScreenCollectionProperty<TScreen, TDetails, T> : DetailsItem<TDetails, ScreenCollectionProperty<TScreen, TDetails, T>>,
        IScreenCollectionProperty, IScreenCollectionPropertyInternal
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
        where T : class
    {
        private Entry entry;
        private VisualCollection<T> value;

        public VisualCollection<T> Value
        {
            get { return value ?? (value = new VisualCollection<T>(CreateQuery)); }
        }

        IVisualCollection IScreenCollectionProperty.Value
        {
            get { return Value; }
        }

        private IDataServiceQueryable<T> CreateQuery()
        {
            return (IDataServiceQueryable<T>)entry.CreateQuery(Details, Details.Arguments);
        }

        /// <summary>Loads the rows, then calls the OnLoaded hook (with false, and the error goes on, when the query fails).</summary>
        void IScreenCollectionPropertyInternal.Load()
        {
            try
            {
                Value.Refresh();
            }
            catch
            {
                entry.OnLoaded(Details.Screen, false);
                throw;
            }
            entry.OnLoaded(Details.Screen, true);
        }

        public sealed class Entry : ItemEntry
        {
            internal readonly Func<TDetails, object[], IDataServiceQueryable> CreateQuery;
            internal readonly Action<TScreen, bool> OnLoaded;

            /// <summary>
            /// The stub ignores the validate, selectionChanged and onCollectionChanged delegates,
            /// so a screen's Validate, SelectionChanged and Changed methods for this collection
            /// never run. LightSwitch calls them when the screen is validated, when the selection
            /// moves and when rows are added or removed.
            /// </summary>
            public Entry(string name, DetailsStub<TDetails, Data> stub, Action<TScreen, ScreenValidationResultsBuilder> validate,
                Func<TDetails, object[], IDataServiceQueryable> createQuery, Action<TScreen> selectionChanged,
                Action<TScreen, NotifyCollectionChangedEventArgs> onCollectionChanged, Action<TScreen, bool> onLoaded)
                : base(name, stub)
            {
                CreateQuery = createQuery;
                OnLoaded = onLoaded;
            }

            internal override ScreenCollectionProperty<TScreen, TDetails, T> CreateItem(TDetails details)
            {
                return new ScreenCollectionProperty<TScreen, TDetails, T> { entry = this };
            }
        }
    }
}
