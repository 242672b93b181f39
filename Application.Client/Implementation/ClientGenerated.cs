namespace LightSwitchApplication.Implementation {
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Model;
    using Microsoft.LightSwitch.Framework.Base;
    using Microsoft.LightSwitch.ClientGenerated;
    using Microsoft.LightSwitch.ClientGenerated.Implementation;
    using Microsoft.LightSwitch.Client;
    using Microsoft.LightSwitch.Internal;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.Composition;
    using System.Runtime.Serialization;
    using System.Security.Principal;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    
    [System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    [System.Data.Services.Common.EntitySetAttribute("Meals")]
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/ApplicationData.Implementation")]
    [DebuggerNonUserCode()]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public class Meal : EntityBase, System.ComponentModel.INotifyPropertyChanged, LightSwitchApplication.Meal.DetailsClass.IImplementation, IEntityImplementation {
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Id;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private byte[] _RowVersion;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _MealName;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private decimal _MealPrice;
        
        private EntityRefCollection<Seating> ___Seatings1;
        
        private EntityRefCollection<Seating> ___Seatings2;
        
        #region Factory Methods
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Meal CreateMeal(int ID, byte[] rowVersion, string mealName, decimal mealPrice) {
            Meal meal = new Meal();
            meal.Id = ID;
            meal.RowVersion = rowVersion;
            meal.MealName = mealName;
            meal.MealPrice = mealPrice;
            return meal;
        }
        #endregion
        #region Primitive Properties
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if ((this.Id == value)) {
                    return;
                }
                this._Id = value;
                this.OnIdChanged();
                this.OnPropertyChanged("Id");
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public byte[] RowVersion {
            get {
                return this._RowVersion == null ? null : ((byte[])(this._RowVersion.Clone()));
            }
            set {
                if ((this.RowVersion == value)) {
                    return;
                }
                this._RowVersion = value;
                this.OnRowVersionChanged();
                this.OnPropertyChanged("RowVersion");
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string MealName {
            get {
                return this._MealName;
            }
            set {
                if ((this.MealName == value)) {
                    return;
                }
                this._MealName = value;
                this.OnMealNameChanged();
                this.OnPropertyChanged("MealName");
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public decimal MealPrice {
            get {
                return this._MealPrice;
            }
            set {
                if ((this.MealPrice == value)) {
                    return;
                }
                this._MealPrice = value;
                this.OnMealPriceChanged();
                this.OnPropertyChanged("MealPrice");
            }
        }
        #endregion
        #region Navigation Properties
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Data.Services.Client.DataServiceCollection<Seating> _Seatings1 = new System.Data.Services.Client.DataServiceCollection<Seating>(null, System.Data.Services.Client.TrackingMode.None);
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Data.Services.Client.DataServiceCollection<Seating> Seatings1 {
            get {
                this.__Seatings1.EnsureValueInitialized();
                return this._Seatings1;
            }
            set {
                this._Seatings1 = value;
                this.OnPropertyChanged("Seatings1");
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Data.Services.Client.DataServiceCollection<Seating> _Seatings2 = new System.Data.Services.Client.DataServiceCollection<Seating>(null, System.Data.Services.Client.TrackingMode.None);
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Data.Services.Client.DataServiceCollection<Seating> Seatings2 {
            get {
                this.__Seatings2.EnsureValueInitialized();
                return this._Seatings2;
            }
            set {
                this._Seatings2 = value;
                this.OnPropertyChanged("Seatings2");
            }
        }
        #endregion
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        private void OnIdChanged() {
            base.___OnPropertyChanged("Id");
        }
        
        private void OnRowVersionChanged() {
            base.___OnPropertyChanged("RowVersion");
        }
        
        private void OnMealNameChanged() {
            base.___OnPropertyChanged("MealName");
        }
        
        private void OnMealPriceChanged() {
            base.___OnPropertyChanged("MealPrice");
        }
        System.Collections.IEnumerable LightSwitchApplication.Meal.DetailsClass.IImplementation.Seatings1 {
            get {
                return this.Seatings1;
            }
        }
        internal EntityRefCollection<Seating> __Seatings1 {
            get {
                if ((this.___Seatings1 == null)) {
                    this.___Seatings1 = new EntityRefCollection<Seating>(this, "Seatings1", () => this._Seatings1, e => object.Equals(e.Seating_Meal, this.Id));
                }
                return this.___Seatings1;
            }
        }
        System.Collections.IEnumerable LightSwitchApplication.Meal.DetailsClass.IImplementation.Seatings2 {
            get {
                return this.Seatings2;
            }
        }
        internal EntityRefCollection<Seating> __Seatings2 {
            get {
                if ((this.___Seatings2 == null)) {
                    this.___Seatings2 = new EntityRefCollection<Seating>(this, "Seatings2", () => this._Seatings2, e => object.Equals(e.Seating_Meal1, this.Id));
                }
                return this.___Seatings2;
            }
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Composition.ExportAttribute(typeof(Microsoft.LightSwitch.ClientGenerated.IClientApplicationFactory))]
    [System.ComponentModel.Composition.PartCreationPolicyAttribute(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [DebuggerNonUserCode()]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class ApplicationFactory : ClientApplicationFactory {
        
        protected override IClientApplication CreateApplication(IApplicationDefinition applicationDefinition) {
            return new Application(applicationDefinition);
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Composition.ExportAttribute(typeof(Microsoft.LightSwitch.IModuleFactory))]
    [System.ComponentModel.Composition.PartCreationPolicyAttribute(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ModuleFactoryAttribute("LightSwitchApplication")]
    [DebuggerNonUserCode()]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public sealed class ModuleFactory : Microsoft.LightSwitch.Framework.Base.ModuleFactory {

        public override IModule GetModule(IModuleDefinition moduleDefinition) {
            return Application.Current;
        }
    }
    
    [System.ComponentModel.Composition.ExportAttribute(typeof(Microsoft.LightSwitch.Internal.IDataServiceFactory))]
    [System.ComponentModel.Composition.PartCreationPolicyAttribute(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [DebuggerNonUserCode()]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public class DataServiceFactory : Microsoft.LightSwitch.ClientGenerated.Implementation.DataServiceFactory {
        
        protected override IDataService CreateDataService(System.Type dataServiceType) {
            if ((dataServiceType == typeof(ApplicationData))) {
                return new ApplicationData();
            }
            return base.CreateDataService(dataServiceType);
        }
        
        protected override IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService) {
            if ((typeof(TDataService) == typeof(ApplicationData))) {
                return new ApplicationDataObjectContext(DataServiceContext.CreateServiceUri("../ApplicationData.svc"));
            }
            return base.CreateDataServiceImplementation(dataService);
        }
    }
    
    [System.ComponentModel.Composition.ExportAttribute(typeof(Microsoft.LightSwitch.Internal.ITypeMappingProvider))]
    [System.ComponentModel.Composition.PartCreationPolicyAttribute(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [DebuggerNonUserCode()]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
    public class __TypeMapping : ITypeMappingProvider {
        
        Type ITypeMappingProvider.GetImplementationType(System.Type definitionType) {
            if ((typeof(LightSwitchApplication.Seating) == definitionType)) {
                return typeof(Seating);
            }
            if ((typeof(LightSwitchApplication.Meal) == definitionType)) {
                return typeof(Meal);
            }
            return null;
        }
    }
}
