// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): data services, entity sets,
// their queries, and the data workspace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.LightSwitch.Details;
using Microsoft.LightSwitch.Details.Framework;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Framework;
using Microsoft.LightSwitch.Internal;

namespace Microsoft.LightSwitch
{
    public interface IDataServiceQueryable : IEnumerable
    {
        Type ElementType { get; }
        IEnumerable Execute();
    }

    public interface IDataServiceQueryable<T> : IDataServiceQueryable, IEnumerable<T>
    {
        new IEnumerable<T> Execute();
    }

    /// <summary>Query operators over entity sets. The filter and order run over the definition entities of the loaded rows.</summary>
    public static class DataServiceQueryable
    {
        public static IDataServiceQueryable<T> Where<T>(this IDataServiceQueryable<T> source, Expression<Func<T, bool>> predicate) where T : class
        {
            Func<T, bool> test = predicate.Compile();
            return Query<T>.From(source).Then(items => items.Where(test));
        }

        public static IDataServiceQueryable<T> OrderBy<T, TKey>(this IDataServiceQueryable<T> source, Expression<Func<T, TKey>> keySelector) where T : class
        {
            Func<T, TKey> key = keySelector.Compile();
            return Query<T>.From(source).Then(items => items.OrderBy(key));
        }

        public static IDataServiceQueryable<T> OrderByDescending<T, TKey>(this IDataServiceQueryable<T> source, Expression<Func<T, TKey>> keySelector) where T : class
        {
            Func<T, TKey> key = keySelector.Compile();
            return Query<T>.From(source).Then(items => items.OrderByDescending(key));
        }

        public static IDataServiceQueryable<T> Include<T>(this IDataServiceQueryable<T> source, string path) where T : class
        {
            Query<T> query = Query<T>.From(source);
            return new Query<T>(query.EntitySet, query.Includes.Concat(new[] { path }).ToArray(), query.Transform);
        }
    }

    internal sealed class Query<T> : IDataServiceQueryable<T> where T : class
    {
        internal readonly EntitySet<T> EntitySet;
        internal readonly string[] Includes;
        internal readonly Func<IEnumerable<T>, IEnumerable<T>> Transform;

        internal Query(EntitySet<T> entitySet, string[] includes, Func<IEnumerable<T>, IEnumerable<T>> transform)
        {
            EntitySet = entitySet;
            Includes = includes;
            Transform = transform;
        }

        internal static Query<T> From(IDataServiceQueryable<T> source)
        {
            return source as Query<T> ?? new Query<T>((EntitySet<T>)source, new string[0], items => items);
        }

        internal Query<T> Then(Func<IEnumerable<T>, IEnumerable<T>> next)
        {
            Func<IEnumerable<T>, IEnumerable<T>> transform = Transform;
            return new Query<T>(EntitySet, Includes, items => next(transform(items)));
        }

        public Type ElementType
        {
            get { return typeof(T); }
        }

        public IEnumerable<T> Execute()
        {
            return Transform(EntitySet.GetEntities(Includes).Cast<T>()).ToList();
        }

        IEnumerable IDataServiceQueryable.Execute()
        {
            return Execute();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Execute().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Microsoft.LightSwitch.Framework
{
    public sealed class EntitySet<T> : Base.ObjectWithDetails<EntitySet<T>, EntitySetDetails<T>>, IDataServiceQueryable<T>, IEntitySet where T : class
    {
        internal EntitySet(IDataService dataService, string name)
        {
            Details = new EntitySetDetails<T>(dataService, name);
        }

        public string Name
        {
            get { return Details.Name; }
        }

        Type IEntitySet.EntityType
        {
            get { return typeof(T); }
        }

        IDataService IEntitySet.DataService
        {
            get { return Details.DataService; }
        }

        Type IDataServiceQueryable.ElementType
        {
            get { return typeof(T); }
        }

        public T AddNew()
        {
            return (T)EntityFactory.Create(this, null);
        }

        IEntityObject IEntitySet.AddNew()
        {
            return (IEntityObject)AddNew();
        }

        public IEnumerable<IEntityObject> GetEntities(params string[] includes)
        {
            IDataService dataService = Details.DataService;
            return dataService.Details.Implementation.GetEntities(Name, includes)
                .Select(i => EntityFactory.Wrap(dataService, typeof(T), i)).ToList();
        }

        public IEnumerable<T> Execute()
        {
            return GetEntities().Cast<T>();
        }

        IEnumerable IDataServiceQueryable.Execute()
        {
            return Execute();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Execute().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework
{
    public sealed class EntitySetDetails<T>
    {
        internal EntitySetDetails(IDataService dataService, string name)
        {
            DataService = dataService;
            Name = name;
        }

        public IDataService DataService { get; private set; }

        public string Name { get; private set; }
    }

    internal interface IEntitySetProperty
    {
        IEntitySet EntitySet { get; }
    }

    public sealed class DataServiceEntitySetProperty<TDataService, TDetails, TEntity> : DetailsItem<TDetails, DataServiceEntitySetProperty<TDataService, TDetails, TEntity>>, IEntitySetProperty
        where TDetails : class, IDataServiceDetails
        where TEntity : class
    {
        private EntitySet<TEntity> entitySet;

        public EntitySet<TEntity> EntitySet
        {
            get { return entitySet ?? (entitySet = new EntitySet<TEntity>(((IDataServiceDetailsInternal)Details).DataService, Name)); }
        }

        IEntitySet IEntitySetProperty.EntitySet
        {
            get { return EntitySet; }
        }

        public sealed class Entry : ItemEntry
        {
            public Entry(string name, DetailsStub<TDetails, Data> stub)
                : base(name, stub)
            {
            }

            internal override DataServiceEntitySetProperty<TDataService, TDetails, TEntity> CreateItem(TDetails details)
            {
                return new DataServiceEntitySetProperty<TDataService, TDetails, TEntity>();
            }
        }
    }

    /// <summary>The generated Seatings_Single/…_SingleOrDefault queries: their entity set looked up by key (Id).</summary>
    public sealed class CreateScalarQueryMethod<TDataService, TDetails, TEntity> : DetailsItem<TDetails, CreateScalarQueryMethod<TDataService, TDetails, TEntity>>
        where TDetails : class, IDataServiceDetails
        where TEntity : class
    {
        public Invocation CreateInvocation(params object[] args)
        {
            return new Invocation(this, args);
        }

        public sealed class Invocation : IExecutable
        {
            private readonly CreateScalarQueryMethod<TDataService, TDetails, TEntity> method;
            private readonly object[] args;

            internal Invocation(CreateScalarQueryMethod<TDataService, TDetails, TEntity> method, object[] args)
            {
                this.method = method;
                this.args = args;
            }

            public TEntity Execute()
            {
                int separator = method.Name.LastIndexOf('_');
                string setName = method.Name.Substring(0, separator);
                bool orDefault = method.Name.Substring(separator + 1) == "SingleOrDefault";
                System.Reflection.PropertyInfo key = typeof(TEntity).GetProperty("Id");
                object id = args[0];
                TEntity found = method.Details.GetEntitySet(setName).GetEntities().Cast<TEntity>()
                    .SingleOrDefault(e => id != null && object.Equals(key.GetValue(e, null), id));
                if (found == null && !orDefault)
                    throw new InvalidOperationException(string.Format("{0}: no {1} has the Id {2}.", method.Name, typeof(TEntity).Name, id));
                return found;
            }

            void IExecutable.Execute()
            {
                Execute();
            }
        }

        public sealed class Entry : ItemEntry
        {
            public Entry(string name, DetailsStub<TDetails, Data> stub)
                : base(name, stub)
            {
            }

            internal override CreateScalarQueryMethod<TDataService, TDetails, TEntity> CreateItem(TDetails details)
            {
                return new CreateScalarQueryMethod<TDataService, TDetails, TEntity>();
            }
        }
    }

    public sealed class DataWorkspaceDataServiceProperty<TWorkspace, TDetails, TDataService> : DetailsItem<TDetails, DataWorkspaceDataServiceProperty<TWorkspace, TDetails, TDataService>>
        where TDetails : class
        where TDataService : class, IDataService
    {
        private TDataService dataService;

        /// <summary>The data service, created through the composed IDataServiceFactory on first use.</summary>
        public TDataService DataService
        {
            get
            {
                if (dataService == null)
                {
                    IDataServiceFactory factory = Composition.GetExport<IDataServiceFactory>();
                    TDataService created = (TDataService)factory.CreateDataService(typeof(TDataService));
                    IDataServiceDetailsInternal details = (IDataServiceDetailsInternal)created.Details;
                    details.DataWorkspace = ((Base.IDataWorkspaceDetails)Details).DataWorkspace;
                    details.Implementation = factory.CreateDataServiceImplementation(created);
                    dataService = created;
                }
                return dataService;
            }
        }

        public sealed class Entry : ItemEntry
        {
            public Entry(string name, DetailsStub<TDetails, Data> stub)
                : base(name, stub)
            {
            }

            internal override DataWorkspaceDataServiceProperty<TWorkspace, TDetails, TDataService> CreateItem(TDetails details)
            {
                return new DataWorkspaceDataServiceProperty<TWorkspace, TDetails, TDataService>();
            }
        }
    }

    internal interface IDataServiceDetailsInternal : IDataServiceDetails
    {
        IDataService DataService { get; }
        new object DataWorkspace { get; set; }
        new IDataServiceImplementation Implementation { get; set; }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Base
{
    public abstract class DataServiceDetails<TDataService, TDetails> : IDataServiceDetailsInternal
        where TDataService : global::Microsoft.LightSwitch.Framework.Base.DataService<TDataService, TDetails>
        where TDetails : DataServiceDetails<TDataService, TDetails>, new()
    {
        public TDataService DataService { get; internal set; }

        public object DataWorkspace { get; set; }

        public IDataServiceImplementation Implementation { get; set; }

        public string Name
        {
            get { return typeof(TDataService).Name; }
        }

        IDataService IDataServiceDetailsInternal.DataService
        {
            get { return DataService; }
        }

        public IEnumerable<IEntitySet> EntitySets
        {
            get
            {
                return DetailsEntry<TDetails>.All.Select(e => e.GetItem((TDetails)this)).OfType<IEntitySetProperty>().Select(p => p.EntitySet);
            }
        }

        public IEntitySet GetEntitySet(string name)
        {
            return EntitySets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static EntitySet<TEntity> GetValue<TEntity>(TDataService dataService, DataServiceEntitySetProperty<TDataService, TDetails, TEntity>.Entry entry) where TEntity : class
        {
            return entry.Get(dataService.Details).EntitySet;
        }
    }

    public abstract class DataServiceDetails<TDataService, TDetails, TPropertySet, TMethodSet> : DataServiceDetails<TDataService, TDetails>
        where TDataService : global::Microsoft.LightSwitch.Framework.Base.DataService<TDataService, TDetails>
        where TDetails : DataServiceDetails<TDataService, TDetails, TPropertySet, TMethodSet>, new()
        where TPropertySet : DetailsItemSet<TDetails>, new()
        where TMethodSet : DetailsItemSet<TDetails>, new()
    {
        private TPropertySet properties;
        private TMethodSet methods;

        public TPropertySet Properties
        {
            get { return properties ?? (properties = DetailsItemSet<TDetails>.Create<TPropertySet>((TDetails)this)); }
        }

        public TMethodSet Methods
        {
            get { return methods ?? (methods = DetailsItemSet<TDetails>.Create<TMethodSet>((TDetails)this)); }
        }
    }

    public abstract class DataServicePropertySet<TDataService, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public abstract class DataServiceMethodSet<TDataService, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    internal interface IDataWorkspaceDetails
    {
        object DataWorkspace { get; }
    }

    public abstract class DataWorkspaceDetails<TWorkspace, TDetails> : IDataWorkspaceDetails
        where TWorkspace : global::Microsoft.LightSwitch.Framework.Base.DataWorkspace<TWorkspace, TDetails>
        where TDetails : DataWorkspaceDetails<TWorkspace, TDetails>, new()
    {
        public TWorkspace DataWorkspace { get; internal set; }

        object IDataWorkspaceDetails.DataWorkspace
        {
            get { return DataWorkspace; }
        }

        public static TDataService GetValue<TDataService>(TWorkspace workspace, DataWorkspaceDataServiceProperty<TWorkspace, TDetails, TDataService>.Entry entry) where TDataService : class, IDataService
        {
            return entry.Get(workspace.Details).DataService;
        }
    }

    public abstract class DataWorkspaceDetails<TWorkspace, TDetails, TPropertySet> : DataWorkspaceDetails<TWorkspace, TDetails>
        where TWorkspace : global::Microsoft.LightSwitch.Framework.Base.DataWorkspace<TWorkspace, TDetails>
        where TDetails : DataWorkspaceDetails<TWorkspace, TDetails, TPropertySet>, new()
        where TPropertySet : DetailsItemSet<TDetails>, new()
    {
        private TPropertySet properties;

        public TPropertySet Properties
        {
            get { return properties ?? (properties = DetailsItemSet<TDetails>.Create<TPropertySet>((TDetails)this)); }
        }
    }

    public abstract class DataWorkspacePropertySet<TWorkspace, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }
}

namespace Microsoft.LightSwitch.Framework.Base
{
    public abstract class DataService<TDataService, TDetails> : ObjectWithDetails<TDataService, TDetails>, IDataService
        where TDataService : DataService<TDataService, TDetails>
        where TDetails : DataServiceDetails<TDataService, TDetails>, new()
    {
        protected DataService()
        {
            Details = new TDetails { DataService = (TDataService)this };
        }

        IDataServiceDetails IDataService.Details
        {
            get { return Details; }
        }

        /// <summary>
        /// SaveChanges hands the save straight to the implementation without validating the changed
        /// entities. LightSwitch validates them first and throws a validation exception when any
        /// has errors.
        /// </summary>
        public void SaveChanges()
        {
            Details.Implementation.SaveChanges();
        }
    }

    public abstract class DataWorkspace<TWorkspace, TDetails> : ObjectWithDetails<TWorkspace, TDetails>
        where TWorkspace : DataWorkspace<TWorkspace, TDetails>
        where TDetails : DataWorkspaceDetails<TWorkspace, TDetails>, new()
    {
        protected DataWorkspace()
        {
            Details = new TDetails { DataWorkspace = (TWorkspace)this };
        }
    }
}
