// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): the interfaces that join
// the generated code, the runtime, the server's Entity Framework side and the client's
// WCF Data Services side. Only what the project's files call.
using System;
using System.Collections.Generic;

namespace Microsoft.LightSwitch
{
    public interface IExecutable
    {
        void Execute();
    }

    public interface IModule
    {
    }

    public interface IModuleFactory
    {
        IModule GetModule(Model.IModuleDefinition moduleDefinition);
    }

    /// <summary>A data service (ApplicationData): its entity sets, queries and SaveChanges.</summary>
    public interface IDataService
    {
        Details.IDataServiceDetails Details { get; }
        void SaveChanges();
    }

    /// <summary>An entity of a data service (Seating, Meal).</summary>
    public interface IEntityObject
    {
        Details.IEntityDetails Details { get; }
    }

    /// <summary>An entity set (Seatings, Meals), usable without its type argument.</summary>
    public interface IEntitySet
    {
        string Name { get; }
        Type EntityType { get; }
        IDataService DataService { get; }
        /// <summary>Every entity of the set, loaded with the named navigation properties.</summary>
        IEnumerable<IEntityObject> GetEntities(params string[] includes);
        IEntityObject AddNew();
    }

    public interface IApplication
    {
    }

    public interface IApplication<TDataWorkspace> : IApplication
    {
        TDataWorkspace CreateDataWorkspace();
    }
}

namespace Microsoft.LightSwitch.Details
{
    public interface IDataServiceDetails
    {
        string Name { get; }
        IEnumerable<IEntitySet> EntitySets { get; }
        IEntitySet GetEntitySet(string name);
        Internal.IDataServiceImplementation Implementation { get; }
        object DataWorkspace { get; }
    }

    public interface IEntityDetails
    {
        IEntitySet EntitySet { get; }
        Internal.IEntityImplementation Implementation { get; }
        void Delete();
    }
}

namespace Microsoft.LightSwitch.Internal
{
    public interface IEntityImplementationHost
    {
        void RaisePropertyChanged(string propertyName);
    }

    /// <summary>The implementation side of an entity: the EF entity on the server, the WCF Data Services entity on the client.</summary>
    public interface IEntityImplementation
    {
        IEntityImplementationHost Host { get; }
        void Initialize(IEntityImplementationHost host);
    }

    /// <summary>The implementation of a data service: the server's ObjectContext, the client's DataServiceContext.</summary>
    public interface IDataServiceImplementation
    {
        /// <summary>Every entity of the set, tracked by this implementation, with the named navigation properties loaded.</summary>
        IEnumerable<IEntityImplementation> GetEntities(string entitySetName, IEnumerable<string> includes);
        /// <summary>A new implementation entity for the definition type, added to the set.</summary>
        IEntityImplementation CreateEntity(string entitySetName, Type definitionType);
        void DeleteEntity(IEntityImplementation entity);
        /// <summary>Stores the adds, edits and deletes; throws when they are refused, and then stores none of them.</summary>
        void SaveChanges();
    }

    public interface ITypeMappingProvider
    {
        Type GetImplementationType(Type definitionType);
    }

    public interface IDataServiceFactory
    {
        IDataService CreateDataService(Type dataServiceType);
        IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService) where TDataService : IDataService;
    }
}
