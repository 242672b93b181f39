/*
 * Holds one meal row as an Entity Framework EntityObject: the key Id, RowVersion, MealName,
 * MealPrice and two navigation collections of Seating, one reached through the relationship
 * "Seating_Meal" and one through "Seating_Meal1". Every scalar setter wraps its assignment in
 * ReportPropertyChanging and ReportPropertyChanged so that the ObjectContext tracks the edit. The
 * overridden OnPropertyChanged then passes each change on to the LightSwitch host, but only after
 * IEntityImplementation.Initialize has attached that host. The explicit IImplementation members
 * expose both collections to the LightSwitch side as plain IEnumerable.
 */
#pragma warning disable 1591

namespace ApplicationData.Implementation
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="LightSwitchApplication", Name="Meal")]
    public class Meal :
        global::System.Data.Objects.DataClasses.EntityObject,
        global::LightSwitchApplication.Meal.DetailsClass.IImplementation,
        Microsoft.LightSwitch.Internal.IEntityImplementation
    {
        #region Factory Method
    
        /// <summary>
        /// No documentation defined for Entity 'Meal'.
        /// </summary>
        /// <param name="id">No documentation defined for property 'Id'.</param>
        /// <param name="rowVersion">No documentation defined for property 'RowVersion'.</param>
        /// <param name="mealName">No documentation defined for property 'MealName'.</param>
        /// <param name="mealPrice">No documentation defined for property 'MealPrice'.</param>
        public static global::ApplicationData.Implementation.Meal CreateMeal(int id, byte[] rowVersion, string mealName, decimal mealPrice)
        {
            // A fresh instance has Id 0 and null references until the assignments below run.
            global::ApplicationData.Implementation.Meal meal = new global::ApplicationData.Implementation.Meal();
            // The value is set through the property, so the Id setter's equality check applies.
            // CreateMeal(0, ...) reports no Id change, while CreateMeal(5, ...) does.
            meal.Id = id;
            // Going through the setters means each assignment raises the same change notifications
            // as any later edit.
            meal.RowVersion = rowVersion;
            meal.MealName = mealName;
            meal.MealPrice = mealPrice;
            return meal;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No documentation defined for property 'Id'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int Id
        {
            // Id is the entity key and cannot be null.
            get
            {
                return this._Id;
            }
            set
            {
                // Assigning the value Id already holds returns without raising either change
                // notification.
                if (this._Id != value)
                {
                    // The changing notice comes before the field write and the changed notice
                    // after it. Reordering them would break change tracking.
                    this.ReportPropertyChanging("Id");
                    this._Id = value;
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Holds the key value behind Id. It is 0 until a value is set.
        /// </summary>
        private int _Id;
    
        /// <summary>
        /// No documentation defined for property 'RowVersion'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public byte[] RowVersion
        {
            // Reads go through StructuralObject.GetValidValue instead of returning the field as it
            // is.
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(this._RowVersion);
            }
            set
            {
                // Unlike Id, this setter has no equality check, so assigning the same array still
                // reports a change.
                this.ReportPropertyChanging("RowVersion");
                this._RowVersion = value;
                this.ReportPropertyChanged("RowVersion");
            }
        }
        /// <summary>
        /// Holds the array last assigned through the RowVersion setter.
        /// </summary>
        private byte[] _RowVersion;
    
        /// <summary>
        /// No documentation defined for property 'MealName'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string MealName
        {
            get
            {
                return this._MealName;
            }
            // This setter accepts null without a check, even though the property is declared
            // non-nullable.
            set
            {
                // The change is reported on every assignment, equal value or not.
                this.ReportPropertyChanging("MealName");
                this._MealName = value;
                this.ReportPropertyChanged("MealName");
            }
        }
        /// <summary>
        /// Holds the string last assigned through the MealName setter.
        /// </summary>
        private string _MealName;
    
        /// <summary>
        /// No documentation defined for property 'MealPrice'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public decimal MealPrice
        {
            get
            {
                return this._MealPrice;
            }
            // A decimal cannot be null, so there is nothing to guard before the write.
            set
            {
                // As with MealName, a change is reported even when the price is unchanged.
                this.ReportPropertyChanging("MealPrice");
                this._MealPrice = value;
                this.ReportPropertyChanged("MealPrice");
            }
        }
        /// <summary>
        /// Holds the price behind MealPrice. It is 0 until a value is set.
        /// </summary>
        private decimal _MealPrice;
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No documentation defined for property 'Seatings1'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("LightSwitchApplication", "Seating_Meal", "Seating")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::ApplicationData.Implementation.Seating> Seatings1
        {
            // Seatings1 and Seatings2 differ only in their relationship: "Seating_Meal" here and
            // "Seating_Meal1" for Seatings2.
            get
            {
                // Asks the entity's RelationshipManager for the collection at the "Seating" end of
                // "LightSwitchApplication.Seating_Meal".
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::ApplicationData.Implementation.Seating>("LightSwitchApplication.Seating_Meal", "Seating");
            }
            set
            {
                // Assigning null is silently ignored, so the existing collection stays in place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::ApplicationData.Implementation.Seating>("LightSwitchApplication.Seating_Meal", "Seating", value);
                }
            }
        }
    
        /// <summary>
        /// No documentation defined for property 'Seatings2'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("LightSwitchApplication", "Seating_Meal1", "Seating")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::ApplicationData.Implementation.Seating> Seatings2
        {
            // Works like Seatings1, but on the second relationship between Seating and Meal.
            get
            {
                // Uses the relationship name "LightSwitchApplication.Seating_Meal1" with the same
                // "Seating" role.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::ApplicationData.Implementation.Seating>("LightSwitchApplication.Seating_Meal1", "Seating");
            }
            set
            {
                // As with Seatings1, assigning null is ignored.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::ApplicationData.Implementation.Seating>("LightSwitchApplication.Seating_Meal1", "Seating", value);
                }
            }
        }
        #endregion
    
        #region EntityImplementation
        /// <summary>
        /// Returns the same EntityCollection as Seatings1, typed as non-generic IEnumerable for
        /// IImplementation.
        /// </summary>
        System.Collections.IEnumerable LightSwitchApplication.Meal.DetailsClass.IImplementation.Seatings1
        {
            get { return Seatings1; }
        }
        /// <summary>
        /// Returns the same EntityCollection as Seatings2, typed as non-generic IEnumerable.
        /// </summary>
        System.Collections.IEnumerable LightSwitchApplication.Meal.DetailsClass.IImplementation.Seatings2
        {
            get { return Seatings2; }
        }
        /// <summary>
        /// Returns null until Initialize has been called.
        /// </summary>
        global::Microsoft.LightSwitch.Internal.IEntityImplementationHost Microsoft.LightSwitch.Internal.IEntityImplementation.Host
        {
            get { return __host; }
        }
        /// <summary>
        /// Stores the host that OnPropertyChanged forwards to. A second call replaces the earlier
        /// host.
        /// </summary>
        void Microsoft.LightSwitch.Internal.IEntityImplementation.Initialize(Microsoft.LightSwitch.Internal.IEntityImplementationHost host)
        {
            __host = host;
        }
        /// <summary>
        /// The host is shared between the Host getter, Initialize and OnPropertyChanged.
        /// </summary>
        private global::Microsoft.LightSwitch.Internal.IEntityImplementationHost __host;
        #endregion
    
        #region PropertyChanged Handler
        /// <summary>
        /// Every ReportPropertyChanged in the setters ends up here.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            // The base EntityObject handling runs first, then the change is forwarded to the host.
            base.OnPropertyChanged(propertyName);
            // Changes made before Initialize, such as those made in CreateMeal, reach only the
            // base handling.
            if (__host != null)
            {
                __host.RaisePropertyChanged(propertyName);
            }
        }
        #endregion
    }
}

#pragma warning restore 1591
