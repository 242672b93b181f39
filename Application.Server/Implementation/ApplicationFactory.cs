/*
 * Exported through MEF as IServerApplicationFactory. Its shared creation policy means the
 * container hands out a single factory instance. When the ServerApplicationFactory base asks for
 * an application, the CreateApplication override builds a new Application from the definition and
 * dispatcher it is given.
 */
#pragma warning disable 1591

namespace LightSwitchApplication.Implementation
{
    #region ServiceApplicationFactory
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [System.ComponentModel.Composition.ExportAttribute(typeof(global::Microsoft.LightSwitch.ServerGenerated.IServerApplicationFactory))]
    [global::System.ComponentModel.Composition.PartCreationPolicyAttribute(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public sealed class ApplicationFactory :
        global::Microsoft.LightSwitch.ServerGenerated.Implementation.ServerApplicationFactory
    {
        protected override global::Microsoft.LightSwitch.Server.IServerApplication CreateApplication(
            global::Microsoft.LightSwitch.Model.IServiceApplicationDefinition applicationDefinition, global::Microsoft.LightSwitch.Threading.IDispatcher logicDispatcher)
        {
            // Each call creates a new Application, and both arguments pass through unchanged to
            // its constructor.
            return new global::LightSwitchApplication.Application(
                applicationDefinition,
                logicDispatcher);
        }
    }
    #endregion
}

#pragma warning restore 1591
