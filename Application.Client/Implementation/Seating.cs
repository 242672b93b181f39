/*
 * Implements the client-side Seating entity. It has scalar fields (Id, RowVersion, SeatingTime,
 * Table, three flags) and two links to Meal, each paired with a nullable key: ChairOneMeal with
 * Seating_Meal, and ChairTwoMeal with Seating_Meal1. Each scalar setter returns early on an equal
 * value; otherwise it stores the value, raises the internal ___OnPropertyChanged through an
 * OnXChanged method, then raises the public PropertyChanged. Each Meal setter works in order: it
 * detaches this seating from the previous meal's collection, updates the key only when ___Host is
 * set, stores the new meal, and adds this seating to the new meal's collection. The Meal links are
 * backed by lazily created EntityRef objects that receive the matching IsX, GetX and SetX
 * delegates.
 */
namespace LightSwitchApplication.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Client;
    using Microsoft.LightSwitch;
    using System.ComponentModel;

    /// <summary>
    /// Maps the class to the "Seatings" entity set with "Id" as the key. Data contract
    /// serialization uses the stated namespace.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Data.Services.Common.EntitySetAttribute("Seatings")]
    [global::System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/ApplicationData.Implementation")]
    public class Seating : global::Microsoft.LightSwitch.ClientGenerated.Implementation.EntityBase, global::System.ComponentModel.INotifyPropertyChanged, global::LightSwitchApplication.Seating.DetailsClass.IImplementation, global::Microsoft.LightSwitch.Internal.IEntityImplementation
    {
        #region Factory method

        /// <summary>
        /// Assigns the non-nullable fields through their setters, so change events fire only for
        /// values that differ from the defaults. For example, ID 0 or table 0 raise nothing. Both
        /// meal keys and meal links stay null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Seating CreateSeating(int ID, byte[] rowVersion, global::System.DateTime seatingTime, int table, bool chairOneMealReady, bool chairTwoMealReady, bool seatingComplete)
        {
            return new Seating() {
                Id = ID, 
                RowVersion = rowVersion, 
                SeatingTime = seatingTime, 
                Table = table, 
                ChairOneMealReady = chairOneMealReady, 
                ChairTwoMealReady = chairTwoMealReady, 
                SeatingComplete = seatingComplete
            };
        }

        #endregion

        #region Entity Properties

        private int _Id;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Setting the same value twice is a no-op with no events. For example, assigning
                // Id 5 while Id is already 5 returns at once.
                if (object.Equals(this.Id, value))
                {
                    return;
                }
                this._Id = value;
                this.OnIdChanged();
                this.OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// The stored array is kept exactly as assigned, without a copy. Reads hand out copies.
        /// </summary>
        private byte[] _RowVersion;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public byte[] RowVersion
        {
            get
            {
                // Each read returns a fresh clone, so callers cannot change the stored bytes
                // through the returned array. A null value stays null.
                if ((this._RowVersion != null))
                {
                    return ((byte[])(this._RowVersion.Clone()));
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The getter returns a new clone, and object.Equals on arrays compares references.
                // This check therefore short-circuits only when both sides are null; any non-null
                // assignment proceeds and raises events, even with identical bytes.
                if (object.Equals(this.RowVersion, value))
                {
                    return;
                }
                this._RowVersion = value;
                this.OnRowVersionChanged();
                this.OnPropertyChanged("RowVersion");
            }
        }

        private global::System.DateTime _SeatingTime;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public global::System.DateTime SeatingTime
        {
            get
            {
                return this._SeatingTime;
            }
            set
            {
                // DateTime equality compares ticks only, so reassigning the same instant with a
                // different Kind is treated as no change.
                if (object.Equals(this.SeatingTime, value))
                {
                    return;
                }
                this._SeatingTime = value;
                this.OnSeatingTimeChanged();
                this.OnPropertyChanged("SeatingTime");
            }
        }

        private int _Table;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int Table
        {
            get
            {
                return this._Table;
            }
            set
            {
                if (object.Equals(this.Table, value))
                {
                    return;
                }
                this._Table = value;
                this.OnTableChanged();
                this.OnPropertyChanged("Table");
            }
        }

        private bool _ChairOneMealReady;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool ChairOneMealReady
        {
            get
            {
                return this._ChairOneMealReady;
            }
            set
            {
                if (object.Equals(this.ChairOneMealReady, value))
                {
                    return;
                }
                this._ChairOneMealReady = value;
                this.OnChairOneMealReadyChanged();
                this.OnPropertyChanged("ChairOneMealReady");
            }
        }

        private bool _ChairTwoMealReady;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool ChairTwoMealReady
        {
            get
            {
                return this._ChairTwoMealReady;
            }
            set
            {
                if (object.Equals(this.ChairTwoMealReady, value))
                {
                    return;
                }
                this._ChairTwoMealReady = value;
                this.OnChairTwoMealReadyChanged();
                this.OnPropertyChanged("ChairTwoMealReady");
            }
        }

        private bool _SeatingComplete;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool SeatingComplete
        {
            get
            {
                return this._SeatingComplete;
            }
            set
            {
                if (object.Equals(this.SeatingComplete, value))
                {
                    return;
                }
                this._SeatingComplete = value;
                this.OnSeatingCompleteChanged();
                this.OnPropertyChanged("SeatingComplete");
            }
        }

        /// <summary>
        /// Nullable key paired with ChairOneMeal. Changing it also raises an internal ChairOneMeal
        /// notification through OnSeating_MealChanged.
        /// </summary>
        private Nullable<int> _Seating_Meal;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Nullable<int> Seating_Meal
        {
            get
            {
                return this._Seating_Meal;
            }
            set
            {
                if (object.Equals(this.Seating_Meal, value))
                {
                    return;
                }
                this._Seating_Meal = value;
                this.OnSeating_MealChanged();
                this.OnPropertyChanged("Seating_Meal");
            }
        }

        /// <summary>
        /// Used by the ChairOneMeal EntityRef to test a candidate meal. The boxed Id is compared
        /// with the boxed nullable key: key 7 and meal Id 7 give true, and a null key never
        /// matches.
        /// </summary>
        private bool IsChairOneMeal(global::LightSwitchApplication.Implementation.Meal e)
        {
            return object.Equals(e.Id, this.Seating_Meal);
        }

        /// <summary>
        /// Cached ChairOneMeal object. GetChairOneMeal and SetChairOneMeal give the EntityRef read
        /// and write access to it.
        /// </summary>
        private global::LightSwitchApplication.Implementation.Meal _ChairOneMeal;
        private global::LightSwitchApplication.Implementation.Meal GetChairOneMeal()
        {
            return this._ChairOneMeal;
        }

        private void SetChairOneMeal(global::LightSwitchApplication.Implementation.Meal e)
        {
            this._ChairOneMeal = e;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public global::LightSwitchApplication.Implementation.Meal ChairOneMeal
        {
            get
            {
                // Lets the reference object populate the cached field before it is returned.
                // Reading _ChairOneMeal directly skips this step.
                this.__ChairOneMeal.EnsureValueInitialized();
                return this._ChairOneMeal;
            }
            set
            {
                // The previous value is read through the getter, so initialization runs before the
                // comparison. Reference equality means assigning the same Meal object is a no-op.
                global::LightSwitchApplication.Implementation.Meal previous = this.ChairOneMeal;
                if (((object)previous == (object)value))
                {
                    return;
                }
                // Detaches from the old meal first: it clears the field, notifies the reference,
                // and removes this seating from the old meal's Seatings1 collection.
                if (((object)previous != null))
                {
                    this._ChairOneMeal = null;
                    this.__ChairOneMeal.OnValueSet();
                    ((global::System.Collections.ObjectModel.Collection<Seating>)(previous.Seatings1)).Remove(this);
                }
                // The key is rewritten only while ___Host is set; otherwise Seating_Meal keeps its
                // old value. For example, assigning a meal with Id 3 sets Seating_Meal to 3. That
                // change then raises an internal ChairOneMeal notification via
                // OnSeating_MealChanged, in addition to the ones raised below.
                if (((object)this.___Host != null))
                {
                    if (((object)value != null))
                    {
                        this.Seating_Meal = new Nullable<int>(value.Id);
                    }
                    else
                    {
                        this.Seating_Meal = null;
                    }
                }
                // Stores the new meal and notifies the reference before adding this seating to
                // value.__Seatings1. The internal and public notifications come last.
                this._ChairOneMeal = value;
                this.__ChairOneMeal.OnValueSet();
                if (((object)value != null))
                {
                    value.__Seatings1.Add(this);
                }
                this.___OnPropertyChanged("ChairOneMeal");
                this.OnPropertyChanged("ChairOneMeal");
            }
        }

        /// <summary>
        /// Nullable key paired with ChairTwoMeal. It follows the same pattern as Seating_Meal, and
        /// its change also raises an internal ChairTwoMeal notification.
        /// </summary>
        private Nullable<int> _Seating_Meal1;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Nullable<int> Seating_Meal1
        {
            get
            {
                return this._Seating_Meal1;
            }
            set
            {
                if (object.Equals(this.Seating_Meal1, value))
                {
                    return;
                }
                this._Seating_Meal1 = value;
                this.OnSeating_Meal1Changed();
                this.OnPropertyChanged("Seating_Meal1");
            }
        }

        /// <summary>
        /// Same test as IsChairOneMeal, but against Seating_Meal1.
        /// </summary>
        private bool IsChairTwoMeal(global::LightSwitchApplication.Implementation.Meal e)
        {
            return object.Equals(e.Id, this.Seating_Meal1);
        }

        private global::LightSwitchApplication.Implementation.Meal _ChairTwoMeal;
        private global::LightSwitchApplication.Implementation.Meal GetChairTwoMeal()
        {
            return this._ChairTwoMeal;
        }

        private void SetChairTwoMeal(global::LightSwitchApplication.Implementation.Meal e)
        {
            this._ChairTwoMeal = e;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public global::LightSwitchApplication.Implementation.Meal ChairTwoMeal
        {
            get
            {
                // As with ChairOneMeal, the reference is given the chance to fill the cached field
                // before the read.
                this.__ChairTwoMeal.EnsureValueInitialized();
                return this._ChairTwoMeal;
            }
            set
            {
                // Mirrors the ChairOneMeal setter: reference-equality no-op, detach from the old
                // meal's Seatings2, update Seating_Meal1 only when ___Host is set, then attach to
                // the new meal's __Seatings2.
                global::LightSwitchApplication.Implementation.Meal previous = this.ChairTwoMeal;
                if (((object)previous == (object)value))
                {
                    return;
                }
                if (((object)previous != null))
                {
                    this._ChairTwoMeal = null;
                    this.__ChairTwoMeal.OnValueSet();
                    ((global::System.Collections.ObjectModel.Collection<Seating>)(previous.Seatings2)).Remove(this);
                }
                if (((object)this.___Host != null))
                {
                    if (((object)value != null))
                    {
                        this.Seating_Meal1 = new Nullable<int>(value.Id);
                    }
                    else
                    {
                        this.Seating_Meal1 = null;
                    }
                }
                this._ChairTwoMeal = value;
                this.__ChairTwoMeal.OnValueSet();
                if (((object)value != null))
                {
                    value.__Seatings2.Add(this);
                }
                this.___OnPropertyChanged("ChairTwoMeal");
                this.OnPropertyChanged("ChairTwoMeal");
            }
        }

        #endregion

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the public event only when there are subscribers. The internal notifications are
        /// raised separately through ___OnPropertyChanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// A key change raises the internal notification for both the key and the linked
        /// ChairOneMeal name, so watchers of either name see the change.
        /// </summary>
        private void OnSeating_MealChanged()
        {
            this.___OnPropertyChanged("Seating_Meal");
            this.___OnPropertyChanged("ChairOneMeal");
        }

        /// <summary>
        /// Same pairing for Seating_Meal1 and ChairTwoMeal.
        /// </summary>
        private void OnSeating_Meal1Changed()
        {
            this.___OnPropertyChanged("Seating_Meal1");
            this.___OnPropertyChanged("ChairTwoMeal");
        }

        #region OnChanged Methods

        /// <summary>
        /// These methods raise only the internal notification; the calling setter raises the public
        /// PropertyChanged right after.
        /// </summary>
        private void OnIdChanged()
        {
            this.___OnPropertyChanged("Id");
        }

        private void OnRowVersionChanged()
        {
            this.___OnPropertyChanged("RowVersion");
        }

        private void OnSeatingTimeChanged()
        {
            this.___OnPropertyChanged("SeatingTime");
        }

        private void OnTableChanged()
        {
            this.___OnPropertyChanged("Table");
        }

        private void OnChairOneMealReadyChanged()
        {
            this.___OnPropertyChanged("ChairOneMealReady");
        }

        private void OnChairTwoMealReadyChanged()
        {
            this.___OnPropertyChanged("ChairTwoMealReady");
        }

        private void OnSeatingCompleteChanged()
        {
            this.___OnPropertyChanged("SeatingComplete");
        }

        #endregion

        /// <summary>
        /// Explicit interface access typed as IEntityImplementation. The setter casts to Meal, so a
        /// non-null value of another type throws InvalidCastException, while null clears the link.
        /// </summary>
        global::Microsoft.LightSwitch.Internal.IEntityImplementation global::LightSwitchApplication.Seating.DetailsClass.IImplementation.ChairOneMeal
        {
            get
            {
                return this.ChairOneMeal;
            }
            set
            {
                this.ChairOneMeal = ((global::LightSwitchApplication.Implementation.Meal)(value));
            }
        }

        /// <summary>
        /// Created on first use by the __ChairOneMeal accessor.
        /// </summary>
        private global::Microsoft.LightSwitch.ClientGenerated.Implementation.EntityRef<global::LightSwitchApplication.Implementation.Meal> ___ChairOneMeal;

        /// <summary>
        /// Lazily builds the reference, passing its name, the key it depends on ("Seating_Meal")
        /// and the three delegates declared above. The key name must match the property that holds
        /// the key.
        /// </summary>
        private global::Microsoft.LightSwitch.ClientGenerated.Implementation.EntityRef<global::LightSwitchApplication.Implementation.Meal> __ChairOneMeal
        {
            get
            {
                if ((this.___ChairOneMeal == null))
                {
                    this.___ChairOneMeal = new global::Microsoft.LightSwitch.ClientGenerated.Implementation.EntityRef<global::LightSwitchApplication.Implementation.Meal>(this, "ChairOneMeal", new string[] {
                                "Seating_Meal"}, IsChairOneMeal, GetChairOneMeal, SetChairOneMeal);
                }
                return this.___ChairOneMeal;
            }
        }

        /// <summary>
        /// Same explicit interface access as ChairOneMeal, for ChairTwoMeal.
        /// </summary>
        global::Microsoft.LightSwitch.Internal.IEntityImplementation global::LightSwitchApplication.Seating.DetailsClass.IImplementation.ChairTwoMeal
        {
            get
            {
                return this.ChairTwoMeal;
            }
            set
            {
                this.ChairTwoMeal = ((global::LightSwitchApplication.Implementation.Meal)(value));
            }
        }

        private global::Microsoft.LightSwitch.ClientGenerated.Implementation.EntityRef<global::LightSwitchApplication.Implementation.Meal> ___ChairTwoMeal;

        /// <summary>
        /// Lazily builds the ChairTwoMeal reference, bound to the "Seating_Meal1" key and its own
        /// Is, Get and Set delegates.
        /// </summary>
        private global::Microsoft.LightSwitch.ClientGenerated.Implementation.EntityRef<global::LightSwitchApplication.Implementation.Meal> __ChairTwoMeal
        {
            get
            {
                if ((this.___ChairTwoMeal == null))
                {
                    this.___ChairTwoMeal = new global::Microsoft.LightSwitch.ClientGenerated.Implementation.EntityRef<global::LightSwitchApplication.Implementation.Meal>(this, "ChairTwoMeal", new string[] {
                                "Seating_Meal1"}, IsChairTwoMeal, GetChairTwoMeal, SetChairTwoMeal);
                }
                return this.___ChairTwoMeal;
            }
        }
    }
}
