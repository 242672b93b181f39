/*
 * Exported as IModuleFactory under the name "LightSwitchServiceApplication", the same name
 * ServiceModuleLoader carries. The MEF container shares one instance. GetModule returns the
 * running Application for any module definition it is given.
 */
#pragma warning disable 1591

namespace LightSwitchApplication.Implementation
{
    #region ModuleFactory
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [System.ComponentModel.Composition.ExportAttribute(typeof(global::Microsoft.LightSwitch.IModuleFactory))]
    [Microsoft.LightSwitch.Framework.Base.ModuleFactoryAttribute("LightSwitchServiceApplication")]
    [global::System.ComponentModel.Composition.PartCreationPolicyAttribute(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public sealed class ModuleFactory :
        global::Microsoft.LightSwitch.Framework.Base.ModuleFactory
    {
        public override global::Microsoft.LightSwitch.IModule GetModule(
            global::Microsoft.LightSwitch.Model.IModuleDefinition moduleDefinition)
        {
            // The moduleDefinition argument is ignored. The result depends on an Application
            // already having been created, and is null if none has.
            return global::LightSwitchApplication.Application.Current;
        }
    }
    #endregion
}

#pragma warning restore 1591
