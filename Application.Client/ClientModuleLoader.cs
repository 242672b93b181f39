[assembly: System.Reflection.AssemblyVersion("1.0.5.0")]

namespace LightSwitchApplication
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.ComponentModel.Composition.Export(typeof(Microsoft.LightSwitch.Model.IModuleDefinitionLoader))]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [Microsoft.LightSwitch.Model.ModuleDefinitionLoader("LightSwitchApplication")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ClientModuleLoader :
        Microsoft.LightSwitch.Model.IModuleDefinitionLoader
    {
        public System.Resources.ResourceManager GetModelResourceManager()
        {
            return null;
        }

        public System.Collections.Generic.IEnumerable<System.IO.Stream> LoadModelFragments()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Collections.Generic.List<System.IO.Stream> modelFragments = new System.Collections.Generic.List<System.IO.Stream>();

            foreach (string resourceName in assembly.GetManifestResourceNames())
            {
                if (resourceName.EndsWith(".lsml", System.StringComparison.OrdinalIgnoreCase))
                {
                    modelFragments.Add(assembly.GetManifestResourceStream(resourceName));
                }
            }

            return modelFragments;
        }
    }
}
