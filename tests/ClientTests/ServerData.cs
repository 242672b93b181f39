/*
 * Gives the tests the running server's base address and adds or reads Meal and Seating rows
 * through its ApplicationData.svc. Each call builds its own DataServiceContext, so nothing stays
 * tracked between calls. WireMeal and WireSeating are the client-side shapes, and the context maps
 * them to the server's entity type names. AddSeating copies the Id of each meal it is given into a
 * foreign-key property, so those meals must already be saved through AddMeal, whose SaveChanges
 * fills in the Id.
 */
using System;
using System.Data.Services.Client;
using System.Data.Services.Common;
using System.IO;
using System.Linq;

namespace ClientTests
{
    /// <summary>
    /// The running server's address, and meals and seatings made and read through its OData service over
    /// HTTP (a plain WCF Data Services client, as the Unity page's service reference is), so that the tests
    /// set up their rows through the server and check what it stored.
    /// </summary>
    public static class ServerData
    {
        /// <summary>LS_SERVER_URL, or else http://127.0.0.1:LS_PORT/ with LS_PORT from the environment or the repository's server.env (8080).</summary>
        public static Uri ServerUrl
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("LS_SERVER_URL");
                if (!string.IsNullOrEmpty(url))
                    return new Uri(url.EndsWith("/") ? url : url + "/");
                string port = Environment.GetEnvironmentVariable("LS_PORT");
                // An empty LS_PORT counts as unset, the same as a missing one.
                if (string.IsNullOrEmpty(port))
                    port = ServerEnvPort() ?? "8080";
                return new Uri("http://127.0.0.1:" + port + "/");
            }
        }

        private static string ServerEnvPort()
        {
            // Walks from the base directory up to the drive root. The first server.env found
            // decides, even one with no LS_PORT line, which yields null and so the 8080 fallback.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string file = Path.Combine(dir.FullName, "server.env");
                // Takes the first trimmed line that starts with LS_PORT= and strips quotes at both
                // ends, so LS_PORT="9000" gives 9000.
                if (File.Exists(file))
                    return File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.StartsWith("LS_PORT="))
                        .Select(l => l.Substring("LS_PORT=".Length).Trim('"')).FirstOrDefault();
            }
            return null;
        }

        private static DataServiceContext Context()
        {
            DataServiceContext context = new DataServiceContext(new Uri(ServerUrl, "ApplicationData.svc"));
            // Any type other than WireMeal is named as a Seating. In reverse, names other than
            // these two resolve to null.
            context.ResolveName = type => type == typeof(WireMeal) ? "LightSwitchApplication.Meal" : "LightSwitchApplication.Seating";
            context.ResolveType = name => name == "LightSwitchApplication.Meal" ? typeof(WireMeal) : name == "LightSwitchApplication.Seating" ? typeof(WireSeating) : null;
            // Properties that the server sends but the wire classes lack are skipped instead of
            // failing materialization.
            context.IgnoreMissingProperties = true;
            return context;
        }

        public static WireMeal AddMeal(string name, decimal price)
        {
            DataServiceContext context = Context();
            WireMeal meal = new WireMeal { MealName = name, MealPrice = price };
            context.AddObject("Meals", meal);
            context.SaveChanges();
            return meal;
        }

        /// <summary>
        /// A null meal stores a null foreign key for that chair. The two ready flags are not set,
        /// so they go out as false.
        /// </summary>
        public static WireSeating AddSeating(int table, DateTime time, bool complete, WireMeal chairOne, WireMeal chairTwo)
        {
            DataServiceContext context = Context();
            WireSeating seating = new WireSeating
            {
                Table = table,
                SeatingTime = time,
                SeatingComplete = complete,
                Seating_Meal = chairOne == null ? (int?)null : chairOne.Id,
                Seating_Meal1 = chairTwo == null ? (int?)null : chairTwo.Id,
            };
            context.AddObject("Seatings", seating);
            context.SaveChanges();
            return seating;
        }

        public static WireSeating ReadSeating(int id)
        {
            // The key goes straight into the URI segment. Single throws unless exactly one seating
            // comes back.
            return Context().Execute<WireSeating>(new Uri("Seatings(" + id + ")", UriKind.Relative)).Single();
        }
    }

    [DataServiceKey("Id")]
    public class WireMeal
    {
        public int Id { get; set; }
        public string MealName { get; set; }
        public decimal MealPrice { get; set; }
    }

    [DataServiceKey("Id")]
    public class WireSeating
    {
        public int Id { get; set; }
        public DateTime SeatingTime { get; set; }
        public int Table { get; set; }
        public bool ChairOneMealReady { get; set; }
        public bool ChairTwoMealReady { get; set; }
        public bool SeatingComplete { get; set; }
        /// <summary>
        /// As AddSeating fills them, Seating_Meal holds chair one's meal id and Seating_Meal1 holds
        /// chair two's.
        /// </summary>
        public int? Seating_Meal { get; set; }
        public int? Seating_Meal1 { get; set; }
    }
}
