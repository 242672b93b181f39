// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's Atom
// format (feeds and entries written from implementation entities, entry properties and <uri> links
// read from request bodies) and its error XML, as WCF Data Services clients send and accept them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    internal static class ODataNamespaces
    {
        public const string Atom = "http://www.w3.org/2005/Atom";
        public const string Data = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        public const string Metadata = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        public const string Related = "http://schemas.microsoft.com/ado/2007/08/dataservices/related/";
        public const string Scheme = "http://schemas.microsoft.com/ado/2007/08/dataservices/scheme";
    }

    internal static class ODataErrors
    {
        /// <summary>The OData error document: &lt;error&gt;&lt;code/&gt;&lt;message xml:lang="en-US"&gt;…&lt;/message&gt;&lt;/error&gt;.</summary>
        public static byte[] ErrorXml(string message)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>"
                + "<error xmlns=\"" + ODataNamespaces.Metadata + "\"><code></code><message xml:lang=\"en-US\">"
                + message.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</message></error>";
            return new UTF8Encoding(false).GetBytes(xml);
        }

        /// <summary>The message of the innermost exception that has one (the store's own reason for refusing a save).</summary>
        public static string InnermostMessage(Exception e)
        {
            string message = null;
            for (Exception x = e; x != null; x = x.InnerException)
            {
                if (!string.IsNullOrEmpty(x.Message)) message = x.Message;
            }
            return message ?? e.GetType().FullName;
        }
    }

    /// <summary>Writes Atom feeds and entries of implementation entities.</summary>
    internal sealed class ODataAtomWriter
    {
        private static readonly string[] noExpand = new string[0];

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

        private static byte[] Document(Action<XmlWriter> write)
        {
            MemoryStream stream = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument(true);
                write(w);
                w.WriteEndDocument();
            }
            return stream.ToArray();
        }

        private void WriteRootNamespaces(XmlWriter w)
        {
            w.WriteAttributeString("xml", "base", null, baseUri);
            w.WriteAttributeString("xmlns", "d", null, ODataNamespaces.Data);
            w.WriteAttributeString("xmlns", "m", null, ODataNamespaces.Metadata);
        }

        /// <summary>A feed: title Seatings, id base+path, the entities with the navigation properties named in expand inline.</summary>
        public byte[] Feed(string title, string path, IEnumerable<object> entities, ICollection<string> expand)
        {
            return Document(w => WriteFeed(w, true, title, path, entities, expand));
        }

        public byte[] Entry(object entity, ICollection<string> expand)
        {
            return Document(w => WriteEntry(w, true, entity, expand));
        }

        private void WriteFeed(XmlWriter w, bool root, string title, string path, IEnumerable<object> entities, ICollection<string> expand)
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
            foreach (object entity in entities)
            {
                WriteEntry(w, false, entity, expand);
            }
            w.WriteEndElement();
        }

        private void WriteEntry(XmlWriter w, bool root, object entity, ICollection<string> expand)
        {
            ODataEntityType type = ODataEntityType.Of(entity);
            string edit = entitySetOf(type.ClrType) + type.KeyPredicate(entity);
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
                // A navigation property is written inline only when its own name is in expand, and
                // the entries and feeds written inline get no expand of their own, so at most one
                // level is expanded. WCF Data Services expands every segment of a path such as
                // Orders/Items.
                if (expand.Contains(nav.Name))
                {
                    w.WriteStartElement("inline", ODataNamespaces.Metadata);
                    if (nav.IsCollection)
                    {
                        WriteFeed(w, false, nav.Name, href, nav.GetItems(entity), noExpand);
                    }
                    else
                    {
                        object target = nav.GetValue(entity);
                        if (target != null)
                        {
                            WriteEntry(w, false, target, noExpand);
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
    }

    /// <summary>Reads request bodies: an Atom entry's properties, a $links request's &lt;uri&gt;.</summary>
    internal static class ODataAtomReader
    {
        private static XElement Load(byte[] body)
        {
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

        /// <summary>The properties of an entry's content (null for m:null), by name.</summary>
        public static List<KeyValuePair<string, string>> ReadProperties(byte[] body)
        {
            XNamespace atom = ODataNamespaces.Atom, m = ODataNamespaces.Metadata;
            List<KeyValuePair<string, string>> properties = new List<KeyValuePair<string, string>>();
            foreach (XElement property in Load(body).Elements(atom + "content").Elements(m + "properties").Elements())
            {
                XAttribute isNull = property.Attribute(m + "null");
                bool nil = isNull != null && XmlConvert.ToBoolean(isNull.Value.Trim());
                properties.Add(new KeyValuePair<string, string>(property.Name.LocalName, nil ? null : property.Value));
            }
            return properties;
        }

        /// <summary>The body of a $links request: &lt;uri&gt;$1&lt;/uri&gt; or &lt;uri&gt;http://…/Meals(3)&lt;/uri&gt;.</summary>
        public static string ReadUri(byte[] body)
        {
            return Load(body).Value.Trim();
        }
    }
}
