/*
 * Makes the ApplicationData data service reachable as a property of a data workspace. The public
 * property reads through the static DataWorkspaceDetails.GetValue with the Entry key held in
 * PropertySetProperties. That key's stub gives the framework a ref to _ApplicationData on the
 * workspace's DetailsClass instance, so the service's state lives per workspace. PropertySet
 * reaches the same property object by the same key. The wiring matches the entity set pattern in
 * ApplicationData, one level higher.
 */
namespace LightSwitchApplication
{
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Microsoft.LightSwitch;
    using system = global::System;
    using msls = global::Microsoft.LightSwitch;






    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class DataWorkspace : global::Microsoft.LightSwitch.Framework.Base.DataWorkspace<DataWorkspace,
        DataWorkspace.DetailsClass>
    {
        /// <summary>
        /// The constructor for <see cref="DataWorkspace" />.
        /// </summary>
        public DataWorkspace()
        
        {
        }
    
        /// <summary>
        /// Gets the ApplicationData data source of this <see cref="DataWorkspace" />.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ApplicationData ApplicationData
        {
            get
            {
                // DataWorkspace holds no field of its own for the service. GetValue resolves the
                // ApplicationData instance from this workspace and the static Entry key, through
                // the stub that targets _ApplicationData.
                return global::Microsoft.LightSwitch.Details.Framework.Base.DataWorkspaceDetails<DataWorkspace, DataWorkspace.DetailsClass>.GetValue<ApplicationData>(this,
                    DataWorkspace.DetailsClass.PropertySetProperties.ApplicationData);
            }
        }
        
        /// <summary>
        /// DetailsClass carries the backing field and the key plumbing for the workspace's single
        /// data service property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public sealed class DetailsClass : global::Microsoft.LightSwitch.Details.Framework.Base.DataWorkspaceDetails<DataWorkspace,
            DataWorkspace.DetailsClass, DataWorkspace.DetailsClass.PropertySet>
        {
            
            /// <summary>
            /// This field is the per-workspace storage for the ApplicationData property. It is
            /// reached only by ref from _ApplicationData_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace,
                DataWorkspace.DetailsClass, ApplicationData>.Data _ApplicationData;
            
            /// <summary>
            /// Reading the Entry field runs PropertySetProperties' type initializer, so the key
            /// exists before any DetailsClass is used. The local is not read afterwards, because
            /// the access itself has the effect.
            /// </summary>
            static DetailsClass()
            {
                global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace,
                    DataWorkspace.DetailsClass, ApplicationData>.Entry _ApplicationData_Entry =
                        DataWorkspace.DetailsClass.PropertySetProperties.ApplicationData;
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public DetailsClass()
                : 
                    base()
            {
            }

            /// <summary>
            /// This property hides the base Properties with the typed PropertySet. The explicit
            /// cast throws InvalidCastException if the base returns another set type.
            /// </summary>
            public new PropertySet Properties
            {
                get
                {
                    return ((PropertySet)(base.Properties));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public sealed class PropertySet : global::Microsoft.LightSwitch.Details.Framework.Base.DataWorkspacePropertySet<
                DataWorkspace, DataWorkspace.DetailsClass>
            {
                
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public PropertySet()
                    : 
                        base()
                {
                }
                
                /// <summary>
                /// Gets the <see cref="DataServiceProperty" /> named 'ApplicationData'.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace, DataWorkspace.DetailsClass,
                    ApplicationData> ApplicationData
                {
                    get
                    {
                        // This getter looks the item up by the static Entry key. The `as` cast
                        // returns null instead of throwing if the stored object has another type.
                        return (this.GetItem(DataWorkspace.DetailsClass.PropertySetProperties.ApplicationData) as global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace, DataWorkspace.DetailsClass, ApplicationData>);
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal class PropertySetProperties
            {
                
                /// <summary>
                /// This key pairs the name "ApplicationData" with _ApplicationData_Stub, tying
                /// every lookup by this Entry to the _ApplicationData field.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace,
                    DataWorkspace.DetailsClass, ApplicationData>.Entry ApplicationData =
                        new global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace,
                            DataWorkspace.DetailsClass, ApplicationData>.Entry(
                            "ApplicationData",
                            new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DataWorkspace.DetailsClass,
                            global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace,
                            DataWorkspace.DetailsClass, ApplicationData>.Data>(_ApplicationData_Stub));

                /// <summary>
                /// The stub passes the callback the details instance, a ref to its _ApplicationData
                /// field and surfaceFormat unchanged. Through the ref, the callback can create or
                /// replace the stored value in place.
                /// </summary>
                private static void _ApplicationData_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DataWorkspace.DetailsClass,
                    global::Microsoft.LightSwitch.Details.Framework.DataWorkspaceDataServiceProperty<DataWorkspace,
                    DataWorkspace.DetailsClass, ApplicationData>.Data> callback, DataWorkspace.DetailsClass details, object surfaceFormat)
                {
                    callback(details, ref details._ApplicationData, surfaceFormat);
                }
            }
        }
    }
}
