// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's view of
// the server's Entity Framework entity types (scalar and navigation properties found by reflection on
// the EdmScalarProperty / EdmRelationshipNavigationProperty attributes), and the conversion of their
// values to and from the text of the Atom format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    /// <summary>An error that goes back to the client as OData error XML with the given HTTP status.</summary>
    internal sealed class ODataException : Exception
    {
        public ODataException(int statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; private set; }

        public static ODataException BadRequest(string format, params object[] args)
        {
            return new ODataException(400, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public static ODataException NotFound(string segment)
        {
            return new ODataException(404, string.Format(CultureInfo.InvariantCulture, "Resource not found for the segment '{0}'.", segment));
        }
    }

    internal sealed class ODataScalarProperty
    {
        public PropertyInfo Property;
        public string Name;
        /// <summary>The property's type without Nullable&lt;&gt;.</summary>
        public Type ValueType;
        public string EdmType;
        public bool IsKey;
        public bool IsConcurrencyToken;

        public object GetValue(object entity)
        {
            return Property.GetValue(entity, null);
        }

        /// <summary>Sets the value; a value the entity refuses (a null MealName) is a bad request.</summary>
        public void SetValue(object entity, object value)
        {
            try
            {
                Property.SetValue(entity, value, null);
            }
            catch (TargetInvocationException e)
            {
                throw new ODataException(400, ODataErrors.InnermostMessage(e));
            }
        }
    }

    internal sealed class ODataNavigationProperty
    {
        public PropertyInfo Property;
        public string Name;
        public bool IsCollection;

        public object GetValue(object entity)
        {
            return Property.GetValue(entity, null);
        }

        public IEnumerable<object> GetItems(object entity)
        {
            return ((IEnumerable)GetValue(entity)).Cast<object>().ToList();
        }
    }

    /// <summary>An implementation (Entity Framework) entity type as the OData endpoint serves it.</summary>
    internal sealed class ODataEntityType
    {
        private static readonly Dictionary<Type, ODataEntityType> cache = new Dictionary<Type, ODataEntityType>();

        public Type ClrType { get; private set; }
        /// <summary>The type's name without namespace (Seating).</summary>
        public string Name { get; private set; }
        /// <summary>The type's conceptual name (LightSwitchApplication.Seating).</summary>
        public string FullName { get; private set; }
        public IList<ODataScalarProperty> ScalarProperties { get; private set; }
        public IList<ODataNavigationProperty> NavigationProperties { get; private set; }
        public ODataScalarProperty Key { get; private set; }

        public static ODataEntityType Get(Type type)
        {
            lock (cache)
            {
                ODataEntityType result;
                if (!cache.TryGetValue(type, out result))
                {
                    result = new ODataEntityType(type);
                    cache[type] = result;
                }
                return result;
            }
        }

        public static ODataEntityType Of(object entity)
        {
            return Get(entity.GetType());
        }

        private ODataEntityType(Type type)
        {
            ClrType = type;
            EdmEntityTypeAttribute typeAttribute = (EdmEntityTypeAttribute)Attribute.GetCustomAttribute(type, typeof(EdmEntityTypeAttribute), true);
            Name = typeAttribute.Name;
            FullName = typeAttribute.NamespaceName + "." + Name;

            List<ODataScalarProperty> scalars = new List<ODataScalarProperty>();
            List<ODataNavigationProperty> navigations = new List<ODataNavigationProperty>();
            IEnumerable<PropertyInfo> properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .OrderBy(p => p.MetadataToken);
            foreach (PropertyInfo property in properties)
            {
                EdmScalarPropertyAttribute scalar = (EdmScalarPropertyAttribute)Attribute.GetCustomAttribute(property, typeof(EdmScalarPropertyAttribute), true);
                if (scalar != null)
                {
                    Type valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    ODataScalarProperty p = new ODataScalarProperty
                    {
                        Property = property,
                        Name = property.Name,
                        ValueType = valueType,
                        EdmType = ODataValues.EdmTypeName(valueType),
                        IsKey = scalar.EntityKeyProperty,
                        // LightSwitch's intrinsic tables carry their concurrency token in RowVersion.
                        IsConcurrencyToken = property.Name == "RowVersion" && valueType == typeof(byte[]),
                    };
                    scalars.Add(p);
                    if (p.IsKey)
                    {
                        Key = p;
                    }
                    continue;
                }
                if (Attribute.IsDefined(property, typeof(EdmRelationshipNavigationPropertyAttribute), true))
                {
                    navigations.Add(new ODataNavigationProperty
                    {
                        Property = property,
                        Name = property.Name,
                        IsCollection = typeof(IEnumerable).IsAssignableFrom(property.PropertyType),
                    });
                }
            }
            ScalarProperties = scalars;
            NavigationProperties = navigations;
        }

        public ODataScalarProperty FindScalar(string name)
        {
            return ScalarProperties.FirstOrDefault(p => p.Name == name);
        }

        public ODataNavigationProperty FindNavigation(string name)
        {
            return NavigationProperties.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>The entity's ETag, W/"X'0000000000000FA1'", or null when the type has no concurrency token.</summary>
        public string GetETag(object entity)
        {
            ODataScalarProperty token = ScalarProperties.FirstOrDefault(p => p.IsConcurrencyToken);
            return token == null ? null : "W/\"" + ODataValues.ToUriLiteral(token.GetValue(entity)) + "\"";
        }

        public object GetKey(object entity)
        {
            return Key.GetValue(entity);
        }

        /// <summary>The key predicate as it appears in a URI: (5).</summary>
        public string KeyPredicate(object entity)
        {
            return "(" + ODataValues.ToUriLiteral(GetKey(entity)) + ")";
        }
    }

    /// <summary>The values of the entities' scalar properties: string, int, bool, decimal, DateTime and byte[] (RowVersion).</summary>
    internal static class ODataValues
    {
        public static string EdmTypeName(Type type)
        {
            if (type == typeof(int)) return "Edm.Int32";
            if (type == typeof(bool)) return "Edm.Boolean";
            if (type == typeof(decimal)) return "Edm.Decimal";
            if (type == typeof(DateTime)) return "Edm.DateTime";
            if (type == typeof(byte[])) return "Edm.Binary";
            return "Edm.String";
        }

        /// <summary>A property value as the text of an Atom d:Property element.</summary>
        public static string ToText(object value)
        {
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (value is byte[]) return Convert.ToBase64String((byte[])value);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A date and time as a client sends it, kept as its clock value with no kind (as SQL Server's datetime keeps it).</summary>
        public static DateTime ParseDateTime(string text)
        {
            DateTime value = XmlConvert.ToDateTime(text.Trim(), XmlDateTimeSerializationMode.RoundtripKind);
            return DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
        }

        /// <summary>The text of an Atom d:Property element (null for m:null) as a value of the property's type.</summary>
        public static object FromText(string text, Type type)
        {
            if (text == null || type == typeof(string)) return text;
            if (type == typeof(DateTime)) return ParseDateTime(text);
            return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
        }

        /// <summary>A key or a row version as an OData URI literal: 5, X'…'.</summary>
        public static string ToUriLiteral(object value)
        {
            if (value == null) return "null";
            if (value is byte[]) return "X'" + BitConverter.ToString((byte[])value).Replace("-", "") + "'";
            return ToText(value);
        }
    }

    /// <summary>Orders and compares values as $filter and $orderby need: int and decimal with each other, nulls first.</summary>
    internal sealed class ODataComparer : IComparer<object>
    {
        public static readonly ODataComparer Instance = new ODataComparer();

        public int Compare(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            return CompareValues(a, b);
        }

        public static bool ValuesEqual(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;
            return CompareValues(a, b) == 0;
        }

        public static int CompareValues(object a, object b)
        {
            if ((a is int || a is decimal) && (b is int || b is decimal))
            {
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            }
            if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            throw ODataException.BadRequest("Operand types '{0}' and '{1}' can't be compared.", ODataValues.EdmTypeName(a.GetType()), ODataValues.EdmTypeName(b.GetType()));
        }
    }
}
