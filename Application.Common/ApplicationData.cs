// This is a generated file and should not be modified.  Attempts to modify this file could result in a build break as well as losing your changes when app.lsml is modified.
namespace LightSwitchApplication
{
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Microsoft.LightSwitch;
    using system = global::System;
    using msls = global::Microsoft.LightSwitch;
	
	/// <summary>
	/// Represents the data service, which contains entity sets, queries, and operations.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
	public class ApplicationData : global::Microsoft.LightSwitch.Framework.Base.DataService<ApplicationData,
        ApplicationData.DetailsClass>
	{
		/// <summary>
		/// The parameterless constructor has an empty body, so all setup happens in the base
		/// DataService. The EditorBrowsable Never attribute only hides it from IntelliSense and
		/// does not stop callers from using it.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ApplicationData()
                : 
                    base()
        {
        }
		
		/// <summary>
		/// Gets the <see cref="Seating"/> entity set.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::Microsoft.LightSwitch.Framework.EntitySet<Seating> Seatings
		{
			get
			{
				// ApplicationData has no field of its own for this set. The static GetValue takes
				// this instance and the Seatings Entry key from PropertySetProperties. That key's
				// stub then hands over a ref to DetailsClass._Seatings, which is where the
				// per-instance state lives. The result is therefore tied to whichever Details
				// object belongs to this data service.
				return global::Microsoft.LightSwitch.Details.Framework.Base.DataServiceDetails<
                    ApplicationData, ApplicationData.DetailsClass>.GetValue<Seating>(this,
				    ApplicationData.DetailsClass.PropertySetProperties.Seatings);
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Meal"/> entity set.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::Microsoft.LightSwitch.Framework.EntitySet<Meal> Meals
		{
			get
			{
				// This getter follows the same path as Seatings but uses the Meals Entry key. The
				// key's stub resolves to DetailsClass._Meals, so the two sets never share storage.
				return global::Microsoft.LightSwitch.Details.Framework.Base.DataServiceDetails<
                    ApplicationData, ApplicationData.DetailsClass>.GetValue<Meal>(this,
				    ApplicationData.DetailsClass.PropertySetProperties.Meals);
			}
		}

		/// <summary>
		/// Invokes the Seatings_Single query.
		/// </summary>
        public Seating Seatings_Single(int? Id)
        {
            // The call goes from Details.Methods to the typed MethodSet, which returns the query
            // object registered under the Seatings_Single Entry key. CreateInvocation binds Id,
            // and Execute runs the query and returns a Seating. A null Id is passed on unchanged,
            // because the parameter is int? and nothing here checks it. If GetItem held an object
            // of another type, the typed getter would return null and this line would throw
            // NullReferenceException.
            return this.Details.Methods.Seatings_Single.CreateInvocation(Id).Execute();
        }
		
		/// <summary>
		/// Invokes the Seatings_SingleOrDefault query.
		/// </summary>
        public Seating Seatings_SingleOrDefault(int? Id)
        {
            // This method takes the same route as Seatings_Single but through the
            // Seatings_SingleOrDefault key and its own backing field. The two queries therefore
            // keep separate invocation state even though both return Seating.
            return this.Details.Methods.Seatings_SingleOrDefault.CreateInvocation(Id).Execute();
        }

		/// <summary>
		/// Invokes the Meals_Single query.
		/// </summary>
        public Meal Meals_Single(int? Id)
        {
            // This method takes the same route as Seatings_Single, but the Meals_Single key makes
            // it return a Meal.
            return this.Details.Methods.Meals_Single.CreateInvocation(Id).Execute();
        }
		
		/// <summary>
		/// Invokes the Meals_SingleOrDefault query.
		/// </summary>
        public Meal Meals_SingleOrDefault(int? Id)
        {
            // This method takes the same route as Meals_Single but through the
            // Meals_SingleOrDefault key and backing field.
            return this.Details.Methods.Meals_SingleOrDefault.CreateInvocation(Id).Execute();
        }

        
        /// <summary>
        /// DetailsClass holds one private backing field for each entity set and each query. The
        /// framework reaches these fields only through the static Entry keys and their stub methods
        /// in the two nested *Properties classes. MethodSet and PropertySet look the same objects
        /// up by those keys. Adding a member means adding a field, an Entry, a stub and a typed
        /// getter that all refer to the same name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
		public sealed class DetailsClass : global::Microsoft.LightSwitch.Details.Framework.Base.DataServiceDetails<
            ApplicationData, ApplicationData.DetailsClass, DetailsClass.PropertySet, DetailsClass.MethodSet>
		{
            
            /// <summary>
            /// This field holds the per-instance data for the Seatings set. It is never assigned
            /// here and is passed by ref only from _Seatings_Stub, so the callback can read or
            /// replace it in place.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                ApplicationData.DetailsClass, Seating>.Data _Seatings;

            /// <summary>
            /// This field holds the per-instance data for the Meals set and is reached only by ref
            /// through _Meals_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                ApplicationData.DetailsClass, Meal>.Data _Meals;
            
            /// <summary>
            /// This field backs the Seatings_Single query object and is reached by ref through
            /// _Seatings_Single_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                ApplicationData.DetailsClass, Seating>.Data _Seatings_Single;

            /// <summary>
            /// This field backs Seatings_SingleOrDefault and is kept apart from _Seatings_Single
            /// even though both carry the same generic type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                ApplicationData.DetailsClass, Seating>.Data _Seatings_SingleOrDefault;
            
            /// <summary>
            /// This field backs the Meals_Single query and is reached by ref through
            /// _Meals_Single_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                ApplicationData.DetailsClass, Meal>.Data _Meals_Single;

            /// <summary>
            /// This field backs Meals_SingleOrDefault and is reached by ref through
            /// _Meals_SingleOrDefault_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                ApplicationData.DetailsClass, Meal>.Data _Meals_SingleOrDefault;
            
            /// <summary>
            /// Reading one static field from MethodSetProperties and one from PropertySetProperties
            /// runs each class's type initializer. Each initializer builds every Entry in its class
            /// at once, so all six keys exist before any DetailsClass instance or static member is
            /// used. The access itself is the effect, because nothing further reads the locals.
            /// </summary>
            static DetailsClass()
            {
                global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                    ApplicationData.DetailsClass, Seating>.Entry _Seatings_Single_Entry =
                        ApplicationData.DetailsClass.MethodSetProperties.Seatings_Single;
                global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                    ApplicationData.DetailsClass, Seating>.Entry _Seatings_Entry =
                        ApplicationData.DetailsClass.PropertySetProperties.Seatings;
            }
            
            /// <summary>
            /// The instance constructor adds nothing to the base. The Methods and Properties sets
            /// it exposes are produced by the base class.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DetailsClass()
                    : 
                        base()
            {
            }

            /// <summary>
            /// This property hides the base Methods and returns it cast to the nested MethodSet. An
            /// explicit cast passes null through but throws InvalidCastException if the base
            /// returns a set of another type.
            /// </summary>
            public new MethodSet Methods
            {
                get
                {
                    return ((MethodSet)(base.Methods));
                }
            }

			/// <summary>
			/// This property hides the base Properties with the typed PropertySet. The cast follows
			/// the same rules as Methods: null passes through and any other type throws.
			/// </summary>
			public new PropertySet Properties
			{
				get
				{
                    return ((PropertySet)(base.Properties));
				}
			}
            	
            /// <summary>
            /// MethodSet gives typed access to the query objects. Each getter looks its object up
            /// by the matching static Entry key in MethodSetProperties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class MethodSet : global::Microsoft.LightSwitch.Details.Framework.Base.DataServiceMethodSet<
                ApplicationData, ApplicationData.DetailsClass>
            {
            
                     [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                     [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                     public MethodSet() : 
                             base()
                     {
                     }
                     
                     /// <summary>
                     /// Gets the <see cref="QueryInvoker"/> named 'Seatings_Single'.
                     /// </summary>
                     public global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                         ApplicationData.DetailsClass, Seating> Seatings_Single
                     {
                         get
                         {
                             // GetItem is keyed by the static Entry instance, not by a name
                             // string. The `as` cast yields null instead of throwing when the
                             // stored item has a different type.
                             return (this.GetItem(ApplicationData.DetailsClass.MethodSetProperties.Seatings_Single)
                                        as global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                                        ApplicationData.DetailsClass, Seating>);
                         }
                     }
                     
                     /// <summary>
                     /// Gets the <see cref="QueryInvoker"/> named 'Seatings_SingleOrDefault'.
                     /// </summary>
                     public global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                         ApplicationData.DetailsClass, Seating> Seatings_SingleOrDefault
                     {
                         get
                         {
                             // This getter uses the same lookup as Seatings_Single with the
                             // Seatings_SingleOrDefault key. Passing the wrong Entry here would
                             // silently return the other query.
                             return (this.GetItem(ApplicationData.DetailsClass.MethodSetProperties.Seatings_SingleOrDefault)
                                        as global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                                        ApplicationData.DetailsClass, Seating>);
                         }
                     }
                             
                     /// <summary>
                     /// Gets the <see cref="QueryInvoker"/> named 'Meals_Single'.
                     /// </summary>
                     public global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                         ApplicationData.DetailsClass, Meal> Meals_Single
                     {
                         get
                         {
                             // This getter performs the lookup for Meals_Single. The generic type
                             // argument is Meal, so the cast matches only the Meal query entries.
                             return (this.GetItem(ApplicationData.DetailsClass.MethodSetProperties.Meals_Single)
                                        as global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                                        ApplicationData.DetailsClass, Meal>);
                         }
                     }
                     
                     /// <summary>
                     /// Gets the <see cref="QueryInvoker"/> named 'Meals_SingleOrDefault'.
                     /// </summary>
                     public global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                         ApplicationData.DetailsClass, Meal> Meals_SingleOrDefault
                     {
                         get
                         {
                             // This getter performs the lookup for Meals_SingleOrDefault by its
                             // own key.
                             return (this.GetItem(ApplicationData.DetailsClass.MethodSetProperties.Meals_SingleOrDefault)
                                        as global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                                        ApplicationData.DetailsClass, Meal>);
                         }
                     }
            }
            
            /// <summary>
            /// PropertySet gives typed access to the entity set property objects. Each getter uses
            /// the matching Entry key from PropertySetProperties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            public sealed class PropertySet : global::Microsoft.LightSwitch.Details.Framework.Base.DataServicePropertySet<
                ApplicationData, ApplicationData.DetailsClass>
            {
            
                     [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
                     [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                     public PropertySet() : 
                             base()
                     {
                     }
                     
                     /// <summary>
                     /// Gets the <see cref="EntityList"/> named 'Seatings'.
                     /// </summary>
                     public global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                         ApplicationData.DetailsClass, Seating> Seatings
                     {
                         get
                         {
                             // This getter looks the Seatings set up by its static Entry. The `as`
                             // cast returns null rather than throwing on a type mismatch.
                             return (this.GetItem(ApplicationData.DetailsClass.PropertySetProperties.Seatings)
                                        as global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                                        ApplicationData.DetailsClass, Seating>);
                         }
                     }
                     
                     /// <summary>
                     /// Gets the <see cref="EntityList"/> named 'Meals'.
                     /// </summary>
                     public global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                         ApplicationData.DetailsClass, Meal> Meals
                     {
                         get
                         {
                             // This getter looks the Meals set up by its own Entry key, with the
                             // same null-on-mismatch cast.
                             return (this.GetItem(ApplicationData.DetailsClass.PropertySetProperties.Meals)
                                        as global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                                        ApplicationData.DetailsClass, Meal>);
                         }
                     }
            }

            /// <summary>
            /// MethodSetProperties holds the static keys for the four queries. Each Entry pairs a
            /// name string with a stub delegate that gives the framework a ref to one backing field
            /// on a DetailsClass instance. Because all four are static readonly field initializers,
            /// they are built together the first time any of them is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            internal class MethodSetProperties
            {
                /// <summary>
                /// The name string and the stub must describe the same member. Pairing
                /// "Seatings_Single" with another query's stub would route its state into the wrong
                /// backing field.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                    ApplicationData.DetailsClass, Seating>.Entry Seatings_Single =
                        new global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Seating>.Entry(
                            "Seatings_Single",
                            new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ApplicationData.DetailsClass,
                            global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Seating>.Data>(_Seatings_Single_Stub));

                /// <summary>
                /// This key pairs the Seatings_SingleOrDefault name with its own stub and field.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                    ApplicationData.DetailsClass, Seating>.Entry Seatings_SingleOrDefault =
                        new global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Seating>.Entry(
                            "Seatings_SingleOrDefault",
                            new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ApplicationData.DetailsClass,
                            global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Seating>.Data>(_Seatings_SingleOrDefault_Stub));
                
                /// <summary>
                /// This key pairs the Meals_Single name with its own stub and field.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                    ApplicationData.DetailsClass, Meal>.Entry Meals_Single =
                        new global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Meal>.Entry(
                            "Meals_Single",
                            new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ApplicationData.DetailsClass,
                            global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Meal>.Data>(_Meals_Single_Stub));

                /// <summary>
                /// This key pairs the Meals_SingleOrDefault name with its own stub and field.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                    ApplicationData.DetailsClass, Meal>.Entry Meals_SingleOrDefault =
                        new global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Meal>.Entry(
                            "Meals_SingleOrDefault",
                            new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ApplicationData.DetailsClass,
                            global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                            ApplicationData.DetailsClass, Meal>.Data>(_Meals_SingleOrDefault_Stub));

                /// <summary>
                /// Each stub adapts a generic callback to one concrete field. It passes the given
                /// details instance, a ref to that instance's _Seatings_Single, and surfaceFormat
                /// unchanged. Through the ref, the callback can create the field's value or replace
                /// it directly on the object.
                /// </summary>
                private static void _Seatings_Single_Stub(
                    global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ApplicationData.DetailsClass,
                        global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                        ApplicationData.DetailsClass, Seating>.Data> callback, ApplicationData.DetailsClass details,
                    object surfaceFormat)
                {
                    callback(details, ref details._Seatings_Single, surfaceFormat);
                }

                /// <summary>
                /// This stub forwards a ref to _Seatings_SingleOrDefault in the same way.
                /// </summary>
                private static void _Seatings_SingleOrDefault_Stub(
                    global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ApplicationData.DetailsClass,
                        global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                        ApplicationData.DetailsClass, Seating>.Data> callback, ApplicationData.DetailsClass details,
                    object surfaceFormat)
                {
                    callback(details, ref details._Seatings_SingleOrDefault, surfaceFormat);
                }

                /// <summary>
                /// This stub forwards a ref to _Meals_Single in the same way.
                /// </summary>
                private static void _Meals_Single_Stub(
                    global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ApplicationData.DetailsClass,
                        global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                        ApplicationData.DetailsClass, Meal>.Data> callback, ApplicationData.DetailsClass details,
                    object surfaceFormat)
                {
                    callback(details, ref details._Meals_Single, surfaceFormat);
                }

                /// <summary>
                /// This stub forwards a ref to _Meals_SingleOrDefault in the same way.
                /// </summary>
                private static void _Meals_SingleOrDefault_Stub(
                    global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ApplicationData.DetailsClass,
                        global::Microsoft.LightSwitch.Details.Framework.CreateScalarQueryMethod<ApplicationData,
                        ApplicationData.DetailsClass, Meal>.Data> callback, ApplicationData.DetailsClass details,
                    object surfaceFormat)
                {
                    callback(details, ref details._Meals_SingleOrDefault, surfaceFormat);
                }
            }
            
            /// <summary>
            /// PropertySetProperties holds the static keys for the two entity sets. Touching either
            /// field builds both. These keys are used both by the public getters on ApplicationData
            /// and by PropertySet.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "11.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal class PropertySetProperties
            {
                /// <summary>
                /// This key pairs the name "Seatings" with _Seatings_Stub, so a lookup by this
                /// Entry always lands on the _Seatings field of the details instance passed in.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                    ApplicationData.DetailsClass, Seating>.Entry Seatings =
                        new global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                            ApplicationData.DetailsClass, Seating>.Entry(
                            "Seatings",
                            new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ApplicationData.DetailsClass,
                            global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                            ApplicationData.DetailsClass, Seating>.Data>(_Seatings_Stub));
                
                /// <summary>
                /// This key pairs the name "Meals" with _Meals_Stub and thus with the _Meals field.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public static readonly global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                    ApplicationData.DetailsClass, Meal>.Entry Meals =
                        new global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                            ApplicationData.DetailsClass, Meal>.Entry(
                            "Meals",
                            new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ApplicationData.DetailsClass,
                            global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                            ApplicationData.DetailsClass, Meal>.Data>(_Meals_Stub));

                /// <summary>
                /// The stub passes the callback a ref to details._Seatings, so any value the
                /// callback stores stays on that details instance.
                /// </summary>
                private static void _Seatings_Stub(
                    global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ApplicationData.DetailsClass,
                        global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                        ApplicationData.DetailsClass, Seating>.Data> callback, ApplicationData.DetailsClass details,
                    object surfaceFormat)
                {
                    callback(details, ref details._Seatings, surfaceFormat);
                }

                /// <summary>
                /// This stub works like _Seatings_Stub but targets details._Meals.
                /// </summary>
                private static void _Meals_Stub(
                    global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ApplicationData.DetailsClass,
                        global::Microsoft.LightSwitch.Details.Framework.DataServiceEntitySetProperty<ApplicationData,
                        ApplicationData.DetailsClass, Meal>.Data> callback, ApplicationData.DetailsClass details,
                    object surfaceFormat)
                {
                    callback(details, ref details._Meals, surfaceFormat);
                }
            }
		}
	}
}
