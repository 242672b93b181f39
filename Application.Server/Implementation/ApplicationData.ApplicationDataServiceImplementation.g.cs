namespace LightSwitchApplication.Implementation {
    using global::ApplicationData.Implementation;
    using System.Data.Objects;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public class ApplicationDataServiceImplementation : Microsoft.LightSwitch.ServerGenerated.Implementation.DataServiceImplementation<ApplicationDataObjectContext> {
        
        /// <summary>
        /// Creates a new ApplicationDataServiceImplementation instance.
        /// </summary>
        public ApplicationDataServiceImplementation(Microsoft.LightSwitch.IDataService dataService) : 
                base(dataService) {
        }

        /// <inheritdoc />
        protected override object CreateObject(System.Type type) {
            if ((type == typeof(global::ApplicationData.Implementation.Seating))) {
                return new global::ApplicationData.Implementation.Seating();
            }
            else if ((type == typeof(global::ApplicationData.Implementation.Meal))) {
                return new global::ApplicationData.Implementation.Meal();
            }
            else {
                return base.CreateObject(type);
            }
        }
        
        /// <inheritdoc />
        protected override ApplicationDataObjectContext CreateObjectContext() {
            string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            return new ApplicationDataObjectContext(this.GetEntityConnectionString("_IntrinsicData", (("res://" 
                            + (assemblyName + ("/ApplicationData.csdl|res://" 
                            + (assemblyName + ("/ApplicationData.ssdl|res://" 
                            + (assemblyName + "/ApplicationData.msl"))))))), "System.Data.SqlClient"));
        }

        /// <summary>
        /// Creates an implementation wrapper for an instance of the specified entity type.
        /// Used by the underlying LightSwitch ServerApplicationContext to create logical
        /// wrappers around instances of data entities.
        /// </summary>
        /// <typeparam name="T">Type of the entity to wrap.</typeparam>
        /// <returns>A new Microsoft.LightSwitch.Internal.IEntityImplementation instance, or null be default.</returns>
        protected override Microsoft.LightSwitch.Internal.IEntityImplementation CreateEntityImplementation<T>() {
            if ((typeof(T) == typeof(global::LightSwitchApplication.Seating))) {
                return new global::ApplicationData.Implementation.Seating();
            }
            else if ((typeof(T) == typeof(global::LightSwitchApplication.Meal))) {
                return new global::ApplicationData.Implementation.Meal();
            }
            else {
                return null;
            }
        }
    }
}
