namespace LightSwitchApplication
{
    #region Screen
    
    /// <summary>
    /// No Parameters
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class AllMeals : Microsoft.LightSwitch.Framework.Client.ScreenObject<AllMeals, AllMeals.DetailsClass>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private AllMeals() : 
                base("LightSwitchApplication:AllMeals")
        {
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass>.Initialize(this);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static AllMeals CreateInstance()
        {
            return new LightSwitchApplication.AllMeals();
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
        /// The data to display on the screen. Represents the Query 'Meals'
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.Meal> Meals
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass>.GetValue<LightSwitchApplication.Meal>(this, LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties.Meals);
            }
        }
        
        /// <summary>
        /// Dispatches to a method generically.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.AllMeals.DetailsClass.PropertySet, LightSwitchApplication.AllMeals.DetailsClass.CommandSet, LightSwitchApplication.AllMeals.DetailsClass.MethodSet>
        {
            static DetailsClass()
            {
                __AllMealsEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass>.Entry(LightSwitchApplication.AllMeals.DetailsClass.__AllMeals_InvokeInitializeDataWorkspace, LightSwitchApplication.AllMeals.DetailsClass.__AllMeals_InvokeSavingEvent, LightSwitchApplication.AllMeals.DetailsClass.__AllMeals_InvokeSavedEvent, LightSwitchApplication.AllMeals.DetailsClass.__AllMeals_InvokeClosingEvent, LightSwitchApplication.AllMeals.DetailsClass.__AllMeals_InvokeCreated, LightSwitchApplication.AllMeals.DetailsClass.__AllMeals_InvokeActivated, LightSwitchApplication.AllMeals.DetailsClass.__AllMeals_InvokeSaveErrorEvent);
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal>.Entry __Meals_Entry = LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties.Meals;
            }
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass>.Entry __AllMealsEntry;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal>.Data _Meals;
            private static void __AllMeals_InvokeInitializeDataWorkspace(LightSwitchApplication.AllMeals s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
            }
            private static bool __AllMeals_InvokeSavingEvent(LightSwitchApplication.AllMeals s)
            {
                bool result = default(bool);
                
                return result;
            }
            private static void __AllMeals_InvokeSavedEvent(LightSwitchApplication.AllMeals s)
            {
            }
            private static bool __AllMeals_InvokeClosingEvent(LightSwitchApplication.AllMeals s)
            {
                bool result = default(bool);
                
                return result;
            }
            private static void __AllMeals_InvokeCreated(LightSwitchApplication.AllMeals s)
            {
            }
            private static void __AllMeals_InvokeActivated(LightSwitchApplication.AllMeals s)
            {
            }
            private static bool __AllMeals_InvokeSaveErrorEvent(LightSwitchApplication.AllMeals s, System.Exception ex)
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
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass>
            {
                /// <summary>
                ///  Represents AllMeals.Meals
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal> Meals
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal>)
                                this.GetItem(LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties.Meals);
                    }
                }
            }
            /// <summary>
            /// Proxy class for getting and executing CanExecute on command methods.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass>
            {
            }
            /// <summary>
            /// Proxy class for invoking methods.
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass>
            {
            }
            
            private Microsoft.LightSwitch.IDataServiceQueryable MealsQuery()
            {
                return this.Screen.DataWorkspace.ApplicationData.Meals;
            }
            /// <summary>
            /// Access the Properties of the data objects displayed on this screen.
            /// </summary>
            public new LightSwitchApplication.AllMeals.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            /// <summary>
            /// Access the Commands of this screen.
            /// </summary>
            public new LightSwitchApplication.AllMeals.DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            /// <summary>
            /// Access the methods of this screen.
            /// </summary>
            public new LightSwitchApplication.AllMeals.DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal sealed class PropertySetProperties
            {
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal>.Entry Meals = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal>.Entry("Meals", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.AllMeals.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal>.Data>(LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties._Meals_Stub), new System.Action<LightSwitchApplication.AllMeals, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties._Meals_Validate), new System.Func<LightSwitchApplication.AllMeals.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties._Meals_CreateQuery), new System.Action<LightSwitchApplication.AllMeals>(LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties._Meals_SelectionChanged), new System.Action<LightSwitchApplication.AllMeals, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties._Meals_OnCollectionChanged), new System.Action<LightSwitchApplication.AllMeals, bool>(LightSwitchApplication.AllMeals.DetailsClass.PropertySetProperties._Meals_OnLoaded));
                
                
                private static void _Meals_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.AllMeals.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.AllMeals, LightSwitchApplication.AllMeals.DetailsClass, LightSwitchApplication.Meal>.Data> c, LightSwitchApplication.AllMeals.DetailsClass d, object sf)
                {
                    c(d, ref d._Meals, sf);
                }
                private static void _Meals_Validate(LightSwitchApplication.AllMeals s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                private static Microsoft.LightSwitch.IDataServiceQueryable _Meals_CreateQuery(LightSwitchApplication.AllMeals.DetailsClass d, object[] args)
                {
                    return d.MealsQuery();
                }
                private static void _Meals_SelectionChanged(LightSwitchApplication.AllMeals s)
                {
                }
                private static void _Meals_OnCollectionChanged(LightSwitchApplication.AllMeals s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                private static void _Meals_OnLoaded(LightSwitchApplication.AllMeals s, bool succeeded)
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
