// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's Atom
// format (feeds and entries written from implementation entities, entries and <uri> links read from
// request bodies) and its error XML, as WCF Data Services clients send and accept them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    internal static class ODataNamespaces
    {
        public const string Atom = "http://www.w3.org/2005/Atom";
        public const string App = "http://www.w3.org/2007/app";
        public const string Data = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        public const string Metadata = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        public const string Related = "http://schemas.microsoft.com/ado/2007/08/dataservices/related/";
        public const string Scheme = "http://schemas.microsoft.com/ado/2007/08/dataservices/scheme";
        public const string Edmx = "http://schemas.microsoft.com/ado/2007/06/edmx";
    }

    internal static class ODataErrors
    {
        /// <summary>The OData error document: &lt;error&gt;&lt;code/&gt;&lt;message xml:lang="en-US"&gt;…&lt;/message&gt;&lt;/error&gt;.</summary>
        public static byte[] ErrorXml(string message)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>"
                + "<error xmlns=\"" + ODataNamespaces.Metadata + "\"><code></code><message xml:lang=\"en-US\">"
                + Escape(message ?? "") + "</message></error>";
            return new UTF8Encoding(false).GetBytes(xml);
        }

        private static string Escape(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    default:
                        // Characters XML can't carry at all (control characters) are left out.
                        if (c < 0x20 && c != '\t' && c != '\n' && c != '\r') break;
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>The message of the innermost exception that has one (the store's own reason for refusing a save).</summary>
        public static string InnermostMessage(Exception e)
        {
            string message = null;
            for (Exception x = e; x != null; x = x.InnerException)
            {
                if (x is TargetInvocationException || x is AggregateException) continue;
                if (!string.IsNullOrEmpty(x.Message)) message = x.Message;
            }
            return message ?? (e == null ? "" : e.GetType().FullName);
        }
    }

    /// <summary>Writes Atom feeds and entries of implementation entities.</summary>
    internal sealed class ODataAtomWriter
    {
        private readonly string baseUri;
        private readonly Func<Type, string> entitySetOf;
        private readonly string updated;

        /// <param name="baseUri">The service root, ending with "/": every href is relative to it.</param>
        /// <param name="entitySetOf">The entity set holding entities of an implementation type (for edit links).</param>
        public ODataAtomWriter(string baseUri, Func<Type, string> entitySetOf)
        {
            this.baseUri = baseUri;
            this.entitySetOf = entitySetOf;
            updated = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
        }

        private static XmlWriter CreateWriter(Stream stream)
        {
            return XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = false, CloseOutput = false });
        }

        private void WriteRootNamespaces(XmlWriter w)
        {
            w.WriteAttributeString("xml", "base", null, baseUri);
            w.WriteAttributeString("xmlns", "d", null, ODataNamespaces.Data);
            w.WriteAttributeString("xmlns", "m", null, ODataNamespaces.Metadata);
        }

        /// <summary>A feed: title Seatings, id base+path, the entities with the expanded links inline.</summary>
        public byte[] Feed(string title, string path, IEnumerable<object> entities, ODataExpand expand, long? count)
        {
            MemoryStream stream = new MemoryStream();
            using (XmlWriter w = CreateWriter(stream))
            {
                w.WriteStartDocument(true);
                WriteFeed(w, true, title, path, entities, expand, count);
                w.WriteEndDocument();
            }
            return stream.ToArray();
        }

        public byte[] Entry(object entity, ODataExpand expand)
        {
            MemoryStream stream = new MemoryStream();
            using (XmlWriter w = CreateWriter(stream))
            {
                w.WriteStartDocument(true);
                WriteEntry(w, true, entity, expand);
                w.WriteEndDocument();
            }
            return stream.ToArray();
        }

        private void WriteFeed(XmlWriter w, bool root, string title, string path, IEnumerable<object> entities, ODataExpand expand, long? count)
        {
            w.WriteStartElement("feed", ODataNamespaces.Atom);
            if (root) WriteRootNamespaces(w);
            w.WriteStartElement("title", ODataNamespaces.Atom);
            w.WriteAttributeString("type", "text");
            w.WriteString(title);
            w.WriteEndElement();
            w.WriteElementString("id", ODataNamespaces.Atom, baseUri + path);
            w.WriteElementString("updated", ODataNamespaces.Atom, updated);
            w.WriteStartElement("link", ODataNamespaces.Atom);
            w.WriteAttributeString("rel", "self");
            w.WriteAttributeString("title", title);
            w.WriteAttributeString("href", path);
            w.WriteEndElement();
            if (count.HasValue)
            {
                w.WriteElementString("count", ODataNamespaces.Metadata, count.Value.ToString(CultureInfo.InvariantCulture));
            }
            foreach (object entity in entities)
            {
                WriteEntry(w, false, entity, expand);
            }
            w.WriteEndElement();
        }

        private string EditLink(object entity, ODataEntityType type)
        {
            return entitySetOf(type.ClrType) + type.KeyPredicate(entity);
        }

        private void WriteEntry(XmlWriter w, bool root, object entity, ODataExpand expand)
        {
            ODataEntityType type = ODataEntityType.Of(entity);
            string edit = EditLink(entity, type);
            w.WriteStartElement("entry", ODataNamespaces.Atom);
            if (root) WriteRootNamespaces(w);
            string etag = type.GetETag(entity);
            if (etag != null)
            {
                w.WriteAttributeString("etag", ODataNamespaces.Metadata, etag);
            }
            w.WriteElementString("id", ODataNamespaces.Atom, baseUri + edit);
            w.WriteStartElement("title", ODataNamespaces.Atom);
            w.WriteAttributeString("type", "text");
            w.WriteEndElement();
            w.WriteElementString("updated", ODataNamespaces.Atom, updated);
            w.WriteStartElement("author", ODataNamespaces.Atom);
            w.WriteStartElement("name", ODataNamespaces.Atom);
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteStartElement("link", ODataNamespaces.Atom);
            w.WriteAttributeString("rel", "edit");
            w.WriteAttributeString("title", type.Name);
            w.WriteAttributeString("href", edit);
            w.WriteEndElement();
            foreach (ODataNavigationProperty nav in type.NavigationProperties)
            {
                string href = edit + "/" + nav.Name;
                w.WriteStartElement("link", ODataNamespaces.Atom);
                w.WriteAttributeString("rel", ODataNamespaces.Related + nav.Name);
                w.WriteAttributeString("type", nav.IsCollection ? "application/atom+xml;type=feed" : "application/atom+xml;type=entry");
                w.WriteAttributeString("title", nav.Name);
                w.WriteAttributeString("href", href);
                ODataExpand child;
                if (expand != null && expand.Children.TryGetValue(nav.Name, out child))
                {
                    w.WriteStartElement("inline", ODataNamespaces.Metadata);
                    if (nav.IsCollection)
                    {
                        WriteFeed(w, false, nav.Name, href, nav.GetItems(entity), child, null);
                    }
                    else
                    {
                        object target = nav.GetValue(entity);
                        if (target != null)
                        {
                            WriteEntry(w, false, target, child);
                        }
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteStartElement("category", ODataNamespaces.Atom);
            w.WriteAttributeString("term", type.FullName);
            w.WriteAttributeString("scheme", ODataNamespaces.Scheme);
            w.WriteEndElement();
            w.WriteStartElement("content", ODataNamespaces.Atom);
            w.WriteAttributeString("type", "application/xml");
            w.WriteStartElement("properties", ODataNamespaces.Metadata);
            foreach (ODataScalarProperty p in type.ScalarProperties)
            {
                WriteProperty(w, p, p.GetValue(entity));
            }
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private static void WriteProperty(XmlWriter w, ODataScalarProperty p, object value)
        {
            w.WriteStartElement(p.Name, ODataNamespaces.Data);
            if (p.EdmType != "Edm.String")
            {
                w.WriteAttributeString("type", ODataNamespaces.Metadata, p.EdmType);
            }
            if (value == null)
            {
                w.WriteAttributeString("null", ODataNamespaces.Metadata, "true");
            }
            else
            {
                w.WriteString(ODataValues.ToText(value));
            }
            w.WriteEndElement();
        }

        /// <summary>One property of an entity: GET Seatings(5)/Table.</summary>
        public byte[] Property(ODataScalarProperty p, object value)
        {
            MemoryStream stream = new MemoryStream();
            using (XmlWriter w = CreateWriter(stream))
            {
                w.WriteStartDocument(true);
                w.WriteStartElement("d", p.Name, ODataNamespaces.Data);
                w.WriteAttributeString("xmlns", "m", null, ODataNamespaces.Metadata);
                if (p.EdmType != "Edm.String") w.WriteAttributeString("type", ODataNamespaces.Metadata, p.EdmType);
                if (value == null) w.WriteAttributeString("null", ODataNamespaces.Metadata, "true");
                else w.WriteString(ODataValues.ToText(value));
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return stream.ToArray();
        }

        /// <summary>GET …/$links/Nav: one &lt;uri&gt; or a &lt;links&gt; list.</summary>
        public byte[] Links(IEnumerable<object> entities, bool single)
        {
            MemoryStream stream = new MemoryStream();
            using (XmlWriter w = CreateWriter(stream))
            {
                w.WriteStartDocument(true);
                if (!single) w.WriteStartElement("links", ODataNamespaces.Data);
                foreach (object entity in entities)
                {
                    w.WriteElementString("uri", ODataNamespaces.Data, baseUri + EditLink(entity, ODataEntityType.Of(entity)));
                }
                if (!single) w.WriteEndElement();
                w.WriteEndDocument();
            }
            return stream.ToArray();
        }

        /// <summary>The AtomPub service document listing the entity sets.</summary>
        public byte[] ServiceDocument(IEnumerable<string> entitySets)
        {
            MemoryStream stream = new MemoryStream();
            using (XmlWriter w = CreateWriter(stream))
            {
                w.WriteStartDocument(true);
                w.WriteStartElement("service", ODataNamespaces.App);
                w.WriteAttributeString("xml", "base", null, baseUri);
                w.WriteAttributeString("xmlns", "atom", null, ODataNamespaces.Atom);
                w.WriteStartElement("workspace", ODataNamespaces.App);
                w.WriteElementString("title", ODataNamespaces.Atom, "Default");
                foreach (string set in entitySets)
                {
                    w.WriteStartElement("collection", ODataNamespaces.App);
                    w.WriteAttributeString("href", set);
                    w.WriteElementString("title", ODataNamespaces.Atom, set);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return stream.ToArray();
        }
    }

    /// <summary>An Atom entry of a request body: its properties (null for m:null) and its links to other entities.</summary>
    internal sealed class ODataAtomEntry
    {
        public readonly List<KeyValuePair<string, string>> Properties = new List<KeyValuePair<string, string>>();
        public readonly List<KeyValuePair<string, string>> Links = new List<KeyValuePair<string, string>>();

        private static XElement Load(byte[] body)
        {
            if (body == null || body.Length == 0)
            {
                throw ODataException.BadRequest("Error processing request stream. The request body is empty.");
            }
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(new MemoryStream(body), settings))
                {
                    return XElement.Load(reader);
                }
            }
            catch (XmlException e)
            {
                throw ODataException.BadRequest("Error processing request stream. The request body is not valid XML: {0}", e.Message);
            }
        }

        public static ODataAtomEntry Read(byte[] body)
        {
            XElement root = Load(body);
            XNamespace atom = ODataNamespaces.Atom, m = ODataNamespaces.Metadata;
            if (root.Name != atom + "entry")
            {
                throw ODataException.BadRequest("Error processing request stream. An Atom entry was expected, not '{0}'.", root.Name.LocalName);
            }
            ODataAtomEntry entry = new ODataAtomEntry();
            IEnumerable<XElement> propertyLists = root.Elements(m + "properties")
                .Concat(root.Elements(atom + "content").Elements(m + "properties"));
            foreach (XElement property in propertyLists.Elements())
            {
                XAttribute isNull = property.Attribute(m + "null");
                bool nil = isNull != null && XmlConvert.ToBoolean(isNull.Value.Trim());
                entry.Properties.Add(new KeyValuePair<string, string>(property.Name.LocalName, nil ? null : property.Value));
            }
            foreach (XElement link in root.Elements(atom + "link"))
            {
                string rel = (string)link.Attribute("rel");
                string href = (string)link.Attribute("href");
                if (rel == null || !rel.StartsWith(ODataNamespaces.Related, StringComparison.Ordinal) || href == null)
                {
                    continue;
                }
                if (link.Element(m + "inline") != null)
                {
                    throw new ODataException(501, "Deep inserts (entries inline in a request) are not supported.");
                }
                entry.Links.Add(new KeyValuePair<string, string>(rel.Substring(ODataNamespaces.Related.Length), href));
            }
            return entry;
        }

        /// <summary>The body of a $links request: &lt;uri&gt;http://…/Meals(3)&lt;/uri&gt;.</summary>
        public static string ReadUri(byte[] body)
        {
            XElement root = Load(body);
            if (root.Name.LocalName != "uri")
            {
                throw ODataException.BadRequest("Error processing request stream. A <uri> element was expected, not '{0}'.", root.Name.LocalName);
            }
            return root.Value.Trim();
        }
    }
}
