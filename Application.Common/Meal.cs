/*
 * Defines the Meal entity, whose public properties hold no data of their own. Each getter and
 * setter hands a static entry from PropertySetProperties to EntityDetails<Meal, DetailsClass>,
 * which works on the matching Data field in the meal's DetailsClass. Each entry bundles several
 * callbacks: a stub that gives ref access to that Data field, a read-only test, a validator, get
 * and set calls on the ImplementationEntity (which follows IImplementation), and a change hook.
 * DetailsClass's static constructor builds the entity-wide entry and forces every property entry
 * to exist. Both Meal constructors end in EntityDetails.Initialize.
 */
namespace LightSwitchApplication
{
    #region Entities
    /// <summary>
    /// The nested DetailsClass is the second type argument of EntityObject. Every public property
    /// getter and setter below reaches its data through EntityDetails&lt;Meal,
    /// Meal.DetailsClass&gt;, so the two classes must stay in step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class Meal : global::Microsoft.LightSwitch.Framework.Base.EntityObject<Meal, Meal.DetailsClass>
    {
        /// <summary>
        /// Chains to the entity-set constructor with null, so a Meal built this way belongs to no
        /// entity set yet but still goes through the same Initialize call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Meal()
            : this(null)
        {
        }

        /// <summary>
        /// __Meal_CreateNew in DetailsClass calls this constructor to bind a new meal to a given
        /// entity set. The base constructor runs first with that set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Meal(global::Microsoft.LightSwitch.Framework.EntitySet<Meal> entitySet)
            : base(entitySet)
        {
            // Sets up this meal's details through EntityDetails once the base constructor has run;
            // both constructors pass through here.
            global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.Initialize(this);
        }

        /// <summary>
        /// Gives the running application, Application.Current, typed with this program's
        /// DataWorkspace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private global::Microsoft.LightSwitch.IApplication<DataWorkspace> Application
        {
            get
            {
                return global::LightSwitchApplication.Application.Current;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private DataWorkspace DataWorkspace
        {
            get
            {
                // Walks from this meal's entity set to its data service, then to that service's
                // workspace. The EntitySet is cast to ObjectWithDetails only to reach its Details.
                // The final cast throws InvalidCastException if the workspace is of another type.
                return (DataWorkspace)((global::Microsoft.LightSwitch.Framework.Base.ObjectWithDetails<global::Microsoft.LightSwitch.Framework.EntitySet<Meal>, global::Microsoft.LightSwitch.Details.Framework.EntitySetDetails<Meal>>)base.Details.EntitySet).Details.DataService.Details.DataWorkspace;
            }
        }

        /// <summary>
        /// The Id entry carries _Id_GetImplementationValue and _Id_SetImplementationValue, which
        /// read and write ImplementationEntity.Id. The getter goes through EntityDetails.GetValue
        /// and the setter through SetValue.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public int Id
        {
            get
            {
                // The static entry, not a field of this object, tells EntityDetails which property
                // to read; passing another property's entry here would read that property instead.
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.GetValue<int>(this, Meal.DetailsClass.PropertySetProperties.Id);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.SetValue<int>(this, Meal.DetailsClass.PropertySetProperties.Id, value);
            }
        }

        /// <summary>
        /// Marked Advanced for the editor, so it is hidden from default member lists while still
        /// public. The shell's Properties filter drops byte[] properties, so this one is never
        /// printed or assignable from the shell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] RowVersion
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.GetValue<byte[]>(this, Meal.DetailsClass.PropertySetProperties.RowVersion);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.SetValue<byte[]>(this, Meal.DetailsClass.PropertySetProperties.RowVersion, value);
            }
        }

        /// <summary>
        /// MealName is the only public string property Meal declares, so the shell's Row prints it
        /// when a row refers to a meal. If it is null, Row falls back to the meal's Id.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public string MealName
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.GetValue<string>(this, Meal.DetailsClass.PropertySetProperties.MealName);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.SetValue<string>(this, Meal.DetailsClass.PropertySetProperties.MealName, value);
            }
        }

        /// <summary>
        /// Stored as decimal. The shell converts text such as 9.5 into it with the invariant
        /// culture.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public decimal MealPrice
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.GetValue<decimal>(this, Meal.DetailsClass.PropertySetProperties.MealPrice);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.SetValue<decimal>(this, Meal.DetailsClass.PropertySetProperties.MealPrice, value);
            }
        }

        /// <summary>
        /// This is one of two separate Seating collections on a meal, each with its own entry.
        /// There is no setter, so callers change the rows in the returned collection rather than
        /// replacing it. The shell's Properties filter leaves both collections out because they are
        /// IEnumerable and not string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public global::Microsoft.LightSwitch.Framework.EntityCollection<Seating> Seatings1
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.GetValue<Seating>(this, Meal.DetailsClass.PropertySetProperties.Seatings1);
            }
        }

        /// <summary>
        /// Same shape as Seatings1, but keyed by the Seatings2 entry and backed by _Seatings2, so
        /// the two collections keep their state apart.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public global::Microsoft.LightSwitch.Framework.EntityCollection<Seating> Seatings2
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.GetValue<Seating>(this, Meal.DetailsClass.PropertySetProperties.Seatings2);
            }
        }

        /// <summary>
        /// Per-meal details object that owns one Data field per property, which the framework
        /// reaches only through the stub callbacks in PropertySetProperties. It also fixes the
        /// property set, command set and method set types for EntityDetails.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public sealed class DetailsClass : global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass, Meal.DetailsClass.IImplementation, Meal.DetailsClass.PropertySet, global::Microsoft.LightSwitch.Details.Framework.EntityCommandSet<Meal, Meal.DetailsClass>, global::Microsoft.LightSwitch.Details.Framework.EntityMethodSet<Meal, Meal.DetailsClass>>
        {
            /// <summary>
            /// Entity-level entry shared by all meals. It tells the framework how to create a meal,
            /// what to do once one is created, and whether saving with errors is allowed.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.Entry __MealEntry;

            /// <summary>
            /// Per-instance state of the Id property. It is handed out only by reference through
            /// _Id_Stub, so renaming or removing it breaks that stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, int>.Data _Id;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, byte[]>.Data _RowVersion;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, string>.Data _MealName;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, decimal>.Data _MealPrice;

            /// <summary>
            /// Collection Data fields use EntityCollectionProperty rather than
            /// EntityStorageProperty, matching the entry types of Seatings1 and Seatings2.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Data _Seatings1;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Data _Seatings2;

            /// <summary>
            /// Runs once, before __MealEntry is first read or any DetailsClass is created, as the
            /// language guarantees for a static constructor.
            /// </summary>
            static DetailsClass()
            {
                // The three static methods below become the entity's factory, creation hook and
                // save-with-errors rule, in that order.
                __MealEntry = new Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Meal, Meal.DetailsClass>.Entry(__Meal_CreateNew,  __Meal_Created,  __Meal_AllowSaveWithErrors);
                // Reading a static field of PropertySetProperties makes the runtime initialize
                // that class, so every property entry there is constructed by the time
                // DetailsClass is ready. GetType is called only so that the read forms a
                // statement.
                Meal.DetailsClass.PropertySetProperties.Id.GetType();
            }

            /// <summary>
            /// Factory given to the framework. It uses the entity-set constructor, so the new meal
            /// belongs to es and goes through Initialize.
            /// </summary>
            private static global::LightSwitchApplication.Meal __Meal_CreateNew(global::Microsoft.LightSwitch.Framework.EntitySet<Meal> es)
            {
                return new global::LightSwitchApplication.Meal(es);
            }

            /// <summary>
            /// No defaults or other work are applied to a meal after it is created.
            /// </summary>
            private static void __Meal_Created(Meal e)
            {
            }

            /// <summary>
            /// Returns false for every meal.
            /// </summary>
            private static bool __Meal_AllowSaveWithErrors(Meal e)
            {
                bool __result = false;
                return __result;
            }

            public DetailsClass()
            {
            }

            /// <summary>
            /// Hides the base Commands with the same object, typed as the concrete
            /// EntityCommandSet; nothing new is created here.
            /// </summary>
            public new global::Microsoft.LightSwitch.Details.Framework.EntityCommandSet<Meal, Meal.DetailsClass> Commands
            {
                get
                {
                    return base.Commands;
                }
            }

            /// <summary>
            /// Same pattern as Commands, for the method set.
            /// </summary>
            public new global::Microsoft.LightSwitch.Details.Framework.EntityMethodSet<Meal, Meal.DetailsClass> Methods
            {
                get
                {
                    return base.Methods;
                }
            }

            /// <summary>
            /// Hides the base Properties with the concrete PropertySet, so callers get the typed
            /// Id, MealName and other getters below without a cast.
            /// </summary>
            public new global::LightSwitchApplication.Meal.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }

            #region Properties
            /// <summary>
            /// Typed view over the property objects of one meal's details. Each getter looks its
            /// property up by the static entry and casts the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class PropertySet : global::Microsoft.LightSwitch.Details.Framework.Base.EntityPropertySet<Meal, Meal.DetailsClass>
            {
                public PropertySet()
                {
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, int> Id
                {
                    get
                    {
                        // The as cast yields null rather than throwing if the item found is not an
                        // EntityStorageProperty of int.
                        return this.GetItem(Meal.DetailsClass.PropertySetProperties.Id) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, int>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, byte[]> RowVersion
                {
                    get
                    {
                        return this.GetItem(Meal.DetailsClass.PropertySetProperties.RowVersion) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, byte[]>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, string> MealName
                {
                    get
                    {
                        return this.GetItem(Meal.DetailsClass.PropertySetProperties.MealName) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, string>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, decimal> MealPrice
                {
                    get
                    {
                        return this.GetItem(Meal.DetailsClass.PropertySetProperties.MealPrice) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, decimal>;
                    }
                }

                /// <summary>
                /// Collection properties come back as EntityCollectionProperty objects, matching
                /// their entry type in PropertySetProperties.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating> Seatings1
                {
                    get
                    {
                        return this.GetItem(Meal.DetailsClass.PropertySetProperties.Seatings1) as Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating> Seatings2
                {
                    get
                    {
                        return this.GetItem(Meal.DetailsClass.PropertySetProperties.Seatings2) as Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>;
                    }
                }
            }
            #endregion

            #region PropertySetImplementation
            /// <summary>
            /// Holds one static entry per property plus the callbacks each entry is built from.
            /// Static fields are initialized in textual order, and this initialization is forced
            /// from DetailsClass's static constructor.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal class PropertySetProperties
            {
                /// <summary>
                /// The entry takes a name identical to the Meal property it serves. It then takes
                /// six arguments, in order: the stub, the read-only test, the validator, the
                /// getter, the setter and the change hook.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, int>.Entry Id = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, int>.Entry("Id", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, int>.Data>(_Id_Stub),  _Id_ComputeIsReadOnly, _Id_Validate,  _Id_GetImplementationValue,  _Id_SetImplementationValue,  _Id_OnValueChanged);

                /// <summary>
                /// Calls back into the framework with a reference to this meal's _Id Data, passing
                /// __sf along unchanged, so the callback can read or replace the field in place.
                /// </summary>
                private static void _Id_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, int>.Data> __c, Meal.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._Id, __sf);
                }

                /// <summary>
                /// Returns false for every meal, so this rule never marks Id read-only.
                /// </summary>
                private static bool _Id_ComputeIsReadOnly(global::LightSwitchApplication.Meal e)
                {
                    bool __result = false;
                    return __result;
                }

                /// <summary>
                /// Adds nothing to r, so Id gets no validation results from here.
                /// </summary>
                private static void _Id_Validate(global::LightSwitchApplication.Meal e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Reads the value from the ImplementationEntity behind the details, which follows
                /// IImplementation.
                /// </summary>
                private static int _Id_GetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.ImplementationEntity.Id;
                }

                /// <summary>
                /// Writes the new value to ImplementationEntity.Id with no conversion or check.
                /// </summary>
                private static void _Id_SetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d, int __v)
                {
                    __d.ImplementationEntity.Id = __v;
                }

                /// <summary>
                /// No extra work runs when Id changes.
                /// </summary>
                private static void _Id_OnValueChanged(global::LightSwitchApplication.Meal e)
                {
                }

                /// <summary>
                /// Same pattern as Id, for the byte[] row version.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, byte[]>.Entry RowVersion = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, byte[]>.Entry("RowVersion", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, byte[]>.Data>(_RowVersion_Stub),  _RowVersion_ComputeIsReadOnly, _RowVersion_Validate,  _RowVersion_GetImplementationValue,  _RowVersion_SetImplementationValue,  _RowVersion_OnValueChanged);

                private static void _RowVersion_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, byte[]>.Data> __c, Meal.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._RowVersion, __sf);
                }

                private static bool _RowVersion_ComputeIsReadOnly(global::LightSwitchApplication.Meal e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _RowVersion_Validate(global::LightSwitchApplication.Meal e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                private static byte[] _RowVersion_GetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.ImplementationEntity.RowVersion;
                }

                private static void _RowVersion_SetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d, byte[] __v)
                {
                    __d.ImplementationEntity.RowVersion = __v;
                }

                private static void _RowVersion_OnValueChanged(global::LightSwitchApplication.Meal e)
                {
                }

                /// <summary>
                /// Built from the same six kinds of callback as Id, bound to the _MealName storage
                /// and to ImplementationEntity.MealName.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, string>.Entry MealName = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, string>.Entry("MealName", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, string>.Data>(_MealName_Stub),  _MealName_ComputeIsReadOnly, _MealName_Validate,  _MealName_GetImplementationValue,  _MealName_SetImplementationValue,  _MealName_OnValueChanged);

                private static void _MealName_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, string>.Data> __c, Meal.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._MealName, __sf);
                }

                private static bool _MealName_ComputeIsReadOnly(global::LightSwitchApplication.Meal e)
                {
                    bool __result = false;
                    return __result;
                }

                /// <summary>
                /// No validation of MealName happens here, so a null or empty name adds no results.
                /// </summary>
                private static void _MealName_Validate(global::LightSwitchApplication.Meal e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                private static string _MealName_GetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.ImplementationEntity.MealName;
                }

                private static void _MealName_SetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d, string __v)
                {
                    __d.ImplementationEntity.MealName = __v;
                }

                private static void _MealName_OnValueChanged(global::LightSwitchApplication.Meal e)
                {
                }

                /// <summary>
                /// None of the MealPrice callbacks limits the value: the read-only test returns
                /// false, the validator is empty and the setter writes as is. Zero and negative
                /// prices therefore pass through unchanged.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, decimal>.Entry MealPrice = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, decimal>.Entry("MealPrice", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, decimal>.Data>(_MealPrice_Stub),  _MealPrice_ComputeIsReadOnly, _MealPrice_Validate,  _MealPrice_GetImplementationValue,  _MealPrice_SetImplementationValue,  _MealPrice_OnValueChanged);

                private static void _MealPrice_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Meal, Meal.DetailsClass, decimal>.Data> __c, Meal.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._MealPrice, __sf);
                }

                private static bool _MealPrice_ComputeIsReadOnly(global::LightSwitchApplication.Meal e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _MealPrice_Validate(global::LightSwitchApplication.Meal e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                private static decimal _MealPrice_GetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.ImplementationEntity.MealPrice;
                }

                private static void _MealPrice_SetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d, decimal __v)
                {
                    __d.ImplementationEntity.MealPrice = __v;
                }

                private static void _MealPrice_OnValueChanged(global::LightSwitchApplication.Meal e)
                {
                }

                /// <summary>
                /// Collection entries take five callbacks instead of six: a stub, a validator, a
                /// core getter, a typed getter and a change hook. There is no read-only test and no
                /// setter.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Entry Seatings1 = new Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Entry("Seatings1", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Data>(_Seatings1_Stub), _Seatings1_Validate, _Seatings1_GetCoreImplementationValue, _Seatings1_GetImplementationValue, _Seatings1_OnValueChanged);

                /// <summary>
                /// Gives the framework a reference to the _Seatings1 Data, as the scalar stubs do
                /// for theirs.
                /// </summary>
                private static void _Seatings1_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Data> __c, Meal.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._Seatings1, __sf);
                }

                private static void _Seatings1_Validate(global::LightSwitchApplication.Meal e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Returns the raw sequence from the implementation entity, typed only as
                /// IEnumerable.
                /// </summary>
                private static global::System.Collections.IEnumerable _Seatings1_GetCoreImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.ImplementationEntity.Seatings1;
                }

                /// <summary>
                /// Asks the details object for the typed EntityCollection&lt;Seating&gt;, passing
                /// this entry and a reference to _Seatings1. The Seating and Seating.DetailsClass
                /// type arguments fix the item type and its details type.
                /// </summary>
                private static global::Microsoft.LightSwitch.Framework.EntityCollection<global::LightSwitchApplication.Seating> _Seatings1_GetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.GetImplementationValue<global::LightSwitchApplication.Seating, global::LightSwitchApplication.Seating.DetailsClass>(Seatings1, ref __d._Seatings1);
                }

                private static void _Seatings1_OnValueChanged(global::LightSwitchApplication.Meal e)
                {
                }

                /// <summary>
                /// Wired exactly as Seatings1, but against _Seatings2 and
                /// ImplementationEntity.Seatings2.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Entry Seatings2 = new Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Entry("Seatings2", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Data>(_Seatings2_Stub), _Seatings2_Validate, _Seatings2_GetCoreImplementationValue, _Seatings2_GetImplementationValue, _Seatings2_OnValueChanged);

                private static void _Seatings2_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Meal.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityCollectionProperty<Meal, Meal.DetailsClass, Seating>.Data> __c, Meal.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._Seatings2, __sf);
                }

                private static void _Seatings2_Validate(global::LightSwitchApplication.Meal e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                private static global::System.Collections.IEnumerable _Seatings2_GetCoreImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.ImplementationEntity.Seatings2;
                }

                /// <summary>
                /// The entry passed must be Seatings2 to match the _Seatings2 reference beside it.
                /// </summary>
                private static global::Microsoft.LightSwitch.Framework.EntityCollection<global::LightSwitchApplication.Seating> _Seatings2_GetImplementationValue(LightSwitchApplication.Meal.DetailsClass __d)
                {
                    return __d.GetImplementationValue<global::LightSwitchApplication.Seating, global::LightSwitchApplication.Seating.DetailsClass>(Seatings2, ref __d._Seatings2);
                }

                private static void _Seatings2_OnValueChanged(global::LightSwitchApplication.Meal e)
                {
                }
            }
            #endregion

            /// <summary>
            /// Contract for the implementation entity behind a meal's details. Every
            /// GetImplementationValue and SetImplementationValue callback above reads or writes
            /// through these members.
            /// </summary>
            public interface IImplementation : global::Microsoft.LightSwitch.Internal.IEntityImplementation
            {
                int Id  { get; set; }

                byte[] RowVersion  { get; set; }

                string MealName  { get; set; }

                decimal MealPrice  { get; set; }

                /// <summary>
                /// The collections are get-only and untyped here. They are turned into
                /// EntityCollection&lt;Seating&gt; in _Seatings1_GetImplementationValue and
                /// _Seatings2_GetImplementationValue.
                /// </summary>
                global::System.Collections.IEnumerable Seatings1  { get; }

                global::System.Collections.IEnumerable Seatings2  { get; }
            }
        }
    }

    #endregion
}
