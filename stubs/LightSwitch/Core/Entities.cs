// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): entities and their properties.
// A definition entity (Seating, Meal) keeps no values of its own: each property goes through the
// generated Get/SetImplementationValue delegates to its implementation entity (EF on the server,
// WCF Data Services on the client), which raises its changes back through IEntityImplementationHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Framework;
using Microsoft.LightSwitch.Framework.Base;
using Microsoft.LightSwitch.Internal;

namespace Microsoft.LightSwitch.Framework.Base
{
    public abstract class EntityObject<TEntity, TDetails> : ObjectWithDetails<TEntity, TDetails>, IEntityObject, INotifyPropertyChanged
        where TEntity : EntityObject<TEntity, TDetails>
        where TDetails : EntityDetails<TEntity, TDetails>, new()
    {
        internal readonly EntitySet<TEntity> InitialEntitySet;

        protected EntityObject(EntitySet<TEntity> entitySet)
        {
            InitialEntitySet = entitySet;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        Details.IEntityDetails IEntityObject.Details
        {
            get { return Details; }
        }

        public void Delete()
        {
            Details.Delete();
        }

        internal void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace Microsoft.LightSwitch.Framework
{
    /// <summary>The entities on the many side of an association (Meal.Seatings1), as definition entities.</summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : class, IEntityObject
    {
        private readonly Func<IEnumerable> implementations;
        private readonly IDataService dataService;

        internal EntityCollection(IDataService dataService, Func<IEnumerable> implementations)
        {
            this.dataService = dataService;
            this.implementations = implementations;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            foreach (IEntityImplementation i in implementations())
                yield return (TEntity)EntityFactory.Wrap(dataService, typeof(TEntity), i);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Creates definition entities and wraps implementation entities, one definition object per implementation object.</summary>
    internal static class EntityFactory
    {
        private static readonly Dictionary<Type, Func<IEntitySet, object>> creators = new Dictionary<Type, Func<IEntitySet, object>>();

        [ThreadStatic]
        internal static IEntityImplementation PendingImplementation;

        internal static void Register(Type entityType, Func<IEntitySet, object> createNew)
        {
            lock (creators)
                creators[entityType] = createNew;
        }

        internal static IEntityObject Create(IEntitySet entitySet, IEntityImplementation implementation)
        {
            Type detailsType = entitySet.EntityType.BaseType.GetGenericArguments()[1];
            RuntimeHelpers.RunClassConstructor(detailsType.TypeHandle);
            Func<IEntitySet, object> create;
            lock (creators)
                create = creators[entitySet.EntityType];
            PendingImplementation = implementation;
            try
            {
                return (IEntityObject)create(entitySet);
            }
            finally
            {
                PendingImplementation = null;
            }
        }

        internal static IEntityObject Wrap(IDataService dataService, Type entityType, IEntityImplementation implementation)
        {
            if (implementation == null)
                return null;
            IEntityDetailsHost host = implementation.Host as IEntityDetailsHost;
            if (host != null)
                return host.Entity;
            foreach (IEntitySet set in dataService.Details.EntitySets)
                if (set.EntityType == entityType)
                    return Create(set, implementation);
            throw new InvalidOperationException("No entity set of " + entityType.Name + " in " + dataService.Details.Name + ".");
        }
    }

    internal interface IEntityDetailsHost : IEntityImplementationHost
    {
        IEntityObject Entity { get; }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Base
{
    public abstract class BusinessDetails<TEntity, TDetails> where TDetails : class
    {
        public static DateTime ClearDateTimeKind(DateTime value)
        {
            return DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
        }
    }

    public abstract class EntityDetails<TEntity, TDetails> : BusinessDetails<TEntity, TDetails>, Details.IEntityDetails, IEntityDetailsHost
        where TEntity : EntityObject<TEntity, TDetails>
        where TDetails : EntityDetails<TEntity, TDetails>, new()
    {
        public sealed class Entry
        {
            internal readonly Func<EntitySet<TEntity>, TEntity> CreateNew;
            internal readonly Action<TEntity> Created;

            public Entry(Func<EntitySet<TEntity>, TEntity> createNew, Action<TEntity> created, Func<TEntity, bool> allowSaveWithErrors)
            {
                CreateNew = createNew;
                Created = created;
                entry = this;
                EntityFactory.Register(typeof(TEntity), set => createNew((EntitySet<TEntity>)set));
            }
        }

        private static Entry entry;

        public TEntity Entity { get; private set; }

        public EntitySet<TEntity> EntitySet { get; private set; }

        public IEntityImplementation Implementation { get; private set; }

        IEntitySet Details.IEntityDetails.EntitySet
        {
            get { return EntitySet; }
        }

        IEntityObject IEntityDetailsHost.Entity
        {
            get { return Entity; }
        }

        internal IDataService DataService
        {
            get { return EntitySet.Details.DataService; }
        }

        public static void Initialize(TEntity entity)
        {
            EntitySet<TEntity> set = entity.InitialEntitySet;
            if (set == null)
                throw new InvalidOperationException("A " + typeof(TEntity).Name + " is created through its entity set: use AddNew().");
            TDetails details = new TDetails();
            details.Entity = entity;
            details.EntitySet = set;
            entity.Details = details;
            IEntityImplementation implementation = EntityFactory.PendingImplementation;
            EntityFactory.PendingImplementation = null;
            bool isNew = implementation == null;
            if (isNew)
                implementation = set.Details.DataService.Details.Implementation.CreateEntity(set.Name, typeof(TEntity));
            details.Implementation = implementation;
            implementation.Initialize(details);
            if (isNew && entry != null)
                entry.Created(entity);
        }

        public void Delete()
        {
            DataService.Details.Implementation.DeleteEntity(Implementation);
        }

        void IEntityImplementationHost.RaisePropertyChanged(string propertyName)
        {
            Entity.RaisePropertyChanged(propertyName);
        }

        public static T GetValue<T>(TEntity entity, EntityStorageProperty<TEntity, TDetails, T>.Entry entry)
        {
            return entry.GetImplementationValue(entity.Details);
        }

        public static void SetValue<T>(TEntity entity, EntityStorageProperty<TEntity, TDetails, T>.Entry entry, T value)
        {
            entry.SetImplementationValue(entity.Details, value);
            entry.OnValueChanged(entity);
        }

        public static T GetValue<T>(TEntity entity, EntityComputedProperty<TEntity, TDetails, T>.Entry entry)
        {
            return entry.ComputeValue(entity);
        }

        public static T GetValue<T>(TEntity entity, EntityReferenceProperty<TEntity, TDetails, T>.Entry entry)
        {
            return entry.GetImplementationValue(entity.Details);
        }

        public static void SetValue<T>(TEntity entity, EntityReferenceProperty<TEntity, TDetails, T>.Entry entry, T value)
        {
            entry.SetImplementationValue(entity.Details, value);
            entry.OnValueChanged(entity);
        }

        public static EntityCollection<T> GetValue<T>(TEntity entity, EntityCollectionProperty<TEntity, TDetails, T>.Entry entry) where T : class, IEntityObject
        {
            return entry.GetImplementationValue(entity.Details);
        }
    }

    public abstract class EntityPropertySet<TEntity, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }
}

namespace Microsoft.LightSwitch.Details.Framework
{
    using Microsoft.LightSwitch.Details.Framework.Base;

    public sealed class EntityCommandSet<TEntity, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

    public sealed class EntityMethodSet<TEntity, TDetails> : DetailsItemSet<TDetails> where TDetails : class
    {
    }

}

namespace Microsoft.LightSwitch.Details.Framework.Base
{
    using Microsoft.LightSwitch.Details.Framework;

    public abstract class EntityDetails<TEntity, TDetails, TImplementation, TPropertySet, TCommandSet, TMethodSet> : EntityDetails<TEntity, TDetails>
        where TEntity : EntityObject<TEntity, TDetails>
        where TDetails : EntityDetails<TEntity, TDetails, TImplementation, TPropertySet, TCommandSet, TMethodSet>, new()
        where TImplementation : class, IEntityImplementation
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

        public TImplementation ImplementationEntity
        {
            get { return (TImplementation)Implementation; }
        }

        public TRef GetImplementationValue<TRef, TRefDetails>(EntityReferenceProperty<TEntity, TDetails, TRef>.Entry entry, ref EntityReferenceProperty<TEntity, TDetails, TRef>.Data data)
        {
            return (TRef)EntityFactory.Wrap(DataService, typeof(TRef), entry.GetCoreImplementationValue((TDetails)this));
        }

        public void SetImplementationValue<TRef, TRefDetails>(EntityReferenceProperty<TEntity, TDetails, TRef>.Entry entry, ref EntityReferenceProperty<TEntity, TDetails, TRef>.Data data,
            Action<TImplementation, IEntityImplementation> setImplementation, EntityObject<TRef, TRefDetails> value)
            where TRef : EntityObject<TRef, TRefDetails>
            where TRefDetails : EntityDetails<TRef, TRefDetails>, new()
        {
            setImplementation(ImplementationEntity, value == null ? null : value.Details.Implementation);
        }

        public void RefreshNavigationProperty<TRef>(EntityReferenceProperty<TEntity, TDetails, TRef>.Entry entry, ref EntityReferenceProperty<TEntity, TDetails, TRef>.Data data)
        {
        }

        public EntityCollection<TItem> GetImplementationValue<TItem, TItemDetails>(EntityCollectionProperty<TEntity, TDetails, TItem>.Entry entry, ref EntityCollectionProperty<TEntity, TDetails, TItem>.Data data)
            where TItem : class, IEntityObject
        {
            return new EntityCollection<TItem>(DataService, () => entry.GetCoreImplementationValue((TDetails)this));
        }
    }
}
