// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll), client half: the client's data
// service implementation over WCF Data Services (System.Data.Services.Client), the base of the client
// implementation entities, their references resolved from the tracked entities, and the client's
// data service factory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.LightSwitch.Framework.Client;
using Microsoft.LightSwitch.Internal;

namespace Microsoft.LightSwitch.ClientGenerated.Implementation
{
    /// <summary>
    /// A generated client data service context (ApplicationDataObjectContext) is the client's IDataServiceImplementation:
    /// queries go to the server's OData service, and SaveChanges sends the adds, edits and deletes in one $batch changeset.
    /// Each entity set is a public DataServiceQuery&lt;T&gt; property of the generated context, named as the set.
    /// </summary>
    public abstract class DataServiceContext : System.Data.Services.Client.DataServiceContext, IDataServiceImplementation
    {
        private bool materializing;

        protected DataServiceContext(Uri serviceRoot)
            : base(serviceRoot)
        {
            MergeOption = MergeOption.AppendOnly;
            IgnoreMissingProperties = true;
        }

        /// <summary>A data service's address relative to the client's (ClientStart.ClientAddress): "../ApplicationData.svc".</summary>
        public static Uri CreateServiceUri(string relativeUri)
        {
            if (ClientStart.ClientAddress == null)
                throw new InvalidOperationException("The client has not been started (ClientStart.Start).");
            return new Uri(ClientStart.ClientAddress, relativeUri);
        }

        public IEnumerable<IEntityImplementation> GetEntities(string entitySetName, IEnumerable<string> includes)
        {
            PropertyInfo set = GetType().GetProperty(entitySetName);
            if (set == null || !set.PropertyType.IsGenericType)
                throw new ArgumentException("No entity set " + entitySetName + " in " + GetType().Name + ".", "entitySetName");
            MethodInfo load = typeof(DataServiceContext).GetMethod("Load", BindingFlags.Instance | BindingFlags.NonPublic)
                .MakeGenericMethod(set.PropertyType.GetGenericArguments()[0]);
            List<object> loaded;
            materializing = true;
            try
            {
                string[] paths = (includes ?? Enumerable.Empty<string>()).Select(p => p.Replace('.', '/')).ToArray();
                loaded = (List<object>)load.Invoke(this, new object[] { entitySetName, paths });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException is DataServiceQueryException)
                    throw new InvalidOperationException(ErrorMessage(e.InnerException), e.InnerException);
                throw e.InnerException;
            }
            finally
            {
                materializing = false;
            }
            foreach (EntityDescriptor descriptor in Entities)
                ((EntityBase)descriptor.Entity).Context = this;
            return loaded.Where(e => GetEntityDescriptor(e).State != EntityStates.Deleted).Cast<IEntityImplementation>().ToList();
        }

        private List<object> Load<T>(string entitySetName, string[] includes)
        {
            DataServiceQuery<T> query = CreateQuery<T>(entitySetName);
            if (includes.Length > 0)
                query = query.Expand(string.Join(",", includes));
            return query.Execute().Cast<object>().ToList();
        }

        public IEntityImplementation CreateEntity(string entitySetName, Type definitionType)
        {
            Type type = Composition.GetExport<ITypeMappingProvider>().GetImplementationType(definitionType);
            if (type == null)
                throw new InvalidOperationException("No implementation entity for " + definitionType.FullName + ".");
            EntityBase entity = (EntityBase)Activator.CreateInstance(type);
            AddObject(entitySetName, entity);
            entity.Context = this;
            return entity;
        }

        public void DeleteEntity(IEntityImplementation entity)
        {
            DeleteObject(entity);
        }

        /// <summary>Sends the changes in one $batch changeset; a refusal throws with the service's error message, and nothing is stored.</summary>
        void IDataServiceImplementation.SaveChanges()
        {
            try
            {
                SaveChanges(SaveChangesOptions.Batch);
            }
            catch (DataServiceRequestException e)
            {
                throw new InvalidOperationException(ErrorMessage(e), e);
            }
        }

        /// <summary>An edit of a tracked, unchanged entity marks it modified, so that SaveChanges sends it.</summary>
        internal void OnEntityChanged(EntityBase entity)
        {
            if (materializing)
                return;
            EntityDescriptor descriptor = GetEntityDescriptor(entity);
            if (descriptor != null && descriptor.State == EntityStates.Unchanged)
                UpdateObject(entity);
        }

        /// <summary>The OData error's message (&lt;m:message&gt;) from the failed request's answer, or else the exception's own message.</summary>
        private static string ErrorMessage(Exception e)
        {
            for (Exception inner = e; inner != null; inner = inner.InnerException)
            {
                string text = inner.Message;
                int start = text.IndexOf('<');
                if (start < 0)
                    continue;
                try
                {
                    XElement message = XElement.Parse(text.Substring(start)).Descendants().FirstOrDefault(x => x.Name.LocalName == "message");
                    if (message != null)
                        return message.Value;
                }
                catch (System.Xml.XmlException)
                {
                }
            }
            return e.InnerException != null ? e.InnerException.Message : e.Message;
        }
    }

    /// <summary>The base of the client implementation entities (Seating, Meal).</summary>
    public abstract class EntityBase : IEntityImplementation
    {
        private IEntityImplementationHost host;

        /// <summary>The context that tracks this entity, once it does.</summary>
        internal DataServiceContext Context;

        /// <summary>The definition entity's details that this entity implements, once it is wrapped.</summary>
        protected IEntityImplementationHost ___Host
        {
            get { return host; }
        }

        IEntityImplementationHost IEntityImplementation.Host
        {
            get { return host; }
        }

        void IEntityImplementation.Initialize(IEntityImplementationHost host)
        {
            this.host = host;
        }

        /// <summary>Called by the generated property setters: the context learns of the edit, the definition entity raises the change.</summary>
        protected void ___OnPropertyChanged(string propertyName)
        {
            if (Context != null)
                Context.OnEntityChanged(this);
            if (host != null)
                host.RaisePropertyChanged(propertyName);
        }

        internal IEnumerable<T> Tracked<T>()
        {
            if (Context == null)
                return Enumerable.Empty<T>();
            return Context.Entities.Where(d => d.State != EntityStates.Deleted).Select(d => d.Entity).OfType<T>();
        }
    }

    /// <summary>A reference (Seating.ChairOneMeal): when its value doesn't match the foreign key, it is looked up among the tracked entities.</summary>
    public sealed class EntityRef<T> where T : class
    {
        private readonly EntityBase owner;
        private readonly Func<T, bool> isMatch;
        private readonly Func<T> getValue;
        private readonly Action<T> setValue;

        public EntityRef(EntityBase owner, string name, string[] foreignKeyNames, Func<T, bool> isMatch, Func<T> getValue, Action<T> setValue)
        {
            this.owner = owner;
            Name = name;
            this.isMatch = isMatch;
            this.getValue = getValue;
            this.setValue = setValue;
        }

        public string Name { get; private set; }

        public void EnsureValueInitialized()
        {
            if (owner.Context == null)
                return;
            T value = getValue();
            if (value != null && isMatch(value))
                return;
            T found = owner.Tracked<T>().FirstOrDefault(isMatch);
            if (found != value)
                setValue(found);
        }

        public void OnValueSet()
        {
        }
    }

    /// <summary>The many side of an association (Meal.Seatings1): the tracked entities whose foreign key matches.</summary>
    public sealed class EntityRefCollection<T> where T : class
    {
        private readonly EntityBase owner;
        private readonly Func<ICollection<T>> getCollection;
        private readonly Func<T, bool> isMatch;

        public EntityRefCollection(EntityBase owner, string name, Func<ICollection<T>> getCollection, Func<T, bool> isMatch)
        {
            this.owner = owner;
            Name = name;
            this.getCollection = getCollection;
            this.isMatch = isMatch;
        }

        public string Name { get; private set; }

        public void EnsureValueInitialized()
        {
            if (owner.Context == null)
                return;
            ICollection<T> collection = getCollection();
            foreach (T stale in collection.Where(e => !isMatch(e)).ToList())
                collection.Remove(stale);
            foreach (T match in owner.Tracked<T>().Where(isMatch).ToList())
                if (!collection.Contains(match))
                    collection.Add(match);
        }

        public void Add(T entity)
        {
            ICollection<T> collection = getCollection();
            if (!collection.Contains(entity))
                collection.Add(entity);
        }
    }

    /// <summary>The client's data service factory: the same contract as the server's.</summary>
    public abstract class DataServiceFactory : Microsoft.LightSwitch.ServerGenerated.Implementation.DataServiceFactory
    {
    }
}
