/*
 * Tests ApplicationData.svc over HTTP in two ways: with the generated service client from
 * Server.Service(), and with raw Atom feeds fetched by WebClient and read by namespace. One test
 * inserts in a batch, reads the expanded feed, then updates and deletes. The others check the
 * status and error text the service sends back for a bad foreign key and a missing key.
 * ErrorMessage takes the message text out of the error XML inside a client exception.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using LightSwitchApplication.LSRestaurantService;
using NUnit.Framework;

namespace Tests.Web
{
    /// <summary>ApplicationData.svc over HTTP, through the WCF Data Services client as the service reference uses it.</summary>
    [TestFixture]
    public class ODataTests
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace Data = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        private static readonly XNamespace Metadata = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";

        /// <summary>
        /// Downloads a path under the service root and parses the whole body as XML.
        /// </summary>
        private static XElement Get(string path)
        {
            using (WebClient client = new WebClient())
                return XElement.Parse(client.DownloadString(Server.Root + "ApplicationData.svc/" + path));
        }

        private static string ErrorMessage(Exception ex)
        {
            // Expects the inner exception's message to be the service's error XML. It returns the
            // first m:message element's text.
            return XElement.Parse(ex.InnerException.Message).Element(Metadata + "message").Value;
        }

        /// <summary>A seating as a client with navigation properties sees it.</summary>
        [System.Data.Services.Common.DataServiceKey("Id")]
        public class LinkedSeating : Seating
        {
            /// <summary>
            /// The navigation property that SetLink names below. ResolveName maps this type to
            /// Seating's name, so the server receives an ordinary Seating.
            /// </summary>
            public Meal ChairOneMeal { get; set; }
        }

        [Test]
        public void InsertsInOneBatchThenReadsUpdatesAndDeletes()
        {
            var service = Server.Service();
            // The generated resolver is kept and wrapped, so every type other than LinkedSeating
            // resolves as before.
            Func<Type, string> resolveName = service.ResolveName;
            service.ResolveName = type => resolveName(type == typeof(LinkedSeating) ? typeof(Seating) : type);
            string name = "Pie-" + Guid.NewGuid();
            Meal pie = new Meal { MealName = name, MealPrice = 3.5m };
            Meal tea = new Meal { MealName = "Tea", MealPrice = 1m };
            LinkedSeating seating = new LinkedSeating { Table = 9, SeatingTime = new DateTime(2031, 1, 1, 20, 0, 0) };
            service.AddToMeals(pie);
            service.AddToMeals(tea);
            service.AddToSeatings(seating);
            service.SetLink(seating, "ChairOneMeal", pie);
            // Batch sends both inserts, the seating and its link to pie in one request, even
            // though pie has no key yet. Afterwards each object's Id holds its stored key.
            service.SaveChanges(SaveChangesOptions.Batch);
            Assert.That(seating.Id, Is.GreaterThan(0));

            // The Table and Id filter narrows the feed to this seating, and $expand inlines both
            // meal links. Single expects exactly one entry.
            XElement feed = Get(string.Format("Seatings()?$filter=Table eq 9 and Id ge {0}&$orderby=SeatingTime desc&$expand=ChairOneMeal,ChairTwoMeal", seating.Id));
            XElement entry = feed.Elements(Atom + "entry").Single();
            // Setting the link filled the Seating_Meal foreign key with pie's Id.
            Assert.That(entry.Descendants(Data + "Seating_Meal").Single().Value, Is.EqualTo(pie.Id.ToString()));
            // The expanded meal sits in an m:inline element under the link titled ChairOneMeal.
            XElement inline = entry.Elements(Atom + "link").Single(l => (string)l.Attribute("title") == "ChairOneMeal").Element(Metadata + "inline");
            Assert.That(inline.Descendants(Data + "MealName").Single().Value, Is.EqualTo(name));

            var readBack = Server.Service();
            Seating read = readBack.Seatings.Where(s => s.Id == seating.Id).FirstOrDefault();
            read.ChairTwoMealReady = true;
            // readBack tracks read from the query, so UpdateObject can mark it as modified.
            readBack.UpdateObject(read);
            readBack.SaveChanges();
            // A new client reads the stored value rather than readBack's tracked copy.
            Assert.That(Server.Service().Seatings.Where(s => s.Id == seating.Id).FirstOrDefault().ChairTwoMealReady, Is.True);

            readBack.DeleteObject(read);
            readBack.SaveChanges();
            Assert.That(Get("Seatings()?$filter=Id eq " + seating.Id).Elements(Atom + "entry"), Is.Empty);
        }

        [Test]
        public void RefusesASeatingWhoseMealDoesNotExist()
        {
            var service = Server.Service();
            // No meal has Id 999999, so the store rejects the insert on the Seating_Meal foreign
            // key.
            service.AddToSeatings(new Seating { Table = 1, SeatingTime = DateTime.Now, Seating_Meal = 999999 });
            var ex = Assert.Throws<DataServiceRequestException>(() => service.SaveChanges(SaveChangesOptions.Batch));
            Assert.That(ErrorMessage(ex), Does.Contain("FOREIGN KEY constraint \"Seating_Meal\""));
        }

        [Test]
        public void AnswersAMissingKeyWith404AndTheErrorXml()
        {
            // Per the expected message, the Id equality is sent as the key segment
            // Seatings(999999). The server answers that segment with 404 rather than an empty
            // feed, so FirstOrDefault throws.
            var ex = Assert.Throws<DataServiceQueryException>(() => Server.Service().Seatings.Where(s => s.Id == 999999).FirstOrDefault());
            Assert.That(ex.Response.StatusCode, Is.EqualTo(404));
            Assert.That(ErrorMessage(ex), Is.EqualTo("Resource not found for the segment 'Seatings(999999)'."));
        }
    }
}
