// Stands in for SQL Server, the LightSwitch intrinsic database: the tables' definitions
// (columns, nullability, identity, rowversion, foreign keys), read from the store schema (SSDL).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SqlServerStandIn
{
    public sealed class Column
    {
        public string Name { get; internal set; }
        /// <summary>The store type: int, nvarchar, rowversion, ...</summary>
        public string Type { get; internal set; }
        public bool Nullable { get; internal set; }
        public bool IsIdentity { get; internal set; }
        public bool IsRowVersion { get; internal set; }
        /// <summary>For strings and binaries; null when unlimited.</summary>
        public int? MaxLength { get; internal set; }
        public bool IsGenerated { get { return IsIdentity || IsRowVersion; } }
    }

    public sealed class Table
    {
        public string Name { get; internal set; }
        public string Schema { get; internal set; }
        public IList<Column> Columns { get; internal set; }
        public Column Key { get; internal set; }
        public Column RowVersion { get; internal set; }
        /// <summary>
        /// Names are compared with exact case here and in GetTable, whereas SQL Server under its
        /// default case-insensitive collation also matches names written in another case.
        /// </summary>
        public Column GetColumn(string name) { return Columns.FirstOrDefault(c => c.Name == name); }
        public override string ToString() { return Schema + "." + Name; }
    }

    /// <summary>A foreign key: Dependent.DependentColumn refers to Principal.PrincipalColumn.</summary>
    public sealed class ForeignKey
    {
        public string Name { get; internal set; }
        public Table Principal { get; internal set; }
        public Column PrincipalColumn { get; internal set; }
        public Table Dependent { get; internal set; }
        public Column DependentColumn { get; internal set; }
    }

    public sealed class DatabaseSchema
    {
        /// <summary>Principal tables before the tables that refer to them.</summary>
        public IList<Table> Tables { get; private set; }
        public IList<ForeignKey> ForeignKeys { get; private set; }

        public Table GetTable(string name)
        {
            var table = Tables.FirstOrDefault(t => t.Name == name);
            if (table == null)
                throw new SqlException(208, "Invalid object name '" + name + "'.");
            return table;
        }

        /// <summary>Reads the tables and foreign keys from an SSDL document (EF4 store schema).</summary>
        public static DatabaseSchema FromSsdl(string ssdl)
        {
            XElement root = XElement.Parse(ssdl);
            XNamespace ns = root.Name.Namespace;
            string prefix = (string)root.Attribute("Namespace") + ".";
            string alias = (string)root.Attribute("Alias");
            Func<string, string> local = n => n.StartsWith(prefix) ? n.Substring(prefix.Length)
                : alias != null && n.StartsWith(alias + ".") ? n.Substring(alias.Length + 1) : n;
            XElement container = root.Element(ns + "EntityContainer");

            var tables = new List<Table>();
            var tableOfSet = new Dictionary<string, Table>();
            foreach (XElement set in container.Elements(ns + "EntitySet"))
            {
                string typeName = local((string)set.Attribute("EntityType"));
                XElement type = root.Elements(ns + "EntityType").Single(t => (string)t.Attribute("Name") == typeName);
                var columns = type.Elements(ns + "Property").Select(p => new Column
                {
                    Name = (string)p.Attribute("Name"),
                    Type = (string)p.Attribute("Type"),
                    Nullable = (string)p.Attribute("Nullable") != "false",
                    IsIdentity = (string)p.Attribute("StoreGeneratedPattern") == "Identity",
                    IsRowVersion = (string)p.Attribute("Type") == "rowversion" || (string)p.Attribute("Type") == "timestamp",
                    MaxLength = (int?)p.Attribute("MaxLength"),
                }).ToList();
                // Only the first PropertyRef of the key is read, so every table gets a one-column
                // key; SQL Server also allows keys made of several columns.
                string key = (string)type.Element(ns + "Key").Element(ns + "PropertyRef").Attribute("Name");
                var table = new Table
                {
                    Name = (string)set.Attribute("Table") ?? (string)set.Attribute("Name"),
                    Schema = (string)set.Attribute("Schema") ?? "dbo",
                    Columns = columns,
                    Key = columns.Single(c => c.Name == key),
                    RowVersion = columns.FirstOrDefault(c => c.IsRowVersion),
                };
                tables.Add(table);
                tableOfSet[(string)set.Attribute("Name")] = table;
            }

            var foreignKeys = new List<ForeignKey>();
            foreach (XElement set in container.Elements(ns + "AssociationSet"))
            {
                string associationName = local((string)set.Attribute("Association"));
                XElement association = root.Elements(ns + "Association").Single(a => (string)a.Attribute("Name") == associationName);
                XElement constraint = association.Element(ns + "ReferentialConstraint");
                if (constraint == null)
                    continue;
                Func<XElement, Table> tableOf = end => tableOfSet[(string)set.Elements(ns + "End")
                    .Single(e => (string)e.Attribute("Role") == (string)end.Attribute("Role")).Attribute("EntitySet")];
                XElement principal = constraint.Element(ns + "Principal"), dependent = constraint.Element(ns + "Dependent");
                Table principalTable = tableOf(principal), dependentTable = tableOf(dependent);
                foreignKeys.Add(new ForeignKey
                {
                    Name = (string)set.Attribute("Name"),
                    Principal = principalTable,
                    PrincipalColumn = principalTable.GetColumn((string)principal.Element(ns + "PropertyRef").Attribute("Name")),
                    Dependent = dependentTable,
                    DependentColumn = dependentTable.GetColumn((string)dependent.Element(ns + "PropertyRef").Attribute("Name")),
                });
            }

            // Order the tables so that each comes after the tables its foreign keys refer to.
            var ordered = new List<Table>();
            while (ordered.Count < tables.Count)
            {
                Table next = tables.FirstOrDefault(t => !ordered.Contains(t) && foreignKeys.All(k =>
                    k.Dependent != t || k.Principal == t || ordered.Contains(k.Principal)));
                ordered.Add(next ?? tables.First(t => !ordered.Contains(t)));
            }
            return new DatabaseSchema { Tables = ordered, ForeignKeys = foreignKeys };
        }
    }
}
