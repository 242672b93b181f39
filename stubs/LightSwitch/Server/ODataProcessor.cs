// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's request
// processing, over the entity sets and SaveChanges of one LightSwitch data service per request (per
// changeset in a $batch): feeds with $filter/$orderby/$top/$skip/$expand, key lookups, inserts,
// merges, deletes and the $links request that sets a reference.
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    /// <summary>What a resource path's first segment names: Seatings, Seatings(), Seatings(5), or $1 of an earlier changeset part.</summary>
    internal sealed class ODataTarget
    {
        public string EntitySet;
        public ODataEntityType Type;
        /// <summary>The entities of the set, when the path names the set.</summary>
        public List<object> Items;
        /// <summary>The implementation entity, when the path names one.</summary>
        public object Entity;
        /// <summary>The LightSwitch entity of Entity.</summary>
        public IEntityObject EntityObject;
    }

    internal sealed class ODataProcessor
    {
        private const string AtomFeed = "application/atom+xml;type=feed;charset=utf-8";
        private const string AtomEntry = "application/atom+xml;type=entry;charset=utf-8";

        private readonly Func<IDataService> createDataService;
        /// <summary>Entity set name to implementation type, from the ObjectContext's ObjectSet&lt;T&gt; properties.</summary>
        private readonly Dictionary<string, Type> contextSets = new Dictionary<string, Type>(StringComparer.Ordinal);

        public ODataProcessor(Func<IDataService> createDataService, Type contextType)
        {
            this.createDataService = createDataService;
            foreach (PropertyInfo p in contextType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>))
                {
                    contextSets[p.Name] = p.PropertyType.GetGenericArguments()[0];
                }
            }
        }

        private string SetOfType(Type implementationType)
        {
            return contextSets.First(s => s.Value == implementationType).Key;
        }

        private static object Impl(IEntityObject o)
        {
            return o.Details.Implementation;
        }

        private static IEntitySet FindSet(IDataService service, string name)
        {
            return service.Details.EntitySets.First(s => s.Name == name);
        }

        public ODataResponse Process(ODataRequest request)
        {
            try
            {
                if (request.ResourcePath == "$batch")
                {
                    if (request.Method != "POST") throw new ODataException(405, "$batch takes POST only.");
                    return ProcessBatch(request);
                }
                switch (request.Method)
                {
                    // A GET of $metadata or of the service document at the root gets 404 here,
                    // since only entity-set segments resolve, whereas an OData service publishes
                    // both.
                    case "GET":
                        return ProcessQuery(request);
                    case "POST":
                    case "PUT":
                    case "MERGE":
                    case "DELETE":
                        object result = ProcessChangeSet(new List<ODataRequest> { request });
                        List<ODataResponse> responses = result as List<ODataResponse>;
                        return responses == null ? (ODataResponse)result : responses[0];
                    default:
                        throw new ODataException(405, "The method '" + request.Method + "' is not supported.");
                }
            }
            catch (Exception e)
            {
                return ODataResponse.FromException(e, 500);
            }
        }

        /// <summary>Resolves a path's first segment, loading the set's entities with the navigation properties in includes.</summary>
        private ODataTarget Resolve(IDataService service, string segment, Dictionary<string, ODataTarget> contentIds, string[] includes)
        {
            ODataTarget referenced;
            if (segment.StartsWith("$", StringComparison.Ordinal) && contentIds != null && contentIds.TryGetValue(segment.Substring(1), out referenced))
            {
                return referenced;
            }
            int open = segment.IndexOf('(');
            if (open == 0 || (open > 0 && !segment.EndsWith(")", StringComparison.Ordinal)))
            {
                throw ODataException.BadRequest("Bad Request - Error in query syntax: the segment '{0}' is not valid.", segment);
            }
            string setName = open < 0 ? segment : segment.Substring(0, open);
            Type type;
            if (!contextSets.TryGetValue(setName, out type)) throw ODataException.NotFound(setName);
            ODataTarget target = new ODataTarget { EntitySet = setName, Type = ODataEntityType.Get(type) };
            List<IEntityObject> objects = FindSet(service, setName).GetEntities(includes ?? new string[0]).ToList();
            string keyText = open < 0 ? "" : segment.Substring(open + 1, segment.Length - open - 2);
            if (keyText.Length == 0)
            {
                target.Items = objects.Select(Impl).ToList();
                return target;
            }
            object key = ODataLexer.ParseKey(keyText);
            target.EntityObject = objects.FirstOrDefault(o => Equals(target.Type.GetKey(Impl(o)), key));
            if (target.EntityObject == null) throw ODataException.NotFound(segment);
            target.Entity = Impl(target.EntityObject);
            return target;
        }

        // ---- queries ----

        private ODataResponse ProcessQuery(ODataRequest request)
        {
            string[] segments = request.ResourcePath.Split('/');
            // Any second segment gets 404 here, such as a navigation property (Seatings(5)/Meal)
            // or $count, although OData allows both on a GET.
            if (segments.Length > 1) throw ODataException.NotFound(segments[1]);
            // Only $expand, $filter, $orderby, $skip and $top are read here; other OData query
            // options such as $select and $inlinecount are ignored rather than applied.
            string expandText = request.Query["$expand"];
            string[] expand = string.IsNullOrEmpty(expandText) ? new string[0] : expandText.Split(',').Select(s => s.Trim()).ToArray();
            ODataTarget target = Resolve(createDataService(), segments[0], null, expand);
            string unknown = expand.FirstOrDefault(n => target.Type.FindNavigation(n) == null);
            if (unknown != null)
            {
                throw ODataException.BadRequest("Query option $expand: '{0}' is not a navigation property of '{1}'.", unknown, target.Type.FullName);
            }
            ODataAtomWriter writer = new ODataAtomWriter(request.BaseUri, SetOfType);
            if (target.Entity != null)
            {
                return new ODataResponse(200) { ContentType = AtomEntry, Body = writer.Entry(target.Entity, expand) };
            }
            IEnumerable<object> items = target.Items;
            string filter = request.Query["$filter"];
            if (!string.IsNullOrEmpty(filter))
            {
                Func<object, object> predicate = ODataExpressionParser.ParseFilter(filter, target.Type);
                items = items.Where(e => true.Equals(predicate(e)));
            }
            string orderBy = request.Query["$orderby"];
            if (!string.IsNullOrEmpty(orderBy))
            {
                // The set's entities come in key order and the sort is stable, so ties stay in key order.
                IOrderedEnumerable<object> ordered = null;
                foreach (KeyValuePair<Func<object, object>, bool> order in ODataExpressionParser.ParseOrderBy(orderBy, target.Type))
                {
                    if (ordered == null) ordered = order.Value ? items.OrderByDescending(order.Key, ODataComparer.Instance) : items.OrderBy(order.Key, ODataComparer.Instance);
                    else ordered = order.Value ? ordered.ThenByDescending(order.Key, ODataComparer.Instance) : ordered.ThenBy(order.Key, ODataComparer.Instance);
                }
                items = ordered;
            }
            int? skip = IntOption(request, "$skip"), top = IntOption(request, "$top");
            if (skip.HasValue) items = items.Skip(skip.Value);
            if (top.HasValue) items = items.Take(top.Value);
            return new ODataResponse(200) { ContentType = AtomFeed, Body = writer.Feed(target.EntitySet, target.EntitySet, items.ToList(), expand) };
        }

        private static int? IntOption(ODataRequest request, string name)
        {
            string text = request.Query[name];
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
            IDataService service = createDataService();
            Dictionary<string, ODataTarget> contentIds = new Dictionary<string, ODataTarget>(StringComparer.Ordinal);
            List<Func<Lazy<IDataService>, ODataResponse>> completions = new List<Func<Lazy<IDataService>, ODataResponse>>();
            foreach (ODataRequest request in requests)
            {
                try
                {
                    completions.Add(Apply(service, request, contentIds));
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
                service.SaveChanges();
            }
            catch (Exception e)
            {
                return ODataResponse.FromException(e, 400);
            }
            // The responses describe the entities as stored, read back through a new data service.
            Lazy<IDataService> fresh = new Lazy<IDataService>(createDataService);
            List<ODataResponse> responses = new List<ODataResponse>();
            for (int i = 0; i < requests.Count; i++)
            {
                ODataResponse response = completions[i](fresh);
                response.ContentId = requests[i].ContentId;
                responses.Add(response);
            }
            return responses;
        }

        /// <summary>Applies one change; the returned function builds its response once the changes are saved.</summary>
        private Func<Lazy<IDataService>, ODataResponse> Apply(IDataService service, ODataRequest request, Dictionary<string, ODataTarget> contentIds)
        {
            string[] segments = request.ResourcePath.Split('/');
            ODataTarget target = Resolve(service, segments[0], contentIds, null);
            if (segments.Length > 1)
            {
                // $3/$links/ChairOneMeal with <uri>$1</uri>: what SetLink sends.
                ODataNavigationProperty nav = segments.Length == 3 && segments[1] == "$links" && target.Entity != null ? target.Type.FindNavigation(segments[2]) : null;
                if (nav == null || nav.IsCollection) throw ODataException.NotFound(segments[segments.Length - 1]);
                // Only PUT is taken on $links here; OData's DELETE to clear a reference and POST
                // to add to a collection are refused.
                if (request.Method != "PUT") throw new ODataException(405, "$links takes PUT only.");
                nav.Property.SetValue(target.Entity, ResolveEntityUri(service, request, ODataAtomReader.ReadUri(request.Body), contentIds), null);
                return fresh => new ODataResponse(204);
            }
            switch (request.Method)
            {
                case "POST":
                    if (target.Entity != null) throw new ODataException(405, "POST is allowed only on an entity set.");
                    return Insert(service, request, target, contentIds);
                // In OData, PUT replaces the entity and resets the properties it does not send;
                // here it merges exactly like MERGE.
                case "PUT": // as MERGE: the client sends every property
                case "MERGE":
                    if (target.Entity == null) throw new ODataException(405, request.Method + " is allowed only on an entity.");
                    // No If-Match header is compared with the entity's ETag before a change or
                    // delete, so a stale request is not refused with 412, as an OData service that
                    // checks concurrency tokens would refuse it.
                    ApplyEntry(target.Type, target.Entity, request.Body);
                    return fresh => new ODataResponse(204);
                case "DELETE":
                    if (target.Entity == null) throw new ODataException(405, "DELETE is allowed only on an entity.");
                    target.EntityObject.Details.Delete();
                    return fresh => new ODataResponse(204);
                default:
                    throw new ODataException(405, "The method '" + request.Method + "' is not supported.");
            }
        }

        private Func<Lazy<IDataService>, ODataResponse> Insert(IDataService service, ODataRequest request, ODataTarget target, Dictionary<string, ODataTarget> contentIds)
        {
            IEntityObject created = FindSet(service, target.EntitySet).AddNew();
            object entity = Impl(created);
            ApplyEntry(target.Type, entity, request.Body);
            if (!string.IsNullOrEmpty(request.ContentId))
            {
                contentIds[request.ContentId] = new ODataTarget { EntitySet = target.EntitySet, Type = target.Type, Entity = entity, EntityObject = created };
            }
            return fresh =>
            {
                object key = target.Type.GetKey(entity);
                object stored = FindSet(fresh.Value, target.EntitySet).GetEntities().Select(Impl).First(e => Equals(target.Type.GetKey(e), key));
                ODataAtomWriter writer = new ODataAtomWriter(request.BaseUri, SetOfType);
                ODataResponse response = new ODataResponse(201) { ContentType = AtomEntry, Body = writer.Entry(stored, new string[0]) };
                response.Headers.Add(new KeyValuePair<string, string>("Location", request.BaseUri + target.EntitySet + target.Type.KeyPredicate(stored)));
                return response;
            };
        }

        private static void ApplyEntry(ODataEntityType type, object entity, byte[] body)
        {
            foreach (KeyValuePair<string, string> property in ODataAtomReader.ReadProperties(body))
            {
                ODataScalarProperty p = type.FindScalar(property.Key);
                // Unknown names are left alone; the key and the row version are the store's to set.
                if (p == null || p.IsKey || p.IsConcurrencyToken) continue;
                p.SetValue(entity, ODataValues.FromText(property.Value, p.ValueType));
            }
        }

        /// <summary>The entity a link names: $1 of an earlier changeset part, Meals(3) or http://…/ApplicationData.svc/Meals(3).</summary>
        private object ResolveEntityUri(IDataService service, ODataRequest request, string uri, Dictionary<string, ODataTarget> contentIds)
        {
            string path = uri.StartsWith(request.BaseUri, StringComparison.OrdinalIgnoreCase) ? uri.Substring(request.BaseUri.Length) : uri;
            ODataTarget target = Resolve(service, path, contentIds, null);
            if (target.Entity == null)
            {
                throw ODataException.BadRequest("The link '{0}' doesn't name an entity.", uri);
            }
            return target.Entity;
        }

        // ---- $batch ----

        /// <summary>A $batch of changesets (the only kind the clients send), each stored or refused as a whole.</summary>
        private ODataResponse ProcessBatch(ODataRequest request)
        {
            string boundary = ODataMultipart.Boundary(request.Header("Content-Type"));
            if (boundary == null)
            {
                throw ODataException.BadRequest("A $batch request needs the content type multipart/mixed with a boundary.");
            }
            List<object> items = new List<object>();
            foreach (ODataMimePart part in ODataMultipart.Parse(ODataMultipart.Lines(request.Body), boundary))
            {
                string changesetBoundary = ODataMultipart.Boundary(part.Header("Content-Type"));
                if (changesetBoundary == null)
                {
                    // OData allows query operations directly in a batch, outside any changeset;
                    // here every such part gets 400.
                    throw ODataException.BadRequest("A $batch part must be a changeset.");
                }
                items.Add(ProcessChangeSet(ODataMultipart.Parse(part.Content, changesetBoundary)
                    .Select(p => ODataMultipart.ParseHttpRequest(p, request.BaseUri)).ToList()));
            }
            return ODataMultipart.Write(items);
        }
    }
}
