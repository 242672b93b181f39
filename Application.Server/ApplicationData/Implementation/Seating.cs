/*
 * Defines the Entity Framework entity for a seating record: a time, a table number, a meal-ready
 * flag per chair, a completion flag, and two nullable meal keys, each paired with a navigation
 * property to a Meal. Scalar setters report changes through EntityObject, and the
 * OnPropertyChanged override forwards each change to a LightSwitch host once Initialize has
 * supplied one. The key setters and the explicit-interface meal setters also raise the navigation
 * names ChairOneMeal or ChairTwoMeal on the host, so listeners hear of a meal change whether the
 * key or the reference moved. Until Initialize runs, __host is null and only the Entity Framework
 * notifications happen.
 */
namespace ApplicationData.Implementation {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Reflection.Emit;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using System.Data.Objects;
    using System.Xml.Serialization;
    using Microsoft.LightSwitch;
    
    
    /// <summary>
    /// There are no comments for Seating in the schema.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LightSwitchApplication", Name="Seating")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class Seating : global::System.Data.Objects.DataClasses.EntityObject, global::LightSwitchApplication.Seating.DetailsClass.IImplementation, Microsoft.LightSwitch.Internal.IEntityImplementation {
        
        #region Factory Method
        
        /// <summary>
        /// Create a new Seating object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="rowVersion">Initial value of RowVersion.</param>
        /// <param name="seatingTime">Initial value of SeatingTime.</param>
        /// <param name="table">Initial value of Table.</param>
        /// <param name="chairOneMealReady">Initial value of ChairOneMealReady.</param>
        /// <param name="chairTwoMealReady">Initial value of ChairTwoMealReady.</param>
        /// <param name="seatingComplete">Initial value of SeatingComplete.</param>
        public static Seating CreateSeating(int id, byte[] rowVersion, global::System.DateTime seatingTime, int table, bool chairOneMealReady, bool chairTwoMealReady, bool seatingComplete) {
            // The new instance has no host yet, so the assignments below raise only the Entity
            // Framework change notifications and skip every __host call.
            Seating seating = new Seating();
            seating.Id = id;
            seating.RowVersion = rowVersion;
            seating.SeatingTime = seatingTime;
            seating.Table = table;
            seating.ChairOneMealReady = chairOneMealReady;
            seating.ChairTwoMealReady = chairTwoMealReady;
            // Seating_Meal and Seating_Meal1 are not parameters and stay null, so for example
            // CreateSeating(1, rv, t, 4, false, false, false) yields a seating at table 4 with no
            // meal linked to either chair.
            seating.SeatingComplete = seatingComplete;
            return seating;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// Backing field for the entity key; the EdmScalarProperty attribute on Id marks it as the
        /// key and non-nullable.
        /// </summary>
        private int _Id;
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this._Id;
            }
            set {
                // Only this setter compares first, so assigning the current Id raises no changing
                // or changed notification, while every other scalar setter reports even when the
                // value is unchanged.
                if ((this._Id != value)) {
                    this.ReportPropertyChanging("Id");
                    this._Id = value;
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        
        private byte[] _RowVersion;
        /// <summary>
        /// There are no comments for RowVersion in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] RowVersion {
            get {
                // Reads through StructuralObject.GetValidValue rather than returning the field
                // itself.
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(this._RowVersion);
            }
            set {
                // ReportPropertyChanging must come before the field write and
                // ReportPropertyChanged after it so that Entity Framework change tracking sees the
                // old and new values in that order; the same pattern holds in each setter here.
                this.ReportPropertyChanging("RowVersion");
                this._RowVersion = value;
                this.ReportPropertyChanged("RowVersion");
            }
        }
        
        private global::System.DateTime _SeatingTime;
        /// <summary>
        /// There are no comments for SeatingTime in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime SeatingTime {
            get {
                return this._SeatingTime;
            }
            set {
                this.ReportPropertyChanging("SeatingTime");
                this._SeatingTime = value;
                this.ReportPropertyChanged("SeatingTime");
            }
        }
        
        private int _Table;
        /// <summary>
        /// There are no comments for Table in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Table {
            get {
                return this._Table;
            }
            set {
                // Any int is accepted; no range check is made on the table number.
                this.ReportPropertyChanging("Table");
                this._Table = value;
                this.ReportPropertyChanged("Table");
            }
        }
        
        private bool _ChairOneMealReady;
        /// <summary>
        /// There are no comments for ChairOneMealReady in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChairOneMealReady {
            get {
                return this._ChairOneMealReady;
            }
            set {
                this.ReportPropertyChanging("ChairOneMealReady");
                this._ChairOneMealReady = value;
                this.ReportPropertyChanged("ChairOneMealReady");
            }
        }
        
        private bool _ChairTwoMealReady;
        /// <summary>
        /// There are no comments for ChairTwoMealReady in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChairTwoMealReady {
            get {
                return this._ChairTwoMealReady;
            }
            set {
                this.ReportPropertyChanging("ChairTwoMealReady");
                this._ChairTwoMealReady = value;
                this.ReportPropertyChanged("ChairTwoMealReady");
            }
        }
        
        private bool _SeatingComplete;
        /// <summary>
        /// There are no comments for SeatingComplete in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SeatingComplete {
            get {
                return this._SeatingComplete;
            }
            set {
                this.ReportPropertyChanging("SeatingComplete");
                this._SeatingComplete = value;
                this.ReportPropertyChanged("SeatingComplete");
            }
        }
        
        /// <summary>
        /// Nullable key for the meal at chair one; it is the scalar side of the Seating_Meal
        /// relationship that ChairOneMeal navigates, and null means no meal is linked.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _Seating_Meal;
        /// <summary>
        /// There are no comments for Seating_Meal in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> Seating_Meal {
            get {
                return this._Seating_Meal;
            }
            set {
                this.ReportPropertyChanging("Seating_Meal");
                this._Seating_Meal = value;
                this.ReportPropertyChanged("Seating_Meal");
                // Runs after ReportPropertyChanged, so the host first hears "Seating_Meal" through
                // OnPropertyChanged and then "ChairOneMeal" from this handler.
                this.OnSeating_MealChanged();
            }
        }
        
        /// <summary>
        /// Nullable key for the meal at chair two; it pairs with the Seating_Meal1 relationship
        /// behind ChairTwoMeal, so the trailing 1 marks the second chair, not a second meal of
        /// chair one.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _Seating_Meal1;
        /// <summary>
        /// There are no comments for Seating_Meal1 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> Seating_Meal1 {
            get {
                return this._Seating_Meal1;
            }
            set {
                this.ReportPropertyChanging("Seating_Meal1");
                this._Seating_Meal1 = value;
                this.ReportPropertyChanged("Seating_Meal1");
                // Raises "ChairTwoMeal" on the host after the key's own change notification,
                // mirroring the Seating_Meal setter.
                this.OnSeating_Meal1Changed();
            }
        }
        #endregion
        #region Navigation Properties
        /// <summary>
        /// There are no comments for Seating_Meal in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("LightSwitchApplication", "Seating_Meal", "Meal")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Meal ChairOneMeal {
            get {
                // Resolves the meal through the relationship manager by relationship name
                // "LightSwitchApplication.Seating_Meal" and role "Meal"; these strings must match
                // the EdmRelationshipNavigationProperty attribute above or the lookup fails.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Meal>("LightSwitchApplication.Seating_Meal", "Meal").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Meal>("LightSwitchApplication.Seating_Meal", "Meal").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for ChairOneMealReference in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Meal> ChairOneMealReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Meal>("LightSwitchApplication.Seating_Meal", "Meal");
            }
            set {
                // A null assignment is ignored and leaves the existing reference in place; only a
                // non-null reference is attached through InitializeRelatedReference.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Meal>("LightSwitchApplication.Seating_Meal", "Meal", value);
                }
            }
        }

        #region Meal
        /// <inheritdoc cref="global::LightSwitchApplication.Seating.DetailsClass.IImplementation.ChairOneMeal" />
        Microsoft.LightSwitch.Internal.IEntityImplementation global::LightSwitchApplication.Seating.DetailsClass.IImplementation.ChairOneMeal
        {
            // Returns the Meal itself, which the interface exposes as IEntityImplementation.
            get { return this.ChairOneMeal; }
            set 
            { 
                // The cast throws InvalidCastException for any implementation that is not a Meal;
                // null passes through and clears the link.
                this.ChairOneMeal = (Meal)value;
                if (__host != null)
                {
                    // Raised here because this setter goes through the relationship manager rather
                    // than a scalar setter, so it would not otherwise reach the host under the
                    // ChairOneMeal name.
                    __host.RaisePropertyChanged("ChairOneMeal");
                }
            }
        }
        #endregion
        /// <summary>
        /// There are no comments for Seating_Meal1 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("LightSwitchApplication", "Seating_Meal1", "Meal")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Meal ChairTwoMeal {
            get {
                // Uses relationship "LightSwitchApplication.Seating_Meal1", which is what
                // separates chair two from chair one; swapping the two names would swap the
                // chairs' meals.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Meal>("LightSwitchApplication.Seating_Meal1", "Meal").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Meal>("LightSwitchApplication.Seating_Meal1", "Meal").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for ChairTwoMealReference in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Meal> ChairTwoMealReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Meal>("LightSwitchApplication.Seating_Meal1", "Meal");
            }
            set {
                // As with ChairOneMealReference, assigning null does nothing.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Meal>("LightSwitchApplication.Seating_Meal1", "Meal", value);
                }
            }
        }

        #region Meal
        /// <inheritdoc cref="global::LightSwitchApplication.Seating.DetailsClass.IImplementation.ChairTwoMeal" />
        Microsoft.LightSwitch.Internal.IEntityImplementation global::LightSwitchApplication.Seating.DetailsClass.IImplementation.ChairTwoMeal
        {
            get { return this.ChairTwoMeal; }
            set 
            { 
                // Same cast rule as chair one: non-Meal implementations throw, null clears the
                // link.
                this.ChairTwoMeal = (Meal)value;
                if (__host != null)
                {
                    // Notifies the host under the navigation name so that bindings on ChairTwoMeal
                    // refresh.
                    __host.RaisePropertyChanged("ChairTwoMeal");
                }
            }
        }
        #endregion
        #endregion
        #region Changed Event Handlers
        /// <summary>
        /// Maps a change to the Seating_Meal key onto the ChairOneMeal navigation name; it does
        /// nothing while no host is set.
        /// </summary>
        private void OnSeating_MealChanged()
        {        
            if (__host != null)
                {
                    __host.RaisePropertyChanged("ChairOneMeal");
                }
        }
        /// <summary>
        /// Counterpart for chair two: a Seating_Meal1 change is announced as ChairTwoMeal.
        /// </summary>
        private void OnSeating_Meal1Changed()
        {        
            if (__host != null)
                {
                    __host.RaisePropertyChanged("ChairTwoMeal");
                }
        }
        #endregion
        #region IEntityImplementation members
        /// <summary>
        /// Null from construction until Initialize; every host notification in the class checks it
        /// first, so the entity works without a host.
        /// </summary>
        private Microsoft.LightSwitch.Internal.IEntityImplementationHost __host;        
        Microsoft.LightSwitch.Internal.IEntityImplementationHost Microsoft.LightSwitch.Internal.IEntityImplementation.Host
        {
            get
            {
                return __host;
            }
        }        
        /// <summary>
        /// Stores the host with no null check; passing null turns host notifications off again, and
        /// a second call replaces the first host.
        /// </summary>
        void Microsoft.LightSwitch.Internal.IEntityImplementation.Initialize(Microsoft.LightSwitch.Internal.IEntityImplementationHost host)
        {
            __host = host;
        }

        #endregion

        /// <summary>
        /// StructuralObject.ReportPropertyChanged calls this method, so each scalar setter's
        /// notification reaches the host here under the same property name.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            // The base call runs first so Entity Framework's own PropertyChanged subscribers hear
            // of the change before the host does.
            base.OnPropertyChanged(propertyName);
            if (__host != null)
            {
                __host.RaisePropertyChanged(propertyName);
            }
        }
    }
}
