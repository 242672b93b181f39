namespace LightSwitchApplication.Implementation {
    using global::ApplicationData.Implementation;
    using System.Data.Objects;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public class ApplicationDataDataService : Microsoft.LightSwitch.ServerGenerated.Implementation.DataService<ApplicationDataObjectContext> {
        
        /// <summary>
        /// Creates a new DataService instance.
        /// </summary>
        public ApplicationDataDataService() {
        }
        
        /// <inheritdoc />
        protected override Microsoft.LightSwitch.IDataService CreateDataService() {
            return new DataWorkspace().ApplicationData;
        }
    }
}
