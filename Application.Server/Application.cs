/*
 * Sets up the server side of the application. The framework creates Application with an
 * application definition and a logic dispatcher. The constructor registers the instance's details,
 * and the static Current gives the running instance back to callers such as ModuleFactory. The
 * nested DetailsClass re-exposes the inherited Properties, Commands and Methods under its own
 * nested set types, and these types add no members. ServiceModuleLoader is exported through MEF as
 * a module definition loader named "LightSwitchServiceApplication". It supplies the model to the
 * framework as streams over every embedded resource whose name ends in ".lsml", and it has no
 * resource manager.
 */
#pragma warning disable 1591

namespace LightSwitchApplication
{
    #region Application
    /// <summary>
    /// No documentation defined for type 'Application'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class Application :
        global::Microsoft.LightSwitch.Framework.Server.ServerApplication<
            global::LightSwitchApplication.Application,
            global::LightSwitchApplication.Application.DetailsClass,
            global::LightSwitchApplication.DataWorkspace>
    {
        #region constructor
        /// <summary>
        /// Both arguments go straight to the ServerApplication base. Only after the base
        /// constructor has run does the body hand the instance to the details machinery, so that
        /// machinery never sees an object whose base part is unbuilt.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public Application(
            global::Microsoft.LightSwitch.Model.IServiceApplicationDefinition applicationDefinition, global::Microsoft.LightSwitch.Threading.IDispatcher logicDispatcher) :
                base(applicationDefinition, logicDispatcher)
        {
            // Passes this instance to the static ApplicationDetails Initialize, typed on
            // Application and its DetailsClass, so the two are linked for the lifetime of the
            // object.
            global::Microsoft.LightSwitch.Details.Framework.Base.
                ApplicationDetails<global::LightSwitchApplication.Application, global::LightSwitchApplication.Application.DetailsClass>.
                Initialize(this);
        }
        #endregion

        #region Services
        /// <summary>
        /// ModuleFactory.GetModule returns this value as the module, so an Application must already
        /// exist before a module is requested.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public static global::LightSwitchApplication.Application Current
        {
            get
            {
                // Reads the Current of the two-parameter ServerApplication base and casts it to
                // Application. If that value is null, null is returned. If it holds an object of
                // another type, the cast throws InvalidCastException.
                return (global::LightSwitchApplication.Application)global::Microsoft.LightSwitch.Framework.Server.
                    ServerApplication<global::LightSwitchApplication.Application, global::LightSwitchApplication.Application.DetailsClass>.Current;
            }
        }
        #endregion

        #region details
        /// <summary>
        /// No documentation defined for type 'Application'.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class DetailsClass :
            Microsoft.LightSwitch.Details.Framework.Server.ServerApplicationDetails<
                global::LightSwitchApplication.Application,
                global::LightSwitchApplication.Application.DetailsClass,
                global::LightSwitchApplication.Application.DetailsClass.PropertySet,
                global::LightSwitchApplication.Application.DetailsClass.CommandSet,
                global::LightSwitchApplication.Application.DetailsClass.MethodSet>
        {
            #region constructor

            /// <summary>
            /// The static Entry is built once, when DetailsClass is first initialized, and carries
            /// __Application_Initialized as its callback. The field is hidden from the debugger's
            /// variable views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Base.ApplicationDetails<
                global::LightSwitchApplication.Application, global::LightSwitchApplication.Application.DetailsClass>.Entry
                    __ApplicationEntry = new global::Microsoft.LightSwitch.Details.Framework.Server.
                        ServerApplicationDetails<global::LightSwitchApplication.Application,
                            global::LightSwitchApplication.Application.DetailsClass>.Entry(__Application_Initialized);

            /// <summary>
            /// The callback has an empty body, so nothing extra happens when the entry reports the
            /// application as initialized. Per-application setup would go here.
            /// </summary>
            private static void __Application_Initialized(global::LightSwitchApplication.Application a)
            {
            }
            #endregion

            #region property overrides
            /// <summary>
            /// The new modifier hides the inherited Properties. It returns the same base value
            /// typed as the nested PropertySet, which is the type DetailsClass passes to its base
            /// as the property-set argument.
            /// </summary>
            public new global::LightSwitchApplication.Application.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            #endregion

            #region propertyset
            /// <summary>
            /// No documentation defined for type 'PropertySet'.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sealed class PropertySet :
                global::Microsoft.LightSwitch.Details.Framework.Server.ServerApplicationPropertySet<
                    global::LightSwitchApplication.Application,
                    global::LightSwitchApplication.Application.DetailsClass>
            {
            }
            #endregion

            #region command overrides
            /// <summary>
            /// Returns base.Commands under the nested CommandSet type, which DetailsClass passes to
            /// its base as the command-set argument.
            /// </summary>
            public new global::LightSwitchApplication.Application.DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            #endregion

            #region commandset
            /// <summary>
            /// No documentation defined for type 'CommandSet'.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sealed class CommandSet :
                global::Microsoft.LightSwitch.Details.Framework.Server.ServerApplicationCommandSet<
                    global::LightSwitchApplication.Application,
                    global::LightSwitchApplication.Application.DetailsClass>
            {
            }
            #endregion

            #region method overrides
            /// <summary>
            /// Returns base.Methods under the nested MethodSet type, which DetailsClass passes to
            /// its base as the method-set argument.
            /// </summary>
            public new global::LightSwitchApplication.Application.DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            #endregion

            #region methodset
            /// <summary>
            /// No documentation defined for type 'MethodSet'.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sealed class MethodSet :
                global::Microsoft.LightSwitch.Details.Framework.Server.ServerApplicationMethodSet<
                    global::LightSwitchApplication.Application,
                    global::LightSwitchApplication.Application.DetailsClass>
            {
            }
            #endregion

            #region set properties
            /// <summary>
            /// An empty internal class, hidden from editors. No shown code refers to it.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class PropertySetProperties
            {
            }

            /// <summary>
            /// An empty internal class, like PropertySetProperties.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class CommandSetProperties
            {
            }

            /// <summary>
            /// An empty internal class, like the two classes above it.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class MethodSetProperties
            {
            }
            #endregion
        }
        #endregion
    }
    #endregion

    #region Module Loader
    /// <summary>
    /// The MEF export as IModuleDefinitionLoader, together with the loader name
    /// "LightSwitchServiceApplication", is how the framework discovers this class. ModuleFactory
    /// carries the same name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [System.ComponentModel.Composition.ExportAttribute(typeof(global::Microsoft.LightSwitch.Model.IModuleDefinitionLoader))]
    [Microsoft.LightSwitch.Model.ModuleDefinitionLoaderAttribute("LightSwitchServiceApplication")]
    public class ServiceModuleLoader :
        global::Microsoft.LightSwitch.Model.IModuleDefinitionLoader
    {
        /// <summary>
        /// No localized model resources are offered.
        /// </summary>
        public global::System.Resources.ResourceManager GetModelResourceManager()
        {
            // Callers get null here, not an empty ResourceManager.
            return null;

        }

        /// <summary>
        /// Returns one open stream for each matching embedded resource, in the order
        /// GetManifestResourceNames lists them. The caller owns the streams and is responsible for
        /// disposing them.
        /// </summary>
        public global::System.Collections.Generic.IEnumerable<global::System.IO.Stream> LoadModelFragments()
        {
            // Only resources embedded in the assembly that runs this code are searched.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Collections.Generic.List<System.IO.Stream> streamList = new System.Collections.Generic.List<System.IO.Stream>();
            // Each manifest resource name is checked in turn, and names that don't match are
            // skipped.
            foreach (string resourceName in assembly.GetManifestResourceNames())
            {
                // The suffix match ignores case, so "Model.LSML" is included while
                // "model.lsml.bak" is not.
                if (resourceName.EndsWith(".lsml", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The stream is opened here and is not read, wrapped or closed before it is
                    // returned.
                    streamList.Add(assembly.GetManifestResourceStream(resourceName));
                }
            }

            // If no resource ends in ".lsml", the result is an empty list rather than null.
            return streamList;
        }

    }


    #endregion
}

#pragma warning restore 1591
