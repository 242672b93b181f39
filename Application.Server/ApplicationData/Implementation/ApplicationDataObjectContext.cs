namespace ApplicationData.Implementation
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class ApplicationDataObjectContext : global::System.Data.Objects.ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new ApplicationDataObjectContext object using the connection string found in the 'ApplicationDataObjectContext' section of the application configuration file.
        /// </summary>
        public ApplicationDataObjectContext() : 
                base("name=ApplicationDataObjectContext", "ApplicationDataObjectContext")
        {
        }
    
        /// <summary>
        /// Initialize a new ApplicationDataObjectContext object.
        /// </summary>
        public ApplicationDataObjectContext(string connectionString) : 
                base(connectionString, "ApplicationDataObjectContext")
        {
        }
    
        /// <summary>
        /// Initialize a new ApplicationDataObjectContext object.
        /// </summary>
        public ApplicationDataObjectContext(global::System.Data.EntityClient.EntityConnection connection) : 
                base(connection, "ApplicationDataObjectContext")
        {
        }
        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::ApplicationData.Implementation.Seating> Seatings
        {
            get
            {
                // The set is created on first read and cached, so later reads return the same
                // ObjectSet instance for this context.
                if ((this._Seatings == null))
                {
                    // "Seatings" must match the entity set name in the model and the name used by
                    // AddToSeatings, or creating the set fails.
                    this._Seatings = base.CreateObjectSet<global::ApplicationData.Implementation.Seating>("Seatings");
                }
                return this._Seatings;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::ApplicationData.Implementation.Seating> _Seatings;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::ApplicationData.Implementation.Meal> Meals
        {
            get
            {
                if ((this._Meals == null))
                {
                    // "Meals" must match the entity set name in the model and the name passed by
                    // AddToMeals.
                    this._Meals = base.CreateObjectSet<global::ApplicationData.Implementation.Meal>("Meals");
                }
                return this._Meals;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::ApplicationData.Implementation.Meal> _Meals;
        #endregion

        #region AddTo Methods
        /// <summary>
        /// Deprecated Method for adding a new object to the Seatings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSeatings(global::ApplicationData.Implementation.Seating seating)
        {
            // AddObject places the entity in the Added state under the "Seatings" set; it is
            // inserted only when the context saves changes.
            base.AddObject("Seatings", seating);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the Meals EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeals(global::ApplicationData.Implementation.Meal meal)
        {
            base.AddObject("Meals", meal);
        }
        #endregion
    }
}
