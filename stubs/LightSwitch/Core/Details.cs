// Stand-in for the LightSwitch runtime (Microsoft.LightSwitch.dll): the details pattern.
// Each generated Entry gets a DetailsStub through which the runtime reaches the details object's
// private Data field (by ref); the Data field keeps that property's or method's item.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Microsoft.LightSwitch.Details.Framework.Base
{
    public delegate void DetailsCallback<TDetails, TData>(TDetails details, ref TData data, object surfaceFormat);

    public delegate void DetailsStub<TDetails, TData>(DetailsCallback<TDetails, TData> callback, TDetails details, object surfaceFormat);

    /// <summary>One generated entry (a property, command or method) of a details class.</summary>
    public abstract class DetailsEntry<TDetails> where TDetails : class
    {
        private static readonly List<DetailsEntry<TDetails>> entries = new List<DetailsEntry<TDetails>>();

        protected DetailsEntry(string name)
        {
            Name = name;
            lock (entries)
                entries.Add(this);
        }

        public string Name { get; private set; }

        internal abstract object GetItem(TDetails details);

        /// <summary>Every entry that the details class declares.</summary>
        internal static List<DetailsEntry<TDetails>> All
        {
            get
            {
                RuntimeHelpers.RunClassConstructor(typeof(TDetails).TypeHandle);
                foreach (Type nested in typeof(TDetails).GetNestedTypes(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
                    if (nested.Name.EndsWith("Properties", StringComparison.Ordinal))
                        RuntimeHelpers.RunClassConstructor(nested.TypeHandle);
                lock (entries)
                    return new List<DetailsEntry<TDetails>>(entries);
            }
        }
    }

    /// <summary>An item of a details object, kept in the Data field that its entry's stub reaches.</summary>
    public abstract class DetailsItem<TDetails, TItem> where TDetails : class where TItem : DetailsItem<TDetails, TItem>
    {
        public struct Data
        {
            internal TItem Item;
        }

        public abstract class ItemEntry : DetailsEntry<TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;

            protected ItemEntry(string name, DetailsStub<TDetails, Data> stub)
                : base(name)
            {
                this.stub = stub;
            }

            internal abstract TItem CreateItem(TDetails details);

            internal TItem Get(TDetails details)
            {
                TItem result = null;
                stub((TDetails d, ref Data data, object sf) =>
                {
                    if (data.Item == null)
                    {
                        data.Item = CreateItem(d);
                        data.Item.Details = d;
                        data.Item.Name = Name;
                    }
                    result = data.Item;
                }, details, null);
                return result;
            }

            internal override object GetItem(TDetails details)
            {
                return Get(details);
            }
        }

        public TDetails Details { get; internal set; }

        public string Name { get; internal set; }
    }

    /// <summary>A property, command or method set of a details object.</summary>
    public abstract class DetailsItemSet<TDetails> where TDetails : class
    {
        public TDetails Details { get; internal set; }

        public object GetItem(DetailsEntry<TDetails> entry)
        {
            return entry.GetItem(Details);
        }

        internal static TSet Create<TSet>(TDetails details) where TSet : DetailsItemSet<TDetails>, new()
        {
            return new TSet { Details = details };
        }
    }
}

namespace Microsoft.LightSwitch.Framework.Base
{
    public abstract class ObjectWithDetails<TObject, TDetails> where TDetails : class
    {
        public TDetails Details { get; internal set; }
    }
}
