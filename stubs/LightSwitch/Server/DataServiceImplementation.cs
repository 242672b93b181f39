// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): the server's data service
// implementation over Entity Framework 4. The generated ObjectContext tracks the entities; their
// rows live in the SQL Server stand-in (SqlServerStandIn.Database) beneath EF, so no ObjectQuery
// runs and EF's own SaveChanges is never called (both would open a SqlConnection).
// Entity set and property names are the store's table and column names (as LightSwitch maps them).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.LightSwitch.Internal;
using SqlServerStandIn;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    public abstract class DataServiceImplementation<TContext> : IDataServiceImplementation
        where TContext : ObjectContext
    {
        readonly IDataService dataService;
        TContext context;
        Database database;
        EntityContainer container;

        protected DataServiceImplementation(IDataService dataService)
        {
            this.dataService = dataService;
        }

        protected IDataService DataService { get { return dataService; } }

        protected abstract TContext CreateObjectContext();

        protected virtual object CreateObject(Type type)
        {
            return Activator.CreateInstance(type);
        }

        protected virtual IEntityImplementation CreateEntityImplementation<T>() where T : class
        {
            return null;
        }

        /// <summary>The EntityConnection string for the model in metadata over the configuration's connection string called connectionStringName.</summary>
        protected string GetEntityConnectionString(string connectionStringName, string metadata, string providerName)
        {
            return new EntityConnectionStringBuilder
            {
                Metadata = metadata,
                Provider = providerName,
                ProviderConnectionString = Database.GetConnectionString(connectionStringName),
            }.ConnectionString;
        }

        /// <summary>This implementation's ObjectContext, created on first use, with the store it stands on.</summary>
        public TContext Context
        {
            get
            {
                if (context == null)
                {
                    EntityFrameworkResources.Install();
                    TContext created = CreateObjectContext();
                    var builder = new EntityConnectionStringBuilder(created.Connection.ConnectionString);
                    if (!string.IsNullOrEmpty(builder.Name))
                        builder = new EntityConnectionStringBuilder(Database.GetConnectionString(builder.Name));
                    database = Database.Open(builder.ProviderConnectionString, ReadSsdl(builder.Metadata));
                    created.MetadataWorkspace.LoadFromAssembly(typeof(TContext).Assembly);
                    container = created.MetadataWorkspace.GetEntityContainer(created.DefaultContainerName, DataSpace.CSpace);
                    context = created;
                }
                return context;
            }
        }

        public IEnumerable<IEntityImplementation> GetEntities(string entitySetName, IEnumerable<string> includes)
        {
            TContext c = Context;
            EntitySet set = container.GetEntitySetByName(entitySetName, false);
            // Every table is read, so that references (includes or not) resolve by foreign-key fix-up.
            foreach (Table table in database.Schema.Tables)
            {
                EntitySet tableSet = container.GetEntitySetByName(table.Name, false);
                Type type = ClrType(tableSet);
                foreach (IDictionary<string, object> row in database.Select(table.Name))
                {
                    object entity = CreateObject(type);
                    foreach (EdmProperty property in tableSet.ElementType.Properties)
                        type.GetProperty(property.Name).SetValue(entity, row[property.Name], null);
                    ObjectStateEntry tracked;
                    if (!c.ObjectStateManager.TryGetObjectStateEntry(c.CreateEntityKey(tableSet.Name, entity), out tracked))
                        c.AttachTo(tableSet.Name, entity);
                }
            }
            return c.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Modified)
                .Where(e => !e.IsRelationship && e.EntitySet == set)
                .OrderBy(e => e.EntityKey.EntityKeyValues[0].Value)
                .Select(e => (IEntityImplementation)e.Entity)
                .ToList();
        }

        public IEntityImplementation CreateEntity(string entitySetName, Type definitionType)
        {
            MethodInfo create = typeof(DataServiceImplementation<TContext>)
                .GetMethod("CreateEntityImplementation", BindingFlags.Instance | BindingFlags.NonPublic)
                .MakeGenericMethod(definitionType);
            var entity = (IEntityImplementation)create.Invoke(this, null);
            if (entity == null)
                throw new InvalidOperationException("No implementation entity for " + definitionType.FullName + ".");
            Context.AddObject(entitySetName, entity);
            return entity;
        }

        /// <summary>Marks the entity deleted. As in SQL Server, the entities that refer to it keep their foreign keys
        /// (EF would set them to null), so the save is refused unless they are changed too.</summary>
        public void DeleteEntity(IEntityImplementation entity)
        {
            ObjectStateEntry entry = Context.ObjectStateManager.GetObjectStateEntry(entity);
            var restore = new List<Action>();
            foreach (AssociationSet association in container.BaseEntitySets.OfType<AssociationSet>())
            {
                ReferentialConstraint constraint = association.ElementType.ReferentialConstraints.FirstOrDefault();
                if (constraint == null || entry.State == EntityState.Added
                    || association.AssociationSetEnds[constraint.FromRole.Name].EntitySet != entry.EntitySet)
                    continue;
                foreach (object dependent in entry.RelationshipManager.GetRelatedEnd(association.ElementType.FullName, constraint.ToRole.Name))
                {
                    PropertyInfo foreignKey = dependent.GetType().GetProperty(constraint.ToProperties[0].Name);
                    object value = foreignKey.GetValue(dependent, null);
                    restore.Add(() => foreignKey.SetValue(dependent, value, null));
                }
            }
            context.DeleteObject(entity);
            restore.ForEach(r => r());
        }

        /// <summary>Stores the context's adds, edits and deletes in one transaction of the store, then accepts them.</summary>
        public void SaveChanges()
        {
            TContext c = Context;
            List<ObjectStateEntry> entries = c.ObjectStateManager
                .GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted)
                .Where(e => !e.IsRelationship).ToList();
            var stored = new Dictionary<ObjectStateEntry, IDictionary<string, object>>();
            var inserted = new Dictionary<object, IDictionary<string, object>>();
            using (Transaction transaction = database.BeginTransaction())
            {
                // Inserts and updates with the referenced tables first, deletes with them last.
                foreach (Table table in database.Schema.Tables)
                    foreach (ObjectStateEntry entry in Entries(entries, table, EntityState.Added))
                        stored[entry] = inserted[entry.Entity] = transaction.Insert(table.Name, Values(entry, inserted));
                foreach (Table table in database.Schema.Tables)
                    foreach (ObjectStateEntry entry in Entries(entries, table, EntityState.Modified))
                        stored[entry] = transaction.Update(table.Name, Key(entry), RowVersion(entry, table), Values(entry, inserted))
                            ?? ThrowConcurrency();
                foreach (Table table in database.Schema.Tables.Reverse())
                    foreach (ObjectStateEntry entry in Entries(entries, table, EntityState.Deleted))
                        if (!transaction.Delete(table.Name, Key(entry), RowVersion(entry, table)))
                            ThrowConcurrency();
                transaction.Commit();
            }
            // The store's new keys and rowversions go back into the entities before they are accepted.
            foreach (var entry in stored)
            {
                Table table = database.Schema.GetTable(entry.Key.EntitySet.Name);
                foreach (Column column in table.Columns.Where(col => col.IsGenerated))
                    entry.Key.Entity.GetType().GetProperty(column.Name).SetValue(entry.Key.Entity, entry.Value[column.Name], null);
            }
            c.AcceptAllChanges();
        }

        static IEnumerable<ObjectStateEntry> Entries(IEnumerable<ObjectStateEntry> entries, Table table, EntityState state)
        {
            return entries.Where(e => e.State == state && e.EntitySet.Name == table.Name);
        }

        /// <summary>
        /// Only the first key value is taken, so each entity is found in the store by its first key
        /// member alone. EF's own update and delete commands match every member of a composite key.
        /// </summary>
        static object Key(ObjectStateEntry entry)
        {
            return entry.EntityKey.EntityKeyValues[0].Value;
        }

        static byte[] RowVersion(ObjectStateEntry entry, Table table)
        {
            return table.RowVersion == null ? null : (byte[])entry.OriginalValues[table.RowVersion.Name];
        }

        static IDictionary<string, object> ThrowConcurrency()
        {
            throw new OptimisticConcurrencyException("Store update, insert, or delete statement affected an unexpected number of rows (0). Entities may have been modified or deleted since entities were loaded. Refresh ObjectStateManager entries.");
        }

        /// <summary>The entry's current values; a foreign key whose reference is to an entity inserted by this save takes that entity's new key.</summary>
        IDictionary<string, object> Values(ObjectStateEntry entry, Dictionary<object, IDictionary<string, object>> inserted)
        {
            var values = new Dictionary<string, object>();
            CurrentValueRecord record = entry.CurrentValues;
            for (int i = 0; i < record.FieldCount; i++)
                values[record.GetName(i)] = record.GetValue(i);
            foreach (AssociationSet association in container.BaseEntitySets.OfType<AssociationSet>())
            {
                ReferentialConstraint constraint = association.ElementType.ReferentialConstraints.FirstOrDefault();
                if (constraint == null || association.AssociationSetEnds[constraint.ToRole.Name].EntitySet != entry.EntitySet)
                    continue;
                var end = entry.RelationshipManager.GetRelatedEnd(association.ElementType.FullName, constraint.FromRole.Name);
                IDictionary<string, object> principal;
                foreach (object related in end)
                    if (inserted.TryGetValue(related, out principal))
                        values[constraint.ToProperties[0].Name] = principal[constraint.FromProperties[0].Name];
            }
            return values;
        }

        Type ClrType(EntitySet set)
        {
            MetadataWorkspace workspace = context.MetadataWorkspace;
            var objectSpace = (ObjectItemCollection)workspace.GetItemCollection(DataSpace.OSpace);
            return objectSpace.GetClrType(workspace.GetObjectSpaceType(set.ElementType));
        }

        /// <summary>The store schema named in the metadata ("res://assembly/name.ssdl|…", "res://*/…" or a file).</summary>
        static string ReadSsdl(string metadata)
        {
            string path = metadata.Split('|').Select(p => p.Trim()).First(p => p.EndsWith(".ssdl", StringComparison.OrdinalIgnoreCase));
            if (!path.StartsWith("res://", StringComparison.OrdinalIgnoreCase))
                return File.ReadAllText(path);
            string[] parts = path.Substring("res://".Length).Split(new[] { '/' }, 2);
            IEnumerable<Assembly> assemblies = parts[0] == "*" ? AppDomain.CurrentDomain.GetAssemblies()
                : new[] { AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == parts[0]) ?? Assembly.Load(parts[0]) };
            foreach (Assembly assembly in assemblies.Where(a => !a.IsDynamic))
            {
                Stream stream = assembly.GetManifestResourceStream(parts[1]);
                if (stream != null)
                    using (var reader = new StreamReader(stream))
                        return reader.ReadToEnd();
            }
            throw new FileNotFoundException("The store schema '" + path + "' was not found.");
        }
    }
}
