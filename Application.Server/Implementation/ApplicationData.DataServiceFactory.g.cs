namespace LightSwitchApplication.Implementation {
    using global::ApplicationData.Implementation;
    using System.ComponentModel.Composition;
    using System.Data.Objects;
    
    
    /// <summary>
    /// Provides factories for creating IDataService, IDataServiceImplementation, 
    /// and ServerApplication data objects.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.ComponentModel.Composition.PartCreationPolicy(CreationPolicy.Shared)]
    [global::System.ComponentModel.Composition.ExportAttribute(typeof(Microsoft.LightSwitch.Internal.IDataServiceFactory))]
    public class DataServiceFactory : Microsoft.LightSwitch.ServerGenerated.Implementation.DataServiceFactory {
        
        /// <summary>
        /// Creates an IDataService instance of the specified type.
        /// </summary>
        /// <param name="dataServiceType">The Type of IDataService that is requested.</param>
        /// <returns>The IDataService instance.</returns>
        protected override Microsoft.LightSwitch.IDataService CreateDataService(System.Type dataServiceType) {
            if ((dataServiceType == typeof(ApplicationData))) {
                return new ApplicationData();
            }
            else {
                return base.CreateDataService(dataServiceType);
            }
        }
        
        /// <summary>
        /// Creates an IDataServiceImplementation instance for the specified IDataService instance.
        /// </summary>
        /// <param name="dataService">The IDataService instance that is requested.</param>
        /// <returns>The IDataServiceImplementation instance.</returns>
        protected override Microsoft.LightSwitch.Internal.IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService) {
            if ((typeof(TDataService) == typeof(ApplicationData))) {
                return new ApplicationDataServiceImplementation(((Microsoft.LightSwitch.IDataService)(dataService)));
            }
            else {
                return base.CreateDataServiceImplementation<TDataService>(dataService);
            }
        }
    }
}
