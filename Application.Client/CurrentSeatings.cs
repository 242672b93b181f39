using Microsoft.LightSwitch;

namespace LightSwitchApplication
{
    #region Screen
    
    /// <summary>
    /// No Parameters
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class CurrentSeatings : Microsoft.LightSwitch.Framework.Client.ScreenObject<CurrentSeatings, CurrentSeatings.DetailsClass>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private CurrentSeatings() : 
                base("LightSwitchApplication:CurrentSeatings")
        {
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass>.Initialize(this);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static CurrentSeatings CreateInstance()
        {
            return new LightSwitchApplication.CurrentSeatings();
        }
        /// <summary>
        /// The default Application object for this LightSwitch application
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private new LightSwitchApplication.Application Application
        {
            get
            {
                return LightSwitchApplication.Application.Current;
            }
        }
        /// <summary>
        /// The DataWorkspace for retrieving and saving data.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                return (LightSwitchApplication.DataWorkspace)((Microsoft.LightSwitch.Details.Client.IScreenDetails)this.Details).DataWorkspace;
            }
        }
        /// <summary>
        /// The data to display on the screen. Represents the Query 'Seatings'
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.Seating> Seatings
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass>.GetValue<LightSwitchApplication.Seating>(this, LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties.Seatings);
            }
        }
        
        /// <summary>
        /// Dispatches to a method generically.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySet, LightSwitchApplication.CurrentSeatings.DetailsClass.CommandSet, LightSwitchApplication.CurrentSeatings.DetailsClass.MethodSet>
        {
            static DetailsClass()
            {
                __CurrentSeatingsEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass>.Entry(LightSwitchApplication.CurrentSeatings.DetailsClass.__CurrentSeatings_InvokeInitializeDataWorkspace, LightSwitchApplication.CurrentSeatings.DetailsClass.__CurrentSeatings_InvokeSavingEvent, LightSwitchApplication.CurrentSeatings.DetailsClass.__CurrentSeatings_InvokeSavedEvent, LightSwitchApplication.CurrentSeatings.DetailsClass.__CurrentSeatings_InvokeClosingEvent, LightSwitchApplication.CurrentSeatings.DetailsClass.__CurrentSeatings_InvokeCreated, LightSwitchApplication.CurrentSeatings.DetailsClass.__CurrentSeatings_InvokeActivated, LightSwitchApplication.CurrentSeatings.DetailsClass.__CurrentSeatings_InvokeSaveErrorEvent);
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating>.Entry __Seatings_Entry = LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties.Seatings;
            }
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass>.Entry __CurrentSeatingsEntry;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating>.Data _Seatings;
            private static void __CurrentSeatings_InvokeInitializeDataWorkspace(LightSwitchApplication.CurrentSeatings s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
            }
            private static bool __CurrentSeatings_InvokeSavingEvent(LightSwitchApplication.CurrentSeatings s)
            {
                bool result = default(bool);
                
                return result;
            }
            private static void __CurrentSeatings_InvokeSavedEvent(LightSwitchApplication.CurrentSeatings s)
            {
            }
            private static bool __CurrentSeatings_InvokeClosingEvent(LightSwitchApplication.CurrentSeatings s)
            {
                bool result = default(bool);
                
                return result;
            }
            private static void __CurrentSeatings_InvokeCreated(LightSwitchApplication.CurrentSeatings s)
            {
            }
            private static void __CurrentSeatings_InvokeActivated(LightSwitchApplication.CurrentSeatings s)
            {
            }
            private static bool __CurrentSeatings_InvokeSaveErrorEvent(LightSwitchApplication.CurrentSeatings s, System.Exception ex)
            {
                bool result = default(bool);
                
                return result;
            }
            /// <summary>
            /// Proxy class for retrieving and updating values.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass>
            {
                /// <summary>
                ///  Represents CurrentSeatings.Seatings
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating> Seatings
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating>)
                                this.GetItem(LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties.Seatings);
                    }
                }
            }
            /// <summary>
            /// Proxy class for getting and executing CanExecute on command methods.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass>
            {
            }
            /// <summary>
            /// Proxy class for invoking methods.
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass>
            {
            }
            
            private Microsoft.LightSwitch.IDataServiceQueryable SeatingsQuery()
            {
                return this.Screen.DataWorkspace.ApplicationData.Seatings.Where(s => s.SeatingComplete == false).OrderBy(s => s.SeatingTime).Include("ChairOneMeal").Include("ChairTwoMeal");
            }
            /// <summary>
            /// Access the Properties of the data objects displayed on this screen.
            /// </summary>
            public new LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            /// <summary>
            /// Access the Commands of this screen.
            /// </summary>
            public new LightSwitchApplication.CurrentSeatings.DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            /// <summary>
            /// Access the methods of this screen.
            /// </summary>
            public new LightSwitchApplication.CurrentSeatings.DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal sealed class PropertySetProperties
            {
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating>.Entry Seatings = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating>.Entry("Seatings", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.CurrentSeatings.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating>.Data>(LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties._Seatings_Stub), new System.Action<LightSwitchApplication.CurrentSeatings, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties._Seatings_Validate), new System.Func<LightSwitchApplication.CurrentSeatings.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties._Seatings_CreateQuery), new System.Action<LightSwitchApplication.CurrentSeatings>(LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties._Seatings_SelectionChanged), new System.Action<LightSwitchApplication.CurrentSeatings, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties._Seatings_OnCollectionChanged), new System.Action<LightSwitchApplication.CurrentSeatings, bool>(LightSwitchApplication.CurrentSeatings.DetailsClass.PropertySetProperties._Seatings_OnLoaded));
                
                
                private static void _Seatings_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.CurrentSeatings.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.CurrentSeatings, LightSwitchApplication.CurrentSeatings.DetailsClass, LightSwitchApplication.Seating>.Data> c, LightSwitchApplication.CurrentSeatings.DetailsClass d, object sf)
                {
                    c(d, ref d._Seatings, sf);
                }
                private static void _Seatings_Validate(LightSwitchApplication.CurrentSeatings s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                private static Microsoft.LightSwitch.IDataServiceQueryable _Seatings_CreateQuery(LightSwitchApplication.CurrentSeatings.DetailsClass d, object[] args)
                {
                    return d.SeatingsQuery();
                }
                private static void _Seatings_SelectionChanged(LightSwitchApplication.CurrentSeatings s)
                {
                }
                private static void _Seatings_OnCollectionChanged(LightSwitchApplication.CurrentSeatings s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                private static void _Seatings_OnLoaded(LightSwitchApplication.CurrentSeatings s, bool succeeded)
                {
                }
                
                public PropertySetProperties()
                {
                }
            }
            /// <summary>
            /// A class containing Entries for each command on this screen.
            /// </summary>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal sealed class CommandSetProperties
            {
                public CommandSetProperties()
                {
                }
            }
            /// <summary>
            /// A class containing Entries for each method on this screen.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class MethodSetProperties
            {
                public MethodSetProperties()
                {
                }
            }
        }
    }
    
    #endregion
}
