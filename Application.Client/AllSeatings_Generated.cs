/*
 * Defines a client screen that shows a collection of Seating records loaded from the
 * ApplicationData source. The nested DetailsClass holds static entries that tie the screen to its
 * callbacks. One entry carries seven lifecycle hooks. The other describes the single Seatings
 * collection property, its query factory and its event handlers. When the screen reads Seatings,
 * the value is fetched through ScreenDetails.GetValue using that same static entry. The entry's
 * stub delegate then reaches the per-instance _Seatings field by reference. Every lifecycle hook
 * and property handler here is empty, and those returning bool always return false.
 */
namespace LightSwitchApplication
{
    #region AllSeatings

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed partial class AllSeatings : global::Microsoft.LightSwitch.Framework.Client.ScreenObject<AllSeatings, AllSeatings.DetailsClass>
    {
        #region Constructor

        /// <summary>
        /// The constructor is private, so CreateInstance is the only way to build this screen from
        /// outside. The base constructor receives the qualified screen name and runs first;
        /// Initialize then attaches the DetailsClass machinery to this instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private AllSeatings() : base("LightSwitchApplication:AllSeatings")
        {
            global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<AllSeatings, AllSeatings.DetailsClass>.Initialize(this);
        }

        /// <summary>
        /// This is the public construction path. It is hidden from editor completion by
        /// EditorBrowsable(Never), but it is still callable.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static AllSeatings CreateInstance()
        {
            return new AllSeatings();
        }

        #endregion

        #region Type Information

        /// <summary>
        /// Holds the per-screen metadata. Its five generic arguments bind the screen to the typed
        /// PropertySet, CommandSet and MethodSet declared below, which lets the Properties,
        /// Commands and Methods accessors return typed values without casting.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public sealed class DetailsClass : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<AllSeatings, AllSeatings.DetailsClass, AllSeatings.DetailsClass.PropertySet, AllSeatings.DetailsClass.CommandSet, AllSeatings.DetailsClass.MethodSet>
        {
            /// <summary>
            /// Bundles the seven lifecycle callbacks positionally: initialize workspace, saving,
            /// saved, closing, created, activated and save error. The order must match the Entry
            /// constructor's parameter order, because swapping two delegates of the same signature
            /// would still compile.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<AllSeatings, AllSeatings.DetailsClass>.Entry __AllSeatingsEntry = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<AllSeatings, AllSeatings.DetailsClass>.Entry(__AllSeatings_InvokeInitializeDataWorkspace, __AllSeatings_InvokeSavingEvent, __AllSeatings_InvokeSavedEvent, __AllSeatings_InvokeClosingEvent, __AllSeatings_InvokeCreated, __AllSeatings_InvokeActivated, __AllSeatings_InvokeSaveErrorEvent);

            /// <summary>
            /// Aliases the Seatings entry defined in PropertySetProperties. Reading it forces that
            /// class's static initializer to run, which builds the entry.
            /// </summary>
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating>.Entry __AllSeatings_Seatings_Entry = 
                AllSeatings.DetailsClass.PropertySetProperties.Seatings;

            /// <summary>
            /// Per-instance storage for the Seatings collection data. No code here assigns it
            /// directly; it is reached only by reference through _Seatings_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating>.Data _Seatings;


            #region Generic business code

            /// <summary>
            /// Adds nothing to saveChangesTo, so the list is left exactly as the caller passed it.
            /// </summary>
            static void __AllSeatings_InvokeInitializeDataWorkspace(
                AllSeatings s,
                global::System.Collections.Generic.List<global::Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
            }

            /// <summary>
            /// Always returns false, which reports the saving event as not handled.
            /// </summary>
            static bool __AllSeatings_InvokeSavingEvent(AllSeatings s)
            {
                bool handled = false;
                return handled;
            }

            static void __AllSeatings_InvokeSavedEvent(AllSeatings s)
            {
            }

            /// <summary>
            /// Always returns false, which reports the closing event as not handled.
            /// </summary>
            static bool __AllSeatings_InvokeClosingEvent(AllSeatings s)
            {
                bool handled = false;
                return handled;
            }

            static void __AllSeatings_InvokeCreated(AllSeatings s)
            {
            }

            static void __AllSeatings_InvokeActivated(AllSeatings s)
            {
            }

            /// <summary>
            /// The exception is ignored, and the method returns false, which reports the error as
            /// not handled.
            /// </summary>
            static bool __AllSeatings_InvokeSaveErrorEvent(AllSeatings s, global::System.Exception ex)
            {
                bool handled = false;
                return handled;
            }

            #endregion

            #region Constructor

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public DetailsClass()
            {
            }

            #endregion

            #region Properties

            /// <summary>
            /// Hides the base member with `new` only to expose the typed PropertySet. The value is
            /// the one the base already holds.
            /// </summary>
            public new AllSeatings.DetailsClass.PropertySet Properties
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                get { return base.Properties; }
            }

            #endregion

            #region Commands

            /// <summary>
            /// Hides the base member to expose the typed CommandSet, which declares no commands.
            /// </summary>
            public new AllSeatings.DetailsClass.CommandSet Commands
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                get { return base.Commands; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Hides the base member to expose the typed MethodSet, which declares no methods.
            /// </summary>
            public new AllSeatings.DetailsClass.MethodSet Methods
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                get { return base.Methods; }
            }

            #endregion

            #region Queries

            /// <summary>
            /// Builds the query behind the Seatings collection. It starts from the workspace's
            /// ApplicationData.Seatings set, then wraps it in two Include calls, first
            /// "ChairOneMeal" and then "ChairTwoMeal". This asks for both related meals along with
            /// each seating. The strings must match the navigation property names on Seating.
            /// </summary>
            private global::Microsoft.LightSwitch.IDataServiceQueryable SeatingsQuery()
            {
                return global::Microsoft.LightSwitch.DataServiceQueryable.Include<LightSwitchApplication.Seating>(global::Microsoft.LightSwitch.DataServiceQueryable.Include<global::LightSwitchApplication.Seating>(((global::Microsoft.LightSwitch.IDataServiceQueryable<LightSwitchApplication.Seating>)(base.Screen.DataWorkspace.ApplicationData.Seatings)), "ChairOneMeal"), "ChairTwoMeal");
            }
            #endregion

            #region PropertySet

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class PropertySet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<AllSeatings, AllSeatings.DetailsClass>
            {
                /// <summary>
                /// Looks up the collection property object by its static entry and casts it to the
                /// collection property type that the entry was created with.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating> Seatings
                {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating>)this.GetItem(AllSeatings.DetailsClass.PropertySetProperties.Seatings);
                    }
                }
            }
            #endregion

            #region CommandSet

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class CommandSet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<AllSeatings, AllSeatings.DetailsClass>
            {
            }
            #endregion

            #region MethodSet

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class MethodSet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<AllSeatings, AllSeatings.DetailsClass>
            {
            }
            #endregion

            #region Properties

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal sealed class PropertySetProperties
            {
                /// <summary>
                /// Passes the instance field `_Seatings` by reference to the callback, so the
                /// caller can read or replace the per-screen data without knowing the field itself.
                /// </summary>
                private static void _Seatings_Stub(
                    global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<AllSeatings.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating>.Data> c, AllSeatings.DetailsClass d, global::System.Object sf)
                {
                    c(d, ref d._Seatings, sf);
                }

                /// <summary>
                /// Adds no validation results, so the builder is left unchanged for this property.
                /// </summary>
                private static void _Seatings_Validate(AllSeatings s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    
                }

                /// <summary>
                /// The query arguments are ignored; the query always comes from SeatingsQuery on
                /// the given details instance.
                /// </summary>
                private static global::Microsoft.LightSwitch.IDataServiceQueryable _Seatings_CreateQuery(AllSeatings.DetailsClass d, global::System.Object[] args)
                {
                    return d.SeatingsQuery();
                }

                /// <summary>
                /// Selection changes on the collection trigger no extra work.
                /// </summary>
                private static void _Seatings_SelectionChanged(AllSeatings s)
                {
                    
                }

                /// <summary>
                /// Collection changes trigger no extra work; the event args are ignored.
                /// </summary>
                private static void _Seatings_OnCollectionChanged(AllSeatings s, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {

                }

                /// <summary>
                /// The load outcome, whether success or failure, is ignored.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                private static void _Seatings_OnLoaded(AllSeatings s, bool succeeded)
                {
                }

                /// <summary>
                /// Registers the property under the name "Seatings" together with its stub and five
                /// handlers, in positional order. The name string is what ties this entry to the
                /// property; renaming one without the other would break the link.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating>.Entry Seatings = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating>.Entry("Seatings",
                    new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<AllSeatings.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<AllSeatings, AllSeatings.DetailsClass, LightSwitchApplication.Seating>.Data>(_Seatings_Stub),
                    _Seatings_Validate,
                    _Seatings_CreateQuery,
                    _Seatings_SelectionChanged,
                    _Seatings_OnCollectionChanged,
                    _Seatings_OnLoaded);
            }
            #endregion

            #region CommandSetProperties

            /// <summary>
            /// Empty because the screen declares no commands.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal sealed class CommandSetProperties
            {
            }
            #endregion

            #region MethodSetProperties

            /// <summary>
            /// Empty because the screen declares no methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal sealed class MethodSetProperties
            {
            }
            #endregion

        }

        #endregion

        #region Members

        /// <summary>
        /// Returns Application.Current on every read. Nothing is cached, so it always reflects the
        /// current application object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private global::LightSwitchApplication.Application Application
        {
            get
            {
                return global::LightSwitchApplication.Application.Current;
            }
        }

        /// <summary>
        /// Casts Details to IScreenDetails to reach its DataWorkspace, then narrows the result to
        /// the typed DataWorkspace. A workspace of another type would make the cast throw
        /// InvalidCastException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private global::LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                return (global::LightSwitchApplication.DataWorkspace)((global::Microsoft.LightSwitch.Details.Client.IScreenDetails)(this.Details)).DataWorkspace;
            }
        }

        /// <summary>
        /// Resolves through the same static entry that DetailsClass aliases. As a result, this
        /// property and PropertySet.Seatings refer to the same underlying collection data.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public global::Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.Seating> Seatings
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            get { return global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<AllSeatings, AllSeatings.DetailsClass>.GetValue(this, AllSeatings.DetailsClass.PropertySetProperties.Seatings); }
        }

        #endregion

    }
    #endregion
}
