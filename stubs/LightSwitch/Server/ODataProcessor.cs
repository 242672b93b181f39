// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's request
// processing, over the entity sets and SaveChanges of one LightSwitch data service per request (per
// changeset in a $batch): queries with $filter/$orderby/$top/$skip/$expand, key lookups, navigation,
// inserts, merges, deletes and links.
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.LightSwitch.Details;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    internal enum ODataTargetKind
    {
        Collection,
        Entity,
        Property,
        PropertyValue,
        Count,
    }

    /// <summary>What a resource path names: Seatings, Seatings(5), Seatings(5)/ChairOneMeal, Meals(1)/$links/Seatings1, …</summary>
    internal sealed class ODataTarget
    {
        public ODataTargetKind Kind;
        /// <summary>The entity set of the entities (Collection, Entity).</summary>
        public string EntitySet;
        public ODataEntityType Type;
        public List<object> Items;
        /// <summary>The implementation entity; null for a navigation reference that is empty.</summary>
        public object Entity;
        /// <summary>The LightSwitch entity, when the entity was reached through its entity set.</summary>
        public IEntityObject EntityObject;
        /// <summary>The entity and navigation property this target was reached through.</summary>
        public object Parent;
        public ODataNavigationProperty Navigation;
        public bool IsLinks;
        public ODataScalarProperty Property;
        /// <summary>The path relative to the service root (feed ids and self links).</summary>
        public string Path;
        /// <summary>The last segment's name (feed titles).</summary>
        public string Name;
    }

    /// <summary>One LightSwitch data service and what the endpoint knows of its entity sets.</summary>
    internal sealed class ODataSession
    {
        private readonly Dictionary<string, Type> contextSets;

        public ODataSession(IDataService service, Dictionary<string, Type> contextSets)
        {
            if (service == null)
            {
                throw new ODataException(500, "CreateDataService() returned no data service.");
            }
            Service = service;
            this.contextSets = contextSets;
        }

        public IDataService Service { get; private set; }

        public IEnumerable<string> EntitySetNames
        {
            get { return Service.Details.EntitySets.Select(s => s.Name).ToList(); }
        }

        public IEntitySet FindSet(string name)
        {
            return Service.Details.EntitySets.FirstOrDefault(s => s.Name == name);
        }

        public List<IEntityObject> GetObjects(string setName, string[] includes)
        {
            IEntitySet set = FindSet(setName);
            if (set == null) throw ODataException.NotFound(setName);
            return set.GetEntities(includes ?? new string[0]).ToList();
        }

        public static object Impl(IEntityObject o)
        {
            return o.Details.Implementation;
        }

        /// <summary>The implementation type of an entity set, from the ObjectContext's ObjectSet properties or an entity of the set.</summary>
        public ODataEntityType TypeOfSet(string setName, IEnumerable<IEntityObject> objects)
        {
            Type type;
            if (contextSets.TryGetValue(setName, out type)) return ODataEntityType.Get(type);
            IEntityObject first = objects == null ? null : objects.FirstOrDefault();
            return first == null ? null : ODataEntityType.Of(Impl(first));
        }

        public string SetOfType(Type implementationType)
        {
            foreach (KeyValuePair<string, Type> set in contextSets)
            {
                if (set.Value == implementationType) return set.Key;
            }
            foreach (KeyValuePair<string, Type> set in contextSets)
            {
                if (set.Value.IsAssignableFrom(implementationType)) return set.Key;
            }
            string name = ODataEntityType.Get(implementationType).Name;
            IEntitySet byName = Service.Details.EntitySets.FirstOrDefault(s => s.EntityType != null && s.EntityType.Name == name);
            if (byName != null) return byName.Name;
            throw new ODataException(500, "No entity set holds entities of type '" + implementationType.FullName + "'.");
        }

        public IEntityObject FindObject(object implementation)
        {
            foreach (IEntitySet set in Service.Details.EntitySets)
            {
                foreach (IEntityObject o in set.GetEntities())
                {
                    if (ReferenceEquals(Impl(o), implementation)) return o;
                }
            }
            return null;
        }

        /// <summary>The entity of the set with the key, or null.</summary>
        public object Lookup(string setName, object key)
        {
            List<IEntityObject> objects = GetObjects(setName, null);
            ODataEntityType type = TypeOfSet(setName, objects);
            return type == null ? null : objects.Select(Impl).FirstOrDefault(e => ODataComparer.ValuesEqual(type.GetKey(e), key));
        }
    }

    internal sealed class ODataProcessor
    {
        private const string AtomFeed = "application/atom+xml;type=feed;charset=utf-8";
        private const string AtomEntry = "application/atom+xml;type=entry;charset=utf-8";
        private const string Xml = "application/xml;charset=utf-8";

        private static readonly string[] knownOptions = { "$filter", "$orderby", "$top", "$skip", "$expand", "$inlinecount", "$select", "$format", "$skiptoken", "$callback" };

        private readonly Func<IDataService> createDataService;
        private readonly Type contextType;
        private readonly Dictionary<string, Type> contextSets;

        public ODataProcessor(Func<IDataService> createDataService, Type contextType)
        {
            this.createDataService = createDataService;
            this.contextType = contextType;
            contextSets = ContextEntitySets(contextType);
        }

        /// <summary>Entity set name to implementation type, from the ObjectContext's ObjectSet&lt;T&gt; properties.</summary>
        private static Dictionary<string, Type> ContextEntitySets(Type contextType)
        {
            Dictionary<string, Type> sets = new Dictionary<string, Type>(StringComparer.Ordinal);
            if (contextType == null) return sets;
            foreach (PropertyInfo p in contextType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = p.PropertyType;
                if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(ObjectSet<>) || t.GetGenericTypeDefinition() == typeof(IObjectSet<>)))
                {
                    sets[p.Name] = t.GetGenericArguments()[0];
                }
            }
            return sets;
        }

        private ODataSession NewSession()
        {
            return new ODataSession(createDataService(), contextSets);
        }

        public ODataResponse Process(ODataRequest request)
        {
            try
            {
                return Dispatch(request);
            }
            catch (Exception e)
            {
                return ODataResponse.FromException(e, 500);
            }
        }

        private ODataResponse Dispatch(ODataRequest request)
        {
            string method = request.EffectiveMethod;
            string path = request.ResourcePath ?? "";
            if (path == "$batch")
            {
                if (method != "POST") throw new ODataException(405, "$batch takes POST only.");
                return ProcessBatch(request);
            }
            if (path == "" || path == "$metadata")
            {
                if (method != "GET") throw new ODataException(405, "The service document and $metadata take GET only.");
                return path == "" ? ServiceDocument(request) : Metadata();
            }
            switch (method)
            {
                case "GET":
                    return ProcessQuery(request, NewSession());
                case "POST":
                case "PUT":
                case "MERGE":
                case "PATCH":
                case "DELETE":
                    object result = ProcessChangeSet(new List<ODataRequest> { request });
                    List<ODataResponse> responses = result as List<ODataResponse>;
                    return responses == null ? (ODataResponse)result : responses[0];
                default:
                    throw new ODataException(405, "The method '" + method + "' is not supported.");
            }
        }

        private ODataResponse ServiceDocument(ODataRequest request)
        {
            ODataSession session = NewSession();
            ODataAtomWriter writer = new ODataAtomWriter(request.BaseUri, session.SetOfType);
            return new ODataResponse(200) { ContentType = "application/atomsvc+xml;charset=utf-8", Body = writer.ServiceDocument(session.EntitySetNames) };
        }

        /// <summary>$metadata: the conceptual model the ObjectContext's assembly embeds (*.csdl), in an edmx:DataServices wrapper.</summary>
        private ODataResponse Metadata()
        {
            Assembly assembly = contextType == null ? null : contextType.Assembly;
            string resource = assembly == null ? null : assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".csdl", StringComparison.OrdinalIgnoreCase));
            if (resource == null)
            {
                throw new ODataException(404, "The service has no metadata document.");
            }
            XElement schema;
            using (Stream stream = assembly.GetManifestResourceStream(resource))
            {
                schema = XElement.Load(stream);
            }
            XNamespace m = ODataNamespaces.Metadata, edmx = ODataNamespaces.Edmx;
            foreach (XElement container in schema.Elements().Where(e => e.Name.LocalName == "EntityContainer"))
            {
                container.SetAttributeValue(m + "IsDefaultEntityContainer", "true");
            }
            XDocument document = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement(edmx + "Edmx",
                    new XAttribute("Version", "1.0"),
                    new XAttribute(XNamespace.Xmlns + "edmx", ODataNamespaces.Edmx),
                    new XElement(edmx + "DataServices",
                        new XAttribute(XNamespace.Xmlns + "m", ODataNamespaces.Metadata),
                        new XAttribute(m + "DataServiceVersion", "1.0"),
                        schema)));
            MemoryStream output = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                document.Save(w);
            }
            return new ODataResponse(200) { ContentType = Xml, Body = output.ToArray() };
        }

        // ---- resource paths ----

        private sealed class Segment
        {
            public string Name;
            /// <summary>The text between the parentheses; null without them, "" for "()".</summary>
            public string Key;
            public string Text;
        }

        private static List<Segment> SplitPath(string path)
        {
            List<Segment> segments = new List<Segment>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            foreach (char c in path)
            {
                if (c == '\'') quoted = !quoted;
                if (c == '/' && !quoted)
                {
                    segments.Add(ParseSegment(current.ToString()));
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            if (current.Length > 0) segments.Add(ParseSegment(current.ToString()));
            return segments;
        }

        private static Segment ParseSegment(string text)
        {
            if (text.Length == 0) throw ODataException.BadRequest("The request URI has an empty segment.");
            int open = text.IndexOf('(');
            if (open < 0) return new Segment { Name = text, Text = text };
            if (!text.EndsWith(")", StringComparison.Ordinal) || open == 0)
            {
                throw ODataException.BadRequest("Bad Request - Error in query syntax: the segment '{0}' is not valid.", text);
            }
            return new Segment { Name = text.Substring(0, open), Key = text.Substring(open + 1, text.Length - open - 2), Text = text };
        }

        private ODataTarget Resolve(ODataSession session, ODataRequest request, Dictionary<string, ODataTarget> contentIds, string[] includes)
        {
            List<Segment> segments = SplitPath(request.ResourcePath ?? "");
            if (segments.Count == 0) throw ODataException.BadRequest("The request URI names no resource.");
            Segment first = segments[0];
            ODataTarget target;
            ODataTarget referenced;
            if (first.Name.StartsWith("$", StringComparison.Ordinal) && first.Key == null
                && contentIds != null && contentIds.TryGetValue(first.Name.Substring(1), out referenced))
            {
                target = referenced;
            }
            else
            {
                if (session.FindSet(first.Name) == null) throw ODataException.NotFound(first.Name);
                List<IEntityObject> objects = session.GetObjects(first.Name, includes);
                ODataEntityType type = session.TypeOfSet(first.Name, objects);
                target = new ODataTarget
                {
                    Kind = ODataTargetKind.Collection,
                    EntitySet = first.Name,
                    Type = type,
                    Items = objects.Select(ODataSession.Impl).ToList(),
                    Path = first.Name,
                    Name = first.Name,
                };
                if (!string.IsNullOrEmpty(first.Key))
                {
                    if (type == null) throw ODataException.NotFound(first.Text);
                    object key = ODataLexer.ParseKey(first.Key, type);
                    IEntityObject found = objects.FirstOrDefault(o => ODataComparer.ValuesEqual(type.GetKey(ODataSession.Impl(o)), key));
                    if (found == null) throw ODataException.NotFound(first.Text);
                    target = EntityTarget(ODataSession.Impl(found), first.Name, type);
                    target.EntityObject = found;
                }
            }
            for (int i = 1; i < segments.Count; i++)
            {
                Segment segment = segments[i];
                bool last = i == segments.Count - 1;
                if (target.IsLinks)
                {
                    throw ODataException.BadRequest("Nothing may follow the navigation property of a $links segment.");
                }
                if (target.Kind == ODataTargetKind.Entity)
                {
                    if (target.Entity == null) throw ODataException.NotFound(segments[i - 1].Text);
                    bool links = false;
                    if (segment.Name == "$links")
                    {
                        if (last) throw ODataException.BadRequest("$links must be followed by a navigation property.");
                        links = true;
                        segment = segments[++i];
                        last = i == segments.Count - 1;
                    }
                    ODataNavigationProperty nav = target.Type.FindNavigation(segment.Name);
                    if (nav != null)
                    {
                        target = NavigationTarget(session, target, nav, segment);
                        target.IsLinks = links;
                        continue;
                    }
                    ODataScalarProperty property = links ? null : target.Type.FindScalar(segment.Name);
                    if (property != null && segment.Key == null)
                    {
                        target = new ODataTarget { Kind = ODataTargetKind.Property, Type = target.Type, Entity = target.Entity, Property = property, Path = target.Path + "/" + property.Name, Name = property.Name };
                        continue;
                    }
                    throw ODataException.NotFound(segment.Text);
                }
                if (target.Kind == ODataTargetKind.Collection && segment.Name == "$count" && segment.Key == null && last)
                {
                    target.Kind = ODataTargetKind.Count;
                    continue;
                }
                if (target.Kind == ODataTargetKind.Property && segment.Name == "$value" && segment.Key == null && last)
                {
                    target.Kind = ODataTargetKind.PropertyValue;
                    continue;
                }
                throw ODataException.NotFound(segment.Text);
            }
            return target;
        }

        private static ODataTarget EntityTarget(object entity, string entitySet, ODataEntityType type)
        {
            return new ODataTarget
            {
                Kind = ODataTargetKind.Entity,
                Entity = entity,
                EntitySet = entitySet,
                Type = type,
                Path = entitySet + type.KeyPredicate(entity),
                Name = entitySet,
            };
        }

        private static ODataTarget NavigationTarget(ODataSession session, ODataTarget parent, ODataNavigationProperty nav, Segment segment)
        {
            ODataEntityType type = ODataEntityType.Get(nav.TargetType);
            string set = session.SetOfType(nav.TargetType);
            string path = parent.Path + "/" + nav.Name;
            if (!nav.IsCollection)
            {
                if (segment.Key != null) throw ODataException.BadRequest("The navigation property '{0}' is not a collection; it takes no key.", nav.Name);
                return new ODataTarget { Kind = ODataTargetKind.Entity, Entity = nav.GetValue(parent.Entity), EntitySet = set, Type = type, Parent = parent.Entity, Navigation = nav, Path = path, Name = nav.Name };
            }
            List<object> items = nav.GetItems(parent.Entity).ToList();
            if (string.IsNullOrEmpty(segment.Key))
            {
                return new ODataTarget { Kind = ODataTargetKind.Collection, Items = items, EntitySet = set, Type = type, Parent = parent.Entity, Navigation = nav, Path = path, Name = nav.Name };
            }
            object key = ODataLexer.ParseKey(segment.Key, type);
            object found = items.FirstOrDefault(e => ODataComparer.ValuesEqual(type.GetKey(e), key));
            if (found == null) throw ODataException.NotFound(segment.Text);
            return new ODataTarget { Kind = ODataTargetKind.Entity, Entity = found, EntitySet = set, Type = type, Parent = parent.Entity, Navigation = nav, Path = set + type.KeyPredicate(found), Name = nav.Name };
        }

        // ---- queries ----

        private ODataResponse ProcessQuery(ODataRequest request, ODataSession session)
        {
            foreach (string option in request.Query.Keys)
            {
                if (option.StartsWith("$", StringComparison.Ordinal) && !knownOptions.Contains(option))
                {
                    throw ODataException.BadRequest("The query parameter '{0}' begins with a system-reserved '$' character but is not recognized.", option);
                }
            }
            string expandText = request.QueryOption("$expand");
            string[] includes = string.IsNullOrEmpty(expandText) ? new string[0]
                : expandText.Split(',').Select(s => s.Trim().Split('/')[0]).Where(s => s.Length > 0).Distinct().ToArray();
            ODataTarget target = Resolve(session, request, null, includes);
            ODataAtomWriter writer = new ODataAtomWriter(request.BaseUri, session.SetOfType);
            bool version2 = false;
            ODataResponse response;
            switch (target.Kind)
            {
                case ODataTargetKind.Collection:
                case ODataTargetKind.Count:
                    {
                        IEnumerable<object> items = target.Items;
                        ODataEntityType type = target.Type;
                        if (type != null)
                        {
                            string filter = request.QueryOption("$filter");
                            if (!string.IsNullOrEmpty(filter))
                            {
                                ODataEvaluator predicate = ODataExpressionParser.ParseFilter(filter, type);
                                items = items.Where(e => true.Equals(predicate(e))).ToList();
                            }
                        }
                        long? count = null;
                        string inlineCount = request.QueryOption("$inlinecount");
                        if (inlineCount == "allpages")
                        {
                            count = items.LongCount();
                            version2 = true;
                        }
                        else if (inlineCount != null && inlineCount != "none")
                        {
                            throw ODataException.BadRequest("Unknown $inlinecount option '{0}': only 'allpages' and 'none' are supported.", inlineCount);
                        }
                        if (type != null && type.Key != null)
                        {
                            IOrderedEnumerable<object> ordered = null;
                            string orderBy = request.QueryOption("$orderby");
                            if (!string.IsNullOrEmpty(orderBy))
                            {
                                foreach (KeyValuePair<ODataEvaluator, bool> order in ODataExpressionParser.ParseOrderBy(orderBy, type))
                                {
                                    ODataEvaluator key = order.Key;
                                    Func<object, object> selector = e => key(e);
                                    if (ordered == null) ordered = order.Value ? items.OrderByDescending(selector, ODataComparer.Instance) : items.OrderBy(selector, ODataComparer.Instance);
                                    else ordered = order.Value ? ordered.ThenByDescending(selector, ODataComparer.Instance) : ordered.ThenBy(selector, ODataComparer.Instance);
                                }
                            }
                            Func<object, object> keySelector = e => type.GetKey(e);
                            items = (ordered == null ? items.OrderBy(keySelector, ODataComparer.Instance) : ordered.ThenBy(keySelector, ODataComparer.Instance)).ToList();
                        }
                        int? skip = IntOption(request, "$skip"), top = IntOption(request, "$top");
                        if (target.Kind == ODataTargetKind.Count)
                        {
                            if (skip.HasValue) items = items.Skip(skip.Value);
                            if (top.HasValue) items = items.Take(top.Value);
                            response = new ODataResponse(200) { ContentType = "text/plain;charset=utf-8", Body = Encoding.UTF8.GetBytes(items.LongCount().ToString(CultureInfo.InvariantCulture)) };
                            version2 = true;
                            break;
                        }
                        if (skip.HasValue) items = items.Skip(skip.Value);
                        if (top.HasValue) items = items.Take(top.Value);
                        List<object> page = items.ToList();
                        if (target.IsLinks)
                        {
                            response = new ODataResponse(200) { ContentType = Xml, Body = writer.Links(page, false) };
                            break;
                        }
                        ODataExpand expand = type == null ? ODataExpand.None : ODataExpand.Parse(expandText, type);
                        response = new ODataResponse(200) { ContentType = AtomFeed, Body = writer.Feed(target.Name, target.Path, page, expand, count) };
                        break;
                    }
                case ODataTargetKind.Entity:
                    {
                        if (target.Entity == null) throw ODataException.NotFound(target.Name);
                        if (target.IsLinks)
                        {
                            response = new ODataResponse(200) { ContentType = Xml, Body = writer.Links(new[] { target.Entity }, true) };
                            break;
                        }
                        ODataExpand expand = ODataExpand.Parse(expandText, target.Type);
                        response = new ODataResponse(200) { ContentType = AtomEntry, Body = writer.Entry(target.Entity, expand) };
                        response.SetHeader("ETag", target.Type.GetETag(target.Entity));
                        break;
                    }
                case ODataTargetKind.Property:
                    response = new ODataResponse(200) { ContentType = Xml, Body = writer.Property(target.Property, target.Property.GetValue(target.Entity)) };
                    break;
                default: // PropertyValue
                    {
                        object value = target.Property.GetValue(target.Entity);
                        if (value == null) throw ODataException.NotFound("$value");
                        byte[] bytes = value as byte[];
                        response = bytes != null
                            ? new ODataResponse(200) { ContentType = "application/octet-stream", Body = bytes }
                            : new ODataResponse(200) { ContentType = "text/plain;charset=utf-8", Body = new UTF8Encoding(false).GetBytes(ODataValues.ToText(value)) };
                        break;
                    }
            }
            if (version2) response.SetHeader("DataServiceVersion", "2.0;");
            return response;
        }

        private static int? IntOption(ODataRequest request, string name)
        {
            string text = request.QueryOption(name);
            if (text == null) return null;
            int value;
            if (!int.TryParse(text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out value))
            {
                throw ODataException.BadRequest("Incorrect format for {0} argument '{1}'.", name, text);
            }
            return value;
        }

        // ---- changes ----

        /// <summary>
        /// Applies the requests through one data service and stores them with one SaveChanges. Returns the
        /// responses (a List&lt;ODataResponse&gt;), or one error response when a request or the save is refused
        /// (then nothing is stored).
        /// </summary>
        private object ProcessChangeSet(List<ODataRequest> requests)
        {
            ODataSession session;
            try
            {
                session = NewSession();
            }
            catch (Exception e)
            {
                return ODataResponse.FromException(e, 500);
            }
            Dictionary<string, ODataTarget> contentIds = new Dictionary<string, ODataTarget>(StringComparer.Ordinal);
            List<Func<Func<ODataSession>, ODataResponse>> completions = new List<Func<Func<ODataSession>, ODataResponse>>();
            foreach (ODataRequest request in requests)
            {
                try
                {
                    completions.Add(Apply(session, request, contentIds));
                }
                catch (Exception e)
                {
                    ODataResponse error = ODataResponse.FromException(e, 500);
                    error.ContentId = request.ContentId;
                    return error;
                }
            }
            try
            {
                session.Service.SaveChanges();
            }
            catch (Exception e)
            {
                int status = e.GetType().Name.Contains("Concurrency") ? 412 : 400;
                return ODataResponse.FromException(e, status);
            }
            ODataSession fresh = null;
            Func<ODataSession> freshSession = () => fresh ?? (fresh = NewSession());
            List<ODataResponse> responses = new List<ODataResponse>();
            for (int i = 0; i < requests.Count; i++)
            {
                ODataResponse response;
                try
                {
                    response = completions[i](freshSession);
                }
                catch (Exception e)
                {
                    // The changes are stored; only describing them failed.
                    response = ODataResponse.FromException(e, 500);
                }
                response.ContentId = requests[i].ContentId;
                responses.Add(response);
            }
            return responses;
        }

        /// <summary>Applies one change; the returned function builds its response once the changes are saved.</summary>
        private Func<Func<ODataSession>, ODataResponse> Apply(ODataSession session, ODataRequest request, Dictionary<string, ODataTarget> contentIds)
        {
            string method = request.EffectiveMethod;
            if (method == "GET")
            {
                throw ODataException.BadRequest("A changeset can't hold a query (GET) operation.");
            }
            ODataTarget target = Resolve(session, request, contentIds, null);
            if (target.IsLinks)
            {
                return ApplyLink(session, request, method, target, contentIds);
            }
            switch (method)
            {
                case "POST":
                    if (target.Kind != ODataTargetKind.Collection)
                    {
                        throw new ODataException(405, "POST is allowed only on an entity set or a collection navigation property.");
                    }
                    return Insert(session, request, target, contentIds);
                case "PUT":
                case "MERGE":
                case "PATCH":
                    if (target.Kind == ODataTargetKind.Entity)
                    {
                        if (target.Entity == null) throw ODataException.NotFound(target.Name);
                        CheckIfMatch(request, target);
                        ApplyEntry(session, request, target.Type, target.Entity, ODataAtomEntry.Read(request.Body), contentIds);
                        return UpdatedResponse(target);
                    }
                    if (target.Kind == ODataTargetKind.Property || target.Kind == ODataTargetKind.PropertyValue)
                    {
                        SetPropertyFromBody(request, target);
                        return UpdatedResponse(target);
                    }
                    throw new ODataException(405, method + " is allowed only on an entity or a property.");
                case "DELETE":
                    if (target.Kind != ODataTargetKind.Entity)
                    {
                        throw new ODataException(405, "DELETE is allowed only on an entity.");
                    }
                    if (target.Entity == null) throw ODataException.NotFound(target.Name);
                    CheckIfMatch(request, target);
                    IEntityObject entityObject = target.EntityObject ?? session.FindObject(target.Entity);
                    if (entityObject == null)
                    {
                        throw new ODataException(500, "The entity to delete is not one of the data service's entities.");
                    }
                    entityObject.Details.Delete();
                    return fresh => new ODataResponse(204);
                default:
                    throw new ODataException(405, "The method '" + method + "' is not supported.");
            }
        }

        private Func<Func<ODataSession>, ODataResponse> Insert(ODataSession session, ODataRequest request, ODataTarget target, Dictionary<string, ODataTarget> contentIds)
        {
            IEntitySet set = session.FindSet(target.EntitySet);
            if (set == null) throw ODataException.NotFound(target.EntitySet);
            ODataAtomEntry entry = ODataAtomEntry.Read(request.Body);
            IEntityObject created = set.AddNew();
            object entity = ODataSession.Impl(created);
            ODataEntityType type = ODataEntityType.Of(entity);
            ApplyEntry(session, request, type, entity, entry, contentIds);
            if (target.Parent != null)
            {
                target.Navigation.AddToCollection(target.Parent, entity);
            }
            ODataTarget createdTarget = new ODataTarget { Kind = ODataTargetKind.Entity, Entity = entity, EntityObject = created, EntitySet = target.EntitySet, Type = type, Name = target.EntitySet };
            if (!string.IsNullOrEmpty(request.ContentId))
            {
                contentIds[request.ContentId] = createdTarget;
            }
            string setName = target.EntitySet;
            return freshSession =>
            {
                object key = type.GetKey(entity);
                object stored = freshSession().Lookup(setName, key) ?? entity;
                ODataEntityType storedType = ODataEntityType.Of(stored);
                ODataAtomWriter writer = new ODataAtomWriter(request.BaseUri, freshSession().SetOfType);
                ODataResponse response = new ODataResponse(201) { ContentType = AtomEntry, Body = writer.Entry(stored, ODataExpand.None) };
                response.SetHeader("Location", request.BaseUri + setName + storedType.KeyPredicate(stored));
                response.SetHeader("ETag", storedType.GetETag(stored));
                return response;
            };
        }

        /// <summary>204, with the entity's new ETag as the store now has it.</summary>
        private static Func<Func<ODataSession>, ODataResponse> UpdatedResponse(ODataTarget target)
        {
            object entity = target.Entity;
            ODataEntityType type = target.Type;
            string set = target.EntitySet;
            return freshSession =>
            {
                ODataResponse response = new ODataResponse(204);
                if (type.HasConcurrencyToken && set != null)
                {
                    object stored = freshSession().Lookup(set, type.GetKey(entity)) ?? entity;
                    response.SetHeader("ETag", type.GetETag(stored));
                }
                return response;
            };
        }

        private static void CheckIfMatch(ODataRequest request, ODataTarget target)
        {
            string ifMatch = request.Header("If-Match");
            if (string.IsNullOrEmpty(ifMatch) || ifMatch.Trim() == "*") return;
            string etag = target.Type.GetETag(target.Entity);
            if (etag == null) return;
            if (ifMatch.Trim() != etag)
            {
                throw new ODataException(412, "The etag value in the request header does not match with the current etag value of the object.");
            }
        }

        private void ApplyEntry(ODataSession session, ODataRequest request, ODataEntityType type, object entity, ODataAtomEntry entry, Dictionary<string, ODataTarget> contentIds)
        {
            foreach (KeyValuePair<string, string> property in entry.Properties)
            {
                ODataScalarProperty p = type.FindScalar(property.Key);
                // Unknown names are left alone; the key and the row version are the store's to set.
                if (p == null || p.IsKey || p.IsConcurrencyToken) continue;
                object value = property.Value == null ? null : ODataValues.FromText(property.Value, p.ValueType, p.Name);
                p.SetValue(entity, value);
            }
            foreach (KeyValuePair<string, string> link in entry.Links)
            {
                ODataNavigationProperty nav = type.FindNavigation(link.Key);
                if (nav == null)
                {
                    throw ODataException.BadRequest("Error processing request stream. '{0}' is not a navigation property of '{1}'.", link.Key, type.FullName);
                }
                object related = ResolveEntityUri(session, request, link.Value, contentIds);
                if (nav.IsCollection) nav.AddToCollection(entity, related);
                else nav.SetReference(entity, related);
            }
        }

        private static void SetPropertyFromBody(ODataRequest request, ODataTarget target)
        {
            ODataScalarProperty p = target.Property;
            if (p.IsKey || p.IsConcurrencyToken)
            {
                throw ODataException.BadRequest("The property '{0}' can't be changed.", p.Name);
            }
            string text;
            if (target.Kind == ODataTargetKind.PropertyValue)
            {
                text = Encoding.UTF8.GetString(request.Body ?? new byte[0]);
            }
            else
            {
                XElement element;
                try
                {
                    element = XElement.Parse(Encoding.UTF8.GetString(request.Body ?? new byte[0]));
                }
                catch (XmlException e)
                {
                    throw ODataException.BadRequest("Error processing request stream. The request body is not valid XML: {0}", e.Message);
                }
                XAttribute isNull = element.Attribute(XName.Get("null", ODataNamespaces.Metadata));
                text = isNull != null && isNull.Value.Trim() == "true" ? null : element.Value;
            }
            p.SetValue(target.Entity, text == null ? null : ODataValues.FromText(text, p.ValueType, p.Name));
        }

        private Func<Func<ODataSession>, ODataResponse> ApplyLink(ODataSession session, ODataRequest request, string method, ODataTarget target, Dictionary<string, ODataTarget> contentIds)
        {
            ODataNavigationProperty nav = target.Navigation;
            switch (method)
            {
                case "POST":
                    if (!nav.IsCollection || target.Kind != ODataTargetKind.Collection)
                    {
                        throw new ODataException(405, "POST to $links is allowed only on a collection navigation property.");
                    }
                    nav.AddToCollection(target.Parent, ResolveEntityUri(session, request, ODataAtomEntry.ReadUri(request.Body), contentIds));
                    break;
                case "PUT":
                case "MERGE":
                case "PATCH":
                    if (nav.IsCollection)
                    {
                        throw new ODataException(405, method + " to $links is allowed only on a single navigation property.");
                    }
                    nav.SetReference(target.Parent, ResolveEntityUri(session, request, ODataAtomEntry.ReadUri(request.Body), contentIds));
                    break;
                case "DELETE":
                    if (!nav.IsCollection) nav.SetReference(target.Parent, null);
                    else if (target.Kind == ODataTargetKind.Entity) nav.RemoveFromCollection(target.Parent, target.Entity);
                    else throw ODataException.BadRequest("DELETE of a collection's $links needs the key of the entity to unlink.");
                    break;
                default:
                    throw new ODataException(405, "The method '" + method + "' is not supported on $links.");
            }
            return fresh => new ODataResponse(204);
        }

        /// <summary>The entity a link names: http://…/ApplicationData.svc/Meals(3), Meals(3), or $1 of an earlier changeset part.</summary>
        private object ResolveEntityUri(ODataSession session, ODataRequest request, string uri, Dictionary<string, ODataTarget> contentIds)
        {
            string baseUri = request.BaseUri;
            string target = uri.Trim();
            if (target.StartsWith(baseUri, StringComparison.OrdinalIgnoreCase))
            {
                target = target.Substring(baseUri.Length);
            }
            ODataRequest linkRequest = ODataRequest.CreateForTarget("GET", target, baseUri);
            ODataTarget resolved = Resolve(session, linkRequest, contentIds, null);
            if (resolved.Kind != ODataTargetKind.Entity || resolved.Entity == null || resolved.IsLinks)
            {
                throw ODataException.BadRequest("The link '{0}' doesn't name an entity.", uri);
            }
            return resolved.Entity;
        }

        // ---- $batch ----

        private ODataResponse ProcessBatch(ODataRequest request)
        {
            string boundary = ODataMultipart.Boundary(request.Header("Content-Type"));
            if (boundary == null)
            {
                throw ODataException.BadRequest("A $batch request needs the content type multipart/mixed with a boundary.");
            }
            string text = new UTF8Encoding(false).GetString(request.Body ?? new byte[0]);
            List<object> items = new List<object>();
            foreach (ODataMimePart part in ODataMultipart.Parse(text, boundary))
            {
                string changesetBoundary = ODataMultipart.Boundary(part.Header("Content-Type"));
                if (changesetBoundary != null)
                {
                    List<ODataRequest> operations = ODataMultipart.Parse(part.Content, changesetBoundary)
                        .Select(p => ODataMultipart.ParseHttpRequest(p, request.BaseUri)).ToList();
                    items.Add(ProcessChangeSet(operations));
                    continue;
                }
                ODataRequest operation;
                try
                {
                    operation = ODataMultipart.ParseHttpRequest(part, request.BaseUri);
                }
                catch (Exception e)
                {
                    items.Add(ODataResponse.FromException(e, 400));
                    continue;
                }
                if (operation.EffectiveMethod != "GET")
                {
                    items.Add(ODataResponse.Error(400, "Outside a changeset a $batch may hold only query (GET) operations."));
                    continue;
                }
                ODataResponse response;
                try
                {
                    response = ProcessQuery(operation, NewSession());
                }
                catch (Exception e)
                {
                    response = ODataResponse.FromException(e, 500);
                }
                items.Add(response);
            }
            return ODataMultipart.Write(items);
        }
    }
}
