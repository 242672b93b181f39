/*
 * Defines the Seating entity: seven stored values, the computed SeatingName, and two links to Meal
 * records (ChairOneMeal and ChairTwoMeal). Each public property passes its read or write to the
 * static EntityDetails GetValue or SetValue helpers, together with that property's Entry from
 * PropertySetProperties. An Entry bundles the property's name, a stub that exposes the
 * per-instance Data field in DetailsClass by ref, and delegates that read or write the backing
 * IImplementation object, compute read-only state, validate, and react to changes. When
 * DetailsClass is first used, its static constructor builds the entity-level Entry and forces
 * every property Entry to exist. SeatingName is rebuilt from Table and SeatingTime each time the
 * framework asks for it.
 */
namespace LightSwitchApplication
{
    #region Entities
    /// <summary>
    /// Entity type bound to its own DetailsClass through the EntityObject base, so Details,
    /// Properties and the shared GetValue/SetValue helpers all work against Seating's own property
    /// set and backing interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class Seating : global::Microsoft.LightSwitch.Framework.Base.EntityObject<Seating, Seating.DetailsClass>
    {
        /// <summary>
        /// Parameterless constructor that chains to the entity-set constructor with null, so an
        /// instance made this way starts with no owning set and is still initialized the same way.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Seating()
            : this(null)
        {
        }

        /// <summary>
        /// Main constructor: the base constructor receives the set first, and only then is the
        /// details object initialized, so Initialize can rely on what the base has stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Seating(global::Microsoft.LightSwitch.Framework.EntitySet<Seating> entitySet)
            : base(entitySet)
        {
            // Runs after the base constructor so the details, and through them each per-property
            // Data field reached by the stubs, are in place before any property getter or setter
            // is called.
            global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.Initialize(this);
        }

        /// <summary>
        /// Returns the ambient application object (Application.Current), typed to work with
        /// DataWorkspace; it does not depend on this entity's own set.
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

        /// <summary>
        /// Walks from this entity to its data workspace: entity details, then entity set, then that
        /// set's details, then the data service, then the service's details, whose DataWorkspace is
        /// cast to this application's DataWorkspace type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        private DataWorkspace DataWorkspace
        {
            get
            {
                // The entity set is cast to ObjectWithDetails only to reach its Details member.
                // The chain needs a non-null entity set, so an entity built with the parameterless
                // constructor must be attached to a set before this property is read.
                return (DataWorkspace)((global::Microsoft.LightSwitch.Framework.Base.ObjectWithDetails<global::Microsoft.LightSwitch.Framework.EntitySet<Seating>, global::Microsoft.LightSwitch.Details.Framework.EntitySetDetails<Seating>>)base.Details.EntitySet).Details.DataService.Details.DataWorkspace;
            }
        }

        /// <summary>
        /// Integer key value. Like every stored property here, it uses the Id Entry for both get
        /// and set, so the framework handles change notification and storage in one place.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public int Id
        {
            get
            {
                // Reads through the Id Entry: the helper uses the Entry's stub and delegates to
                // fetch the value, ending at _Id_GetImplementationValue for the backing value.
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<int>(this, Seating.DetailsClass.PropertySetProperties.Id);
            }

            set
            {
                 // Writes through the same Entry, so any change reaches ImplementationEntity.Id by
                 // way of _Id_SetImplementationValue, with the framework's own handling around
                 // that call.
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<int>(this, Seating.DetailsClass.PropertySetProperties.Id, value);
            }
        }

        /// <summary>
        /// Byte-array value, hidden from normal editor member lists by
        /// EditorBrowsableState.Advanced but read and written the same way as the other stored
        /// properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] RowVersion
        {
            get
            {
                // The byte[] returned is whatever the implementation holds; the getter adds no
                // copying of its own.
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<byte[]>(this, Seating.DetailsClass.PropertySetProperties.RowVersion);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<byte[]>(this, Seating.DetailsClass.PropertySetProperties.RowVersion, value);
            }
        }

        /// <summary>
        /// Date and time of the seating. It also feeds the computed SeatingName, so changing it
        /// changes the displayed name whenever Table is non-zero.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public global::System.DateTime SeatingTime
        {
            get
            {
                // Reads the stored DateTime through the SeatingTime Entry; the stored value has
                // already been passed through ClearDateTimeKind on its way in.
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<global::System.DateTime>(this, Seating.DetailsClass.PropertySetProperties.SeatingTime);
            }

            set
            {
                 // The write goes through _SeatingTime_SetImplementationValue, which is the only
                 // setter in this type that transforms its value before storing it.
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<global::System.DateTime>(this, Seating.DetailsClass.PropertySetProperties.SeatingTime, value);
            }
        }

        /// <summary>
        /// Table number. A value of 0 makes SeatingName_Compute leave the computed name unset, so 0
        /// acts as the no-table case for display.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public int Table
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<int>(this, Seating.DetailsClass.PropertySetProperties.Table);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<int>(this, Seating.DetailsClass.PropertySetProperties.Table, value);
            }
        }

        /// <summary>
        /// Stored flag for chair one, kept separate from the ChairOneMeal link, so the flag and the
        /// linked Meal can be changed on their own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public bool ChairOneMealReady
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<bool>(this, Seating.DetailsClass.PropertySetProperties.ChairOneMealReady);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<bool>(this, Seating.DetailsClass.PropertySetProperties.ChairOneMealReady, value);
            }
        }

        /// <summary>
        /// Stored flag for chair two, the counterpart of ChairOneMealReady, with the same default
        /// behavior: editable and no validation rules.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public bool ChairTwoMealReady
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<bool>(this, Seating.DetailsClass.PropertySetProperties.ChairTwoMealReady);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<bool>(this, Seating.DetailsClass.PropertySetProperties.ChairTwoMealReady, value);
            }
        }

        /// <summary>
        /// Stored completion flag. No code in this type derives it from the two chair flags, so
        /// whoever sets those flags must set this one explicitly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public bool SeatingComplete
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<bool>(this, Seating.DetailsClass.PropertySetProperties.SeatingComplete);
            }

            set
            {
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<bool>(this, Seating.DetailsClass.PropertySetProperties.SeatingComplete, value);
            }
        }

        /// <summary>
        /// Read-only computed text. It has no setter because its Entry is an
        /// EntityComputedProperty, and IImplementation has no matching member, so it is never
        /// stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public string SeatingName
        {
            get
            {
                // The framework obtains this value through _SeatingName_ComputeValue, which calls
                // SeatingName_Compute on this instance.
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<string>(this, Seating.DetailsClass.PropertySetProperties.SeatingName);
            }
        }

#pragma warning disable 0162
        /// <summary>
        /// Fills in the display name from Table and SeatingTime. Warning 0162 is switched off
        /// around this method only. The method is private and is reached only from the static
        /// _SeatingName_ComputeValue in the nested class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void SeatingName_Compute(ref string result)
        {
            // When Table is 0, result is left untouched; the caller passes in default(string), so
            // SeatingName comes back null in that case.
            if (this.Table != 0)
            {
                // Example: Table 5 gives "[Table: 5] " followed by SeatingTime in its default
                // string form. string.Format is given no format provider, so the date part follows
                // the current culture.
                result = string.Format("[Table: {0}] {1}", this.Table, this.SeatingTime);
            }
        }
#pragma warning restore 0162

        /// <summary>
        /// Link to the Meal for chair one. Reads and writes go through an EntityReferenceProperty
        /// Entry, which converts between the Meal entity and the raw IEntityImplementation stored
        /// in the backing object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Meal ChairOneMeal
        {
            get
            {
                // Returns the Meal for this link. The Entry's _ChairOneMeal_GetImplementationValue
                // maps the stored implementation to its Meal through the _ChairOneMeal Data field.
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<Meal>(this, Seating.DetailsClass.PropertySetProperties.ChairOneMeal);
            }

            set
            {
                 // Assigning a Meal reaches _ChairOneMeal_SetImplementationValue, which writes the
                 // Meal's implementation into IImplementation.ChairOneMeal.
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<Meal>(this, Seating.DetailsClass.PropertySetProperties.ChairOneMeal, value);
            }
        }

        /// <summary>
        /// Link to the Meal for chair two. It mirrors ChairOneMeal but has its own Entry and Data
        /// field, so the two links never share state even when they point to the same Meal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public Meal ChairTwoMeal
        {
            get
            {
                // Resolved the same way as ChairOneMeal, but through the ChairTwoMeal Entry and
                // the _ChairTwoMeal Data field.
                return global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.GetValue<Meal>(this, Seating.DetailsClass.PropertySetProperties.ChairTwoMeal);
            }

            set
            {
                 // Writes into IImplementation.ChairTwoMeal through the lambda in
                 // _ChairTwoMeal_SetImplementationValue.
                 global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.SetValue<Meal>(this, Seating.DetailsClass.PropertySetProperties.ChairTwoMeal, value);
            }
        }

        /// <summary>
        /// Per-instance details for Seating. It holds one Data field for each property, which the
        /// Entry stubs reach by ref, and it fixes the base EntityDetails type parameters: the
        /// IImplementation backing interface, the PropertySet, and the command and method sets.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
        public sealed class DetailsClass : global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass, Seating.DetailsClass.IImplementation, Seating.DetailsClass.PropertySet, global::Microsoft.LightSwitch.Details.Framework.EntityCommandSet<Seating, Seating.DetailsClass>, global::Microsoft.LightSwitch.Details.Framework.EntityMethodSet<Seating, Seating.DetailsClass>>
        {
            /// <summary>
            /// Entity-level Entry with the create, created and save-with-errors callbacks. It is
            /// set once in the static constructor and shared by all Seating instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.Entry __SeatingEntry;

            /// <summary>
            /// Per-instance framework state for Id. Only _Id_Stub hands out a ref to it, so the
            /// framework never reaches it by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Data _Id;

            /// <summary>
            /// State for RowVersion. Each stored property has a field of
            /// EntityStorageProperty&lt;…&gt;.Data typed to match the property's value type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, byte[]>.Data _RowVersion;

            /// <summary>
            /// State for SeatingTime. It holds the framework's per-instance record for the
            /// property; the value itself is read from and written to the implementation object.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, global::System.DateTime>.Data _SeatingTime;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Data _Table;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data _ChairOneMealReady;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data _ChairTwoMealReady;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data _SeatingComplete;

            /// <summary>
            /// State for the computed SeatingName, typed as EntityComputedProperty Data rather than
            /// storage Data, matching its Entry.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityComputedProperty<Seating, Seating.DetailsClass, string>.Data _SeatingName;

            /// <summary>
            /// State for the chair-one link. GetImplementationValue and RefreshNavigationProperty
            /// receive it by ref, so the Meal mapping kept for this link lives here.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Data _ChairOneMeal;

            /// <summary>
            /// State for the chair-two link, kept apart from _ChairOneMeal so that refreshing or
            /// reassigning one link does not touch the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Data _ChairTwoMeal;

            /// <summary>
            /// Runs once, before the first use of DetailsClass. It builds the entity Entry and then
            /// makes sure every property Entry exists.
            /// </summary>
            static DetailsClass()
            {
                // Wires the three entity-level callbacks into the Entry: the factory that builds a
                // Seating for a set, the empty post-creation hook, and the save-with-errors check.
                __SeatingEntry = new Microsoft.LightSwitch.Details.Framework.Base.EntityDetails<Seating, Seating.DetailsClass>.Entry(__Seating_CreateNew,  __Seating_Created,  __Seating_AllowSaveWithErrors);
                // Reading a static field of PropertySetProperties runs that class's static field
                // initializers first, so every property Entry exists before any instance uses
                // them. The GetType result is discarded; the access itself is the point.
                Seating.DetailsClass.PropertySetProperties.Id.GetType();
            }

            /// <summary>
            /// Factory the framework calls when it needs a new Seating for a given set. It uses the
            /// entity-set constructor, so initialization happens as it does in normal construction.
            /// </summary>
            private static global::LightSwitchApplication.Seating __Seating_CreateNew(global::Microsoft.LightSwitch.Framework.EntitySet<Seating> es)
            {
                return new global::LightSwitchApplication.Seating(es);
            }

            /// <summary>
            /// Post-creation hook handed to the entity Entry. It is empty, so a new Seating keeps
            /// the default value of each property.
            /// </summary>
            private static void __Seating_Created(Seating e)
            {
            }

            /// <summary>
            /// Always answers false, so the entity Entry reports that a Seating with validation
            /// errors may not be saved.
            /// </summary>
            private static bool __Seating_AllowSaveWithErrors(Seating e)
            {
                bool __result = false;
                return __result;
            }

            public DetailsClass()
            {
            }

            /// <summary>
            /// Hides the base Commands with the same object typed as this entity's
            /// EntityCommandSet, so callers need no cast.
            /// </summary>
            public new global::Microsoft.LightSwitch.Details.Framework.EntityCommandSet<Seating, Seating.DetailsClass> Commands
            {
                get
                {
                    return base.Commands;
                }
            }

            /// <summary>
            /// Same re-typing for Methods: it returns base.Methods unchanged under the concrete
            /// method-set type.
            /// </summary>
            public new global::Microsoft.LightSwitch.Details.Framework.EntityMethodSet<Seating, Seating.DetailsClass> Methods
            {
                get
                {
                    return base.Methods;
                }
            }

            /// <summary>
            /// Exposes the typed PropertySet. Its accessors return each property's framework
            /// object, not the property's value.
            /// </summary>
            public new global::LightSwitchApplication.Seating.DetailsClass.PropertySet Properties
            {
                get
                {
                    // base.Properties already has type PropertySet, because PropertySet is the
                    // property-set type argument of the base class.
                    return base.Properties;
                }
            }

            #region Properties
            /// <summary>
            /// Typed lookup over this instance's properties. Each accessor asks GetItem for the
            /// object registered under the matching PropertySetProperties Entry.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class PropertySet : global::Microsoft.LightSwitch.Details.Framework.Base.EntityPropertySet<Seating, Seating.DetailsClass>
            {
                public PropertySet()
                {
                }

                /// <summary>
                /// Returns the framework object for Id, which carries the property's state and
                /// metadata rather than the integer value itself.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int> Id
                {
                    get
                    {
                        // The as cast yields null, rather than throwing, if GetItem returns an
                        // object of another type for this Entry.
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.Id) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, byte[]> RowVersion
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.RowVersion) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, byte[]>;
                    }
                }

                /// <summary>
                /// The SeatingTime accessor follows the same GetItem pattern, typed with DateTime.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, global::System.DateTime> SeatingTime
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.SeatingTime) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, global::System.DateTime>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int> Table
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.Table) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool> ChairOneMealReady
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.ChairOneMealReady) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool> ChairTwoMealReady
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.ChairTwoMealReady) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>;
                    }
                }

                public global::Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool> SeatingComplete
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.SeatingComplete) as Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>;
                    }
                }

                /// <summary>
                /// The SeatingName accessor returns an EntityComputedProperty, not a storage
                /// property, in keeping with how its Entry is declared.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.EntityComputedProperty<Seating, Seating.DetailsClass, string> SeatingName
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.SeatingName) as Microsoft.LightSwitch.Details.Framework.EntityComputedProperty<Seating, Seating.DetailsClass, string>;
                    }
                }

                /// <summary>
                /// The ChairOneMeal accessor returns an EntityReferenceProperty over Meal, the
                /// object that carries the link's state.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal> ChairOneMeal
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.ChairOneMeal) as Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>;
                    }
                }

                /// <summary>
                /// Same for chair two. Both link accessors share one property type and differ only
                /// in the Entry they look up.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal> ChairTwoMeal
                {
                    get
                    {
                        return this.GetItem(Seating.DetailsClass.PropertySetProperties.ChairTwoMeal) as Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>;
                    }
                }
            }
            #endregion

            #region PropertySetImplementation
            /// <summary>
            /// Static registry of one Entry per property, plus the small static callbacks each
            /// Entry holds. Callbacks receive either the Seating itself or its DetailsClass, never
            /// a Data field directly.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal class PropertySetProperties
            {
                /// <summary>
                /// Entry for Id, built from its name, its ref stub, and callbacks for read-only
                /// state, validation, getting and setting the stored value, and change handling.
                /// The GetType call in DetailsClass's static constructor guarantees this
                /// initializer has run.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Entry Id = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Entry("Id", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Data>(_Id_Stub),  _Id_ComputeIsReadOnly, _Id_Validate,  _Id_GetImplementationValue,  _Id_SetImplementationValue,  _Id_OnValueChanged);

                /// <summary>
                /// Gives the framework's callback a ref to this instance's _Id Data, so the
                /// callback can read or replace that field in place. The third argument is passed
                /// through unchanged.
                /// </summary>
                private static void _Id_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    // Because the field goes by ref, anything the callback assigns is written
                    // straight back into the details object.
                    __c( __d, ref __d._Id, __sf);
                }

                /// <summary>
                /// Always false, so Id is never reported as read-only. The other stored properties
                /// and both links return the same constant.
                /// </summary>
                private static bool _Id_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                /// <summary>
                /// Empty validator: Id adds no results to the builder. Every validator in this
                /// class is empty in the same way.
                /// </summary>
                private static void _Id_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Reads the stored Id from the backing object, which is typed as IImplementation.
                /// </summary>
                private static int _Id_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.Id;
                }

                /// <summary>
                /// Writes Id to the backing object unchanged. Unlike SeatingTime, no conversion is
                /// applied.
                /// </summary>
                private static void _Id_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, int __v)
                {
                    __d.ImplementationEntity.Id = __v;
                }

                /// <summary>
                /// Empty change hook, so nothing else in this entity reacts to Id changing. The
                /// other OnValueChanged hooks are empty too.
                /// </summary>
                private static void _Id_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for RowVersion, shaped exactly like the Id Entry but typed with byte[].
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, byte[]>.Entry RowVersion = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, byte[]>.Entry("RowVersion", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, byte[]>.Data>(_RowVersion_Stub),  _RowVersion_ComputeIsReadOnly, _RowVersion_Validate,  _RowVersion_GetImplementationValue,  _RowVersion_SetImplementationValue,  _RowVersion_OnValueChanged);

                private static void _RowVersion_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, byte[]>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._RowVersion, __sf);
                }

                private static bool _RowVersion_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _RowVersion_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Returns the array reference held by the implementation, as is.
                /// </summary>
                private static byte[] _RowVersion_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.RowVersion;
                }

                /// <summary>
                /// Stores the array reference given, with no length check and no copy in this
                /// method.
                /// </summary>
                private static void _RowVersion_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, byte[] __v)
                {
                    __d.ImplementationEntity.RowVersion = __v;
                }

                private static void _RowVersion_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for SeatingTime, typed with DateTime. Its setter callback is the one that
                /// differs from the others.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, global::System.DateTime>.Entry SeatingTime = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, global::System.DateTime>.Entry("SeatingTime", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, global::System.DateTime>.Data>(_SeatingTime_Stub),  _SeatingTime_ComputeIsReadOnly, _SeatingTime_Validate,  _SeatingTime_GetImplementationValue,  _SeatingTime_SetImplementationValue,  _SeatingTime_OnValueChanged);

                private static void _SeatingTime_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, global::System.DateTime>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._SeatingTime, __sf);
                }

                private static bool _SeatingTime_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _SeatingTime_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Reads the DateTime as the implementation holds it, without the kind adjustment
                /// applied on the way in.
                /// </summary>
                private static global::System.DateTime _SeatingTime_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.SeatingTime;
                }

                private static void _SeatingTime_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, global::System.DateTime __v)
                {
                    // Passes the value through BusinessDetails.ClearDateTimeKind before storing
                    // it, so a value read back can differ in Kind from the one assigned.
                    __d.ImplementationEntity.SeatingTime = Microsoft.LightSwitch.Details.Framework.Base.BusinessDetails<Seating, Seating.DetailsClass>.ClearDateTimeKind( __v);
                }

                private static void _SeatingTime_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for Table. Its value drives the branch in SeatingName_Compute, yet this
                /// Entry adds no range check or validation.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Entry Table = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Entry("Table", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Data>(_Table_Stub),  _Table_ComputeIsReadOnly, _Table_Validate,  _Table_GetImplementationValue,  _Table_SetImplementationValue,  _Table_OnValueChanged);

                private static void _Table_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, int>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._Table, __sf);
                }

                private static bool _Table_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _Table_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Reads the stored table number; 0 here makes the computed SeatingName null.
                /// </summary>
                private static int _Table_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.Table;
                }

                private static void _Table_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, int __v)
                {
                    __d.ImplementationEntity.Table = __v;
                }

                private static void _Table_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for ChairOneMealReady, a plain bool storage property with no dependency on
                /// the ChairOneMeal link.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Entry ChairOneMealReady = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Entry("ChairOneMealReady", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data>(_ChairOneMealReady_Stub),  _ChairOneMealReady_ComputeIsReadOnly, _ChairOneMealReady_Validate,  _ChairOneMealReady_GetImplementationValue,  _ChairOneMealReady_SetImplementationValue,  _ChairOneMealReady_OnValueChanged);

                private static void _ChairOneMealReady_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._ChairOneMealReady, __sf);
                }

                private static bool _ChairOneMealReady_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _ChairOneMealReady_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                private static bool _ChairOneMealReady_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.ChairOneMealReady;
                }

                /// <summary>
                /// Stores the flag as given. Nothing here updates SeatingComplete or the other
                /// chair's flag.
                /// </summary>
                private static void _ChairOneMealReady_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, bool __v)
                {
                    __d.ImplementationEntity.ChairOneMealReady = __v;
                }

                private static void _ChairOneMealReady_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for ChairTwoMealReady, identical in shape to the chair-one flag Entry.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Entry ChairTwoMealReady = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Entry("ChairTwoMealReady", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data>(_ChairTwoMealReady_Stub),  _ChairTwoMealReady_ComputeIsReadOnly, _ChairTwoMealReady_Validate,  _ChairTwoMealReady_GetImplementationValue,  _ChairTwoMealReady_SetImplementationValue,  _ChairTwoMealReady_OnValueChanged);

                private static void _ChairTwoMealReady_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._ChairTwoMealReady, __sf);
                }

                private static bool _ChairTwoMealReady_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _ChairTwoMealReady_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                private static bool _ChairTwoMealReady_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.ChairTwoMealReady;
                }

                private static void _ChairTwoMealReady_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, bool __v)
                {
                    __d.ImplementationEntity.ChairTwoMealReady = __v;
                }

                private static void _ChairTwoMealReady_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for SeatingComplete. Its callbacks read and write only this flag, without
                /// consulting the two chair flags.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Entry SeatingComplete = new Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Entry("SeatingComplete", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data>(_SeatingComplete_Stub),  _SeatingComplete_ComputeIsReadOnly, _SeatingComplete_Validate,  _SeatingComplete_GetImplementationValue,  _SeatingComplete_SetImplementationValue,  _SeatingComplete_OnValueChanged);

                private static void _SeatingComplete_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityStorageProperty<Seating, Seating.DetailsClass, bool>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._SeatingComplete, __sf);
                }

                private static bool _SeatingComplete_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _SeatingComplete_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                private static bool _SeatingComplete_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.SeatingComplete;
                }

                private static void _SeatingComplete_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, bool __v)
                {
                    __d.ImplementationEntity.SeatingComplete = __v;
                }

                private static void _SeatingComplete_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for the computed SeatingName. It takes only a stub, a validator and a
                /// compute callback, with no get, set or read-only callbacks, which is why the
                /// public property has just a getter.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityComputedProperty<Seating, Seating.DetailsClass, string>.Entry SeatingName = new Microsoft.LightSwitch.Details.Framework.EntityComputedProperty<Seating, Seating.DetailsClass, string>.Entry("SeatingName", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityComputedProperty<Seating, Seating.DetailsClass, string>.Data>(_SeatingName_Stub), _SeatingName_Validate, _SeatingName_ComputeValue);

                /// <summary>
                /// Ref stub for the computed property's Data, so the framework can keep
                /// per-instance state for SeatingName in _SeatingName.
                /// </summary>
                private static void _SeatingName_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityComputedProperty<Seating, Seating.DetailsClass, string>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._SeatingName, __sf);
                }

                /// <summary>
                /// Empty validator: the computed name adds no validation results, even when it is
                /// null.
                /// </summary>
                private static void _SeatingName_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Computes SeatingName on demand. Example: with Table 3 the result starts with
                /// "[Table: 3] "; with Table 0 it is null.
                /// </summary>
                private static string _SeatingName_ComputeValue(global::LightSwitchApplication.Seating e)
                {
                    // Starts from null, so any path in SeatingName_Compute that leaves the
                    // argument untouched yields null.
                    string __v = default(string);
                    // Calls the entity's private compute method. This works because the nested
                    // class can reach private members of its enclosing type.
                    e.SeatingName_Compute(ref __v);
                    return __v;
                }

                /// <summary>
                /// Entry for the ChairOneMeal link. Besides the usual callbacks it takes a
                /// core-value getter and a refresh callback, which are specific to reference
                /// properties.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Entry ChairOneMeal = new Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Entry("ChairOneMeal", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Data>(_ChairOneMeal_Stub),  _ChairOneMeal_ComputeIsReadOnly, _ChairOneMeal_Validate,  _ChairOneMeal_GetCoreImplementationValue,  _ChairOneMeal_GetImplementationValue,  _ChairOneMeal_SetImplementationValue,  _ChairOneMeal_Refresh,  _ChairOneMeal_OnValueChanged);

                /// <summary>
                /// Exposes _ChairOneMeal by ref, so the link's per-instance state can be updated in
                /// place.
                /// </summary>
                private static void _ChairOneMeal_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._ChairOneMeal, __sf);
                }

                private static bool _ChairOneMeal_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _ChairOneMeal_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Returns the raw IEntityImplementation stored for chair one, without converting
                /// it to a Meal entity.
                /// </summary>
                private static global::Microsoft.LightSwitch.Internal.IEntityImplementation _ChairOneMeal_GetCoreImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.ChairOneMeal;
                }

                /// <summary>
                /// Turns the stored implementation into a Meal by calling the details'
                /// GetImplementationValue with this Entry and a ref to _ChairOneMeal.
                /// </summary>
                private static global::LightSwitchApplication.Meal _ChairOneMeal_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.GetImplementationValue<global::LightSwitchApplication.Meal, global::LightSwitchApplication.Meal.DetailsClass>(ChairOneMeal, ref __d._ChairOneMeal);
                }

                /// <summary>
                /// Assigns a Meal to chair one. The value is cast to EntityObject&lt;Meal,
                /// Meal.DetailsClass&gt; to fit the generic setter.
                /// </summary>
                private static void _ChairOneMeal_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, global::LightSwitchApplication.Meal __v)
                {
                    // The lambda is the only code that writes IImplementation.ChairOneMeal.
                    // SetImplementationValue calls it with the implementation value derived from
                    // the given Meal.
                    __d.SetImplementationValue<global::LightSwitchApplication.Meal, global::LightSwitchApplication.Meal.DetailsClass>( ChairOneMeal, ref __d._ChairOneMeal, (LightSwitchApplication.Seating.DetailsClass.IImplementation i, global::Microsoft.LightSwitch.Internal.IEntityImplementation ev) => i.ChairOneMeal = ev, (global::Microsoft.LightSwitch.Framework.Base.EntityObject<LightSwitchApplication.Meal, global::LightSwitchApplication.Meal.DetailsClass>)__v);
                }

                /// <summary>
                /// Refresh callback for the link: RefreshNavigationProperty updates it using the
                /// Entry and the same _ChairOneMeal Data field.
                /// </summary>
                private static void _ChairOneMeal_Refresh(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    __d.RefreshNavigationProperty<global::LightSwitchApplication.Meal>(ChairOneMeal, ref __d._ChairOneMeal);
                }

                /// <summary>
                /// Empty change hook: reassigning chair one's Meal does not change
                /// ChairOneMealReady or any other property.
                /// </summary>
                private static void _ChairOneMeal_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }

                /// <summary>
                /// Entry for the ChairTwoMeal link. It uses the same eight-argument layout as the
                /// chair-one Entry, with callbacks that point at the chair-two members.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Entry ChairTwoMeal = new Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Entry("ChairTwoMeal", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Data>(_ChairTwoMeal_Stub),  _ChairTwoMeal_ComputeIsReadOnly, _ChairTwoMeal_Validate,  _ChairTwoMeal_GetCoreImplementationValue,  _ChairTwoMeal_GetImplementationValue,  _ChairTwoMeal_SetImplementationValue,  _ChairTwoMeal_Refresh,  _ChairTwoMeal_OnValueChanged);

                private static void _ChairTwoMeal_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<Seating.DetailsClass, Microsoft.LightSwitch.Details.Framework.EntityReferenceProperty<Seating, Seating.DetailsClass, Meal>.Data> __c, Seating.DetailsClass __d, object __sf)
                {
                    __c( __d, ref __d._ChairTwoMeal, __sf);
                }

                private static bool _ChairTwoMeal_ComputeIsReadOnly(global::LightSwitchApplication.Seating e)
                {
                    bool __result = false;
                    return __result;
                }

                private static void _ChairTwoMeal_Validate(global::LightSwitchApplication.Seating e, global::Microsoft.LightSwitch.EntityValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Returns the raw implementation stored in IImplementation.ChairTwoMeal.
                /// </summary>
                private static global::Microsoft.LightSwitch.Internal.IEntityImplementation _ChairTwoMeal_GetCoreImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    return __d.ImplementationEntity.ChairTwoMeal;
                }

                private static global::LightSwitchApplication.Meal _ChairTwoMeal_GetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    // Maps the stored implementation to a Meal through the ChairTwoMeal Entry and
                    // the _ChairTwoMeal Data field.
                    return __d.GetImplementationValue<global::LightSwitchApplication.Meal, global::LightSwitchApplication.Meal.DetailsClass>(ChairTwoMeal, ref __d._ChairTwoMeal);
                }

                private static void _ChairTwoMeal_SetImplementationValue(LightSwitchApplication.Seating.DetailsClass __d, global::LightSwitchApplication.Meal __v)
                {
                    // Writes IImplementation.ChairTwoMeal through its own lambda. Getting the
                    // chair name wrong here would send the value into the other chair's slot.
                    __d.SetImplementationValue<global::LightSwitchApplication.Meal, global::LightSwitchApplication.Meal.DetailsClass>( ChairTwoMeal, ref __d._ChairTwoMeal, (LightSwitchApplication.Seating.DetailsClass.IImplementation i, global::Microsoft.LightSwitch.Internal.IEntityImplementation ev) => i.ChairTwoMeal = ev, (global::Microsoft.LightSwitch.Framework.Base.EntityObject<LightSwitchApplication.Meal, global::LightSwitchApplication.Meal.DetailsClass>)__v);
                }

                private static void _ChairTwoMeal_Refresh(LightSwitchApplication.Seating.DetailsClass __d)
                {
                    // Refreshes the chair-two link using the chair-two Entry and Data field only.
                    __d.RefreshNavigationProperty<global::LightSwitchApplication.Meal>(ChairTwoMeal, ref __d._ChairTwoMeal);
                }

                private static void _ChairTwoMeal_OnValueChanged(global::LightSwitchApplication.Seating e)
                {
                }
            }
            #endregion

            /// <summary>
            /// Backing contract the details read and write through ImplementationEntity. It lists
            /// every stored property; the computed SeatingName is not part of it.
            /// </summary>
            public interface IImplementation : global::Microsoft.LightSwitch.Internal.IEntityImplementation
            {
                /// <summary>
                /// The Id and SeatingTime callbacks in PropertySetProperties use these members
                /// directly, and each stored property's callback pair is the only code that touches
                /// its member.
                /// </summary>
                int Id  { get; set; }

                byte[] RowVersion  { get; set; }

                global::System.DateTime SeatingTime  { get; set; }

                int Table  { get; set; }

                bool ChairOneMealReady  { get; set; }

                bool ChairTwoMealReady  { get; set; }

                bool SeatingComplete  { get; set; }

                /// <summary>
                /// Links are stored as IEntityImplementation rather than Meal. The reference
                /// Entries convert in both directions, and only the set lambda writes this member.
                /// </summary>
                global::Microsoft.LightSwitch.Internal.IEntityImplementation ChairOneMeal  { get; set; }

                global::Microsoft.LightSwitch.Internal.IEntityImplementation ChairTwoMeal  { get; set; }
            }
        }
    }

    #endregion
}
