// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): the entries of entity properties,
// holding the generated delegates.
using System;
using System.Collections;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Framework;
using Microsoft.LightSwitch.Internal;

namespace Microsoft.LightSwitch.Details.Framework
{
    public sealed class EntityStorageProperty<TEntity, TDetails, TValue> : DetailsItem<TDetails, EntityStorageProperty<TEntity, TDetails, TValue>>
        where TDetails : class
    {
        public sealed class Entry : ItemEntry
        {
            internal readonly Func<TDetails, TValue> GetImplementationValue;
            internal readonly Action<TDetails, TValue> SetImplementationValue;
            internal readonly Action<TEntity> OnValueChanged;

            /// <summary>
            /// The stub ignores computeIsReadOnly and validate; LightSwitch uses them for the
            /// property's IsReadOnly and its validation rules.
            /// </summary>
            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TEntity, bool> computeIsReadOnly, Action<TEntity, EntityValidationResultsBuilder> validate,
                Func<TDetails, TValue> getImplementationValue, Action<TDetails, TValue> setImplementationValue, Action<TEntity> onValueChanged)
                : base(name, stub)
            {
                GetImplementationValue = getImplementationValue;
                SetImplementationValue = setImplementationValue;
                OnValueChanged = onValueChanged;
            }

            internal override EntityStorageProperty<TEntity, TDetails, TValue> CreateItem(TDetails details)
            {
                return new EntityStorageProperty<TEntity, TDetails, TValue>();
            }
        }
    }

    public sealed class EntityComputedProperty<TEntity, TDetails, TValue> : DetailsItem<TDetails, EntityComputedProperty<TEntity, TDetails, TValue>>
        where TDetails : class
    {
        public sealed class Entry : ItemEntry
        {
            internal readonly Func<TEntity, TValue> ComputeValue;

            /// <summary>
            /// The stub ignores validate, so the property's validation method never runs.
            /// </summary>
            public Entry(string name, DetailsStub<TDetails, Data> stub, Action<TEntity, EntityValidationResultsBuilder> validate, Func<TEntity, TValue> computeValue)
                : base(name, stub)
            {
                ComputeValue = computeValue;
            }

            internal override EntityComputedProperty<TEntity, TDetails, TValue> CreateItem(TDetails details)
            {
                return new EntityComputedProperty<TEntity, TDetails, TValue>();
            }
        }
    }

    public sealed class EntityReferenceProperty<TEntity, TDetails, TValue> : DetailsItem<TDetails, EntityReferenceProperty<TEntity, TDetails, TValue>>
        where TDetails : class
    {
        public sealed class Entry : ItemEntry
        {
            internal readonly Func<TDetails, IEntityImplementation> GetCoreImplementationValue;
            internal readonly Func<TDetails, TValue> GetImplementationValue;
            internal readonly Action<TDetails, TValue> SetImplementationValue;
            internal readonly Action<TEntity> OnValueChanged;

            /// <summary>
            /// The stub ignores computeIsReadOnly, validate and refresh.
            /// </summary>
            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TEntity, bool> computeIsReadOnly, Action<TEntity, EntityValidationResultsBuilder> validate,
                Func<TDetails, IEntityImplementation> getCoreImplementationValue, Func<TDetails, TValue> getImplementationValue, Action<TDetails, TValue> setImplementationValue,
                Action<TDetails> refresh, Action<TEntity> onValueChanged)
                : base(name, stub)
            {
                GetCoreImplementationValue = getCoreImplementationValue;
                GetImplementationValue = getImplementationValue;
                SetImplementationValue = setImplementationValue;
                OnValueChanged = onValueChanged;
            }

            internal override EntityReferenceProperty<TEntity, TDetails, TValue> CreateItem(TDetails details)
            {
                return new EntityReferenceProperty<TEntity, TDetails, TValue>();
            }
        }
    }

    public sealed class EntityCollectionProperty<TEntity, TDetails, TItem> : DetailsItem<TDetails, EntityCollectionProperty<TEntity, TDetails, TItem>>
        where TDetails : class
        where TItem : class, IEntityObject
    {
        public sealed class Entry : ItemEntry
        {
            internal readonly Func<TDetails, IEnumerable> GetCoreImplementationValue;
            internal readonly Func<TDetails, EntityCollection<TItem>> GetImplementationValue;

            /// <summary>
            /// The stub ignores validate and onValueChanged, so the collection's validation and
            /// changed methods never run.
            /// </summary>
            public Entry(string name, DetailsStub<TDetails, Data> stub, Action<TEntity, EntityValidationResultsBuilder> validate,
                Func<TDetails, IEnumerable> getCoreImplementationValue, Func<TDetails, EntityCollection<TItem>> getImplementationValue, Action<TEntity> onValueChanged)
                : base(name, stub)
            {
                GetCoreImplementationValue = getCoreImplementationValue;
                GetImplementationValue = getImplementationValue;
            }

            internal override EntityCollectionProperty<TEntity, TDetails, TItem> CreateItem(TDetails details)
            {
                return new EntityCollectionProperty<TEntity, TDetails, TItem>();
            }
        }
    }
}
