// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's view of
// the server's Entity Framework entity types (scalar and navigation properties found by reflection on
// the EdmScalarProperty / EdmRelationshipNavigationProperty attributes), and the conversion of their
// values to and from the text of the Atom format and of URI literals.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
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

        public ODataException(int statusCode, string message, Exception inner) : base(message, inner)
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
        public bool AllowsNull;
        public string EdmType;
        public bool IsKey;
        public bool IsConcurrencyToken;

        public object GetValue(object entity)
        {
            return Property.GetValue(entity, null);
        }

        public void SetValue(object entity, object value)
        {
            if (value == null && !AllowsNull)
            {
                throw ODataException.BadRequest("Error processing request stream. The property '{0}' of type '{1}' cannot be set to null.", Name, EdmType);
            }
            try
            {
                Property.SetValue(entity, value, null);
            }
            catch (TargetInvocationException e)
            {
                throw new ODataException(400, ODataErrors.InnermostMessage(e), e);
            }
        }
    }

    internal sealed class ODataNavigationProperty
    {
        public PropertyInfo Property;
        public string Name;
        public bool IsCollection;
        /// <summary>The entity type at the other end (the element type of a collection).</summary>
        public Type TargetType;

        public object GetValue(object entity)
        {
            return Property.GetValue(entity, null);
        }

        public IEnumerable<object> GetItems(object entity)
        {
            IEnumerable items = GetValue(entity) as IEnumerable;
            return items == null ? Enumerable.Empty<object>() : items.Cast<object>().ToList();
        }

        public void SetReference(object entity, object target)
        {
            if (IsCollection)
            {
                throw ODataException.BadRequest("The navigation property '{0}' is a collection; it can't be set to a single entity.", Name);
            }
            try
            {
                Property.SetValue(entity, target, null);
            }
            catch (TargetInvocationException e)
            {
                throw new ODataException(400, ODataErrors.InnermostMessage(e), e);
            }
        }

        public void AddToCollection(object entity, object item)
        {
            InvokeCollectionMethod(entity, "Add", item);
        }

        public void RemoveFromCollection(object entity, object item)
        {
            InvokeCollectionMethod(entity, "Remove", item);
        }

        private void InvokeCollectionMethod(object entity, string methodName, object item)
        {
            if (!IsCollection)
            {
                throw ODataException.BadRequest("The navigation property '{0}' is not a collection.", Name);
            }
            object collection = GetValue(entity);
            MethodInfo method = collection == null ? null : collection.GetType().GetMethod(methodName, new[] { TargetType });
            if (method == null)
            {
                throw new ODataException(405, string.Format(CultureInfo.InvariantCulture, "The collection '{0}' can't be changed.", Name));
            }
            try
            {
                method.Invoke(collection, new[] { item });
            }
            catch (TargetInvocationException e)
            {
                throw new ODataException(400, ODataErrors.InnermostMessage(e), e);
            }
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
            Name = typeAttribute != null && !string.IsNullOrEmpty(typeAttribute.Name) ? typeAttribute.Name : type.Name;
            string ns = typeAttribute != null && !string.IsNullOrEmpty(typeAttribute.NamespaceName) ? typeAttribute.NamespaceName : type.Namespace;
            FullName = string.IsNullOrEmpty(ns) ? Name : ns + "." + Name;

            List<ODataScalarProperty> scalars = new List<ODataScalarProperty>();
            List<ODataNavigationProperty> navigations = new List<ODataNavigationProperty>();
            IEnumerable<PropertyInfo> properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0)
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
                        AllowsNull = !property.PropertyType.IsValueType || Nullable.GetUnderlyingType(property.PropertyType) != null,
                        EdmType = ODataValues.EdmTypeName(valueType),
                        IsKey = scalar.EntityKeyProperty,
                        // LightSwitch's intrinsic tables carry their concurrency token in RowVersion.
                        IsConcurrencyToken = property.Name == "RowVersion" && valueType == typeof(byte[]),
                    };
                    scalars.Add(p);
                    if (p.IsKey && Key == null)
                    {
                        Key = p;
                    }
                    continue;
                }
                if (Attribute.IsDefined(property, typeof(EdmRelationshipNavigationPropertyAttribute), true))
                {
                    Type elementType = CollectionElementType(property.PropertyType);
                    navigations.Add(new ODataNavigationProperty
                    {
                        Property = property,
                        Name = property.Name,
                        IsCollection = elementType != null,
                        TargetType = elementType ?? property.PropertyType,
                    });
                }
            }
            if (Key == null)
            {
                Key = scalars.FirstOrDefault(p => p.Name == "Id");
            }
            ScalarProperties = scalars;
            NavigationProperties = navigations;
        }

        private static Type CollectionElementType(Type type)
        {
            if (type == typeof(string) || type == typeof(byte[]))
            {
                return null;
            }
            foreach (Type i in new[] { type }.Concat(type.GetInterfaces()))
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                {
                    return i.GetGenericArguments()[0];
                }
            }
            return null;
        }

        public ODataScalarProperty FindScalar(string name)
        {
            return ScalarProperties.FirstOrDefault(p => p.Name == name);
        }

        public ODataNavigationProperty FindNavigation(string name)
        {
            return NavigationProperties.FirstOrDefault(p => p.Name == name);
        }

        public bool HasConcurrencyToken
        {
            get { return ScalarProperties.Any(p => p.IsConcurrencyToken); }
        }

        /// <summary>The entity's ETag, W/"X'0000000000000FA1'", or null when the type has no concurrency token.</summary>
        public string GetETag(object entity)
        {
            List<string> parts = new List<string>();
            foreach (ODataScalarProperty p in ScalarProperties.Where(s => s.IsConcurrencyToken))
            {
                parts.Add(ODataValues.ToUriLiteral(p.GetValue(entity)));
            }
            return parts.Count == 0 ? null : "W/\"" + string.Join(",", parts) + "\"";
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

    internal static class ODataValues
    {
        public static string EdmTypeName(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return "Edm.String";
            if (type == typeof(int)) return "Edm.Int32";
            if (type == typeof(long)) return "Edm.Int64";
            if (type == typeof(short)) return "Edm.Int16";
            if (type == typeof(byte)) return "Edm.Byte";
            if (type == typeof(sbyte)) return "Edm.SByte";
            if (type == typeof(bool)) return "Edm.Boolean";
            if (type == typeof(decimal)) return "Edm.Decimal";
            if (type == typeof(double)) return "Edm.Double";
            if (type == typeof(float)) return "Edm.Single";
            if (type == typeof(DateTime)) return "Edm.DateTime";
            if (type == typeof(DateTimeOffset)) return "Edm.DateTimeOffset";
            if (type == typeof(TimeSpan)) return "Edm.Time";
            if (type == typeof(Guid)) return "Edm.Guid";
            if (type == typeof(byte[])) return "Edm.Binary";
            return "Edm.String";
        }

        /// <summary>A property value as the text of an Atom d:Property element.</summary>
        public static string ToText(object value)
        {
            if (value == null) return null;
            if (value is string) return (string)value;
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is int) return XmlConvert.ToString((int)value);
            if (value is long) return XmlConvert.ToString((long)value);
            if (value is short) return XmlConvert.ToString((short)value);
            if (value is byte) return XmlConvert.ToString((byte)value);
            if (value is sbyte) return XmlConvert.ToString((sbyte)value);
            if (value is decimal) return XmlConvert.ToString((decimal)value);
            if (value is double) return XmlConvert.ToString((double)value);
            if (value is float) return XmlConvert.ToString((float)value);
            if (value is DateTime) return FormatDateTime((DateTime)value);
            if (value is DateTimeOffset) return XmlConvert.ToString((DateTimeOffset)value);
            if (value is TimeSpan) return XmlConvert.ToString((TimeSpan)value);
            if (value is Guid) return ((Guid)value).ToString();
            if (value is byte[]) return Convert.ToBase64String((byte[])value);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static string FormatDateTime(DateTime value)
        {
            string text = value.ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (value.Kind == DateTimeKind.Utc) return text + "Z";
            if (value.Kind == DateTimeKind.Local) return text + value.ToString("zzz", CultureInfo.InvariantCulture);
            return text;
        }

        /// <summary>A date and time as a client sends it, kept as its clock value with no kind (as SQL Server's datetime keeps it).</summary>
        public static DateTime ParseDateTime(string text)
        {
            DateTime value = XmlConvert.ToDateTime(text.Trim(), XmlDateTimeSerializationMode.RoundtripKind);
            return DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
        }

        /// <summary>The text of an Atom d:Property element as a value of the property's type.</summary>
        public static object FromText(string text, Type type, string propertyName)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (t == typeof(string)) return text;
                string s = text.Trim();
                if (t == typeof(bool)) return XmlConvert.ToBoolean(s);
                if (t == typeof(int)) return XmlConvert.ToInt32(s);
                if (t == typeof(long)) return XmlConvert.ToInt64(s);
                if (t == typeof(short)) return XmlConvert.ToInt16(s);
                if (t == typeof(byte)) return XmlConvert.ToByte(s);
                if (t == typeof(sbyte)) return XmlConvert.ToSByte(s);
                if (t == typeof(decimal)) return XmlConvert.ToDecimal(s);
                if (t == typeof(double)) return XmlConvert.ToDouble(s);
                if (t == typeof(float)) return XmlConvert.ToSingle(s);
                if (t == typeof(DateTime)) return ParseDateTime(s);
                if (t == typeof(DateTimeOffset)) return XmlConvert.ToDateTimeOffset(s);
                if (t == typeof(TimeSpan)) return XmlConvert.ToTimeSpan(s);
                if (t == typeof(Guid)) return new Guid(s);
                if (t == typeof(byte[])) return Convert.FromBase64String(s);
                return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                if (e is ODataException) throw;
                throw ODataException.BadRequest("Error processing request stream. The value '{0}' of the property '{1}' is not a valid {2}.", text, propertyName, EdmTypeName(t));
            }
        }

        /// <summary>A value as an OData URI literal: 5, 5L, 'text', datetime'…', X'…'.</summary>
        public static string ToUriLiteral(object value)
        {
            if (value == null) return "null";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is long) return XmlConvert.ToString((long)value) + "L";
            if (value is decimal) return XmlConvert.ToString((decimal)value) + "M";
            if (value is double) return XmlConvert.ToString((double)value) + "D";
            if (value is float) return XmlConvert.ToString((float)value) + "f";
            if (value is DateTime) return "datetime'" + FormatDateTime((DateTime)value) + "'";
            if (value is DateTimeOffset) return "datetimeoffset'" + XmlConvert.ToString((DateTimeOffset)value) + "'";
            if (value is TimeSpan) return "time'" + XmlConvert.ToString((TimeSpan)value) + "'";
            if (value is Guid) return "guid'" + value + "'";
            if (value is byte[])
            {
                StringBuilder hex = new StringBuilder("X'");
                foreach (byte b in (byte[])value) hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
                return hex.Append("'").ToString();
            }
            return ToText(value);
        }

        /// <summary>Converts a parsed literal to the type of the property it is compared with or assigned to (a key).</summary>
        public static object ConvertLiteral(object value, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || t.IsInstanceOfType(value)) return value;
            if (ODataComparer.IsNumeric(value) && (t.IsPrimitive || t == typeof(decimal)))
            {
                return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
            }
            return value;
        }
    }

    /// <summary>Orders and compares values as $filter and $orderby need: numbers across their types, nulls first.</summary>
    internal sealed class ODataComparer : IComparer<object>
    {
        public static readonly ODataComparer Instance = new ODataComparer();

        public static bool IsNumeric(object v)
        {
            return v is int || v is long || v is short || v is byte || v is sbyte || v is decimal || v is double || v is float
                || v is uint || v is ushort || v is ulong;
        }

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
            if (IsNumeric(a) && IsNumeric(b))
            {
                if (a is double || a is float || b is double || b is float)
                {
                    return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
                }
                if (a is decimal || b is decimal || a is ulong || b is ulong)
                {
                    return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
                }
                return Convert.ToInt64(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToInt64(b, CultureInfo.InvariantCulture));
            }
            if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
            if (a is bool && b is bool) return ((bool)a).CompareTo((bool)b);
            if (a is DateTime && b is DateTime) return ((DateTime)a).Ticks.CompareTo(((DateTime)b).Ticks);
            if (a is DateTimeOffset && b is DateTimeOffset) return ((DateTimeOffset)a).CompareTo((DateTimeOffset)b);
            if (a is TimeSpan && b is TimeSpan) return ((TimeSpan)a).CompareTo((TimeSpan)b);
            if (a is Guid && b is Guid) return ((Guid)a).CompareTo((Guid)b);
            if (a is byte[] && b is byte[])
            {
                byte[] x = (byte[])a, y = (byte[])b;
                for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
                {
                    if (x[i] != y[i]) return x[i].CompareTo(y[i]);
                }
                return x.Length.CompareTo(y.Length);
            }
            throw ODataException.BadRequest("Operand types '{0}' and '{1}' can't be compared.", ODataValues.EdmTypeName(a.GetType()), ODataValues.EdmTypeName(b.GetType()));
        }
    }
}
