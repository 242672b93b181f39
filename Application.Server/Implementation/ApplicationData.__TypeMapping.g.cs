namespace LightSwitchApplication.Implementation {
    
    
    /// <summary>
    /// Implements ITypeMappingProvider with mappings between V1 definition classes
    /// and V1 implementation classes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.ComponentModel.Composition.PartCreationPolicy(global::System.ComponentModel.Composition.CreationPolicy.Shared)]
    [global::System.ComponentModel.Composition.ExportAttribute(typeof(Microsoft.LightSwitch.Internal.ITypeMappingProvider))]
    public class __TypeMapping : Microsoft.LightSwitch.Internal.ITypeMappingProvider {

        /// <inheritdoc />
        System.Type global::Microsoft.LightSwitch.Internal.ITypeMappingProvider.GetImplementationType(System.Type definitionType) {
            if ((typeof(LightSwitchApplication.Seating) == definitionType)) {
                return typeof(global::ApplicationData.Implementation.Seating);
            }
            else if ((typeof(LightSwitchApplication.Meal) == definitionType)) {
                return typeof(global::ApplicationData.Implementation.Meal);
            }
            else {
                return null;
            }
        }
    }
}
