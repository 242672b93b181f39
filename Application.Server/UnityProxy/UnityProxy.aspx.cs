/*
 * Runs as an ASP.NET page that reads the Action query string value and talks to the application's
 * OData service at "applicationdata.svc" through the LSRestaurantService client context. It writes
 * plain text back: meals lists each meal, status lists open seatings, new adds a seating, close
 * marks one complete, and order sets the meals for its two chairs. Each action catches its own
 * exceptions and writes them through ShowError. An Action that matches no case produces an empty
 * response.
 */
using System; 
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace LightSwitchApplication.UnityProxy
{
    using LightSwitchApplication.LSRestaurantService;

    public partial class UnityProxy : System.Web.UI.Page
    {
        public static string BaseSiteUrl
        {
            get 
            {
                HttpContext context = HttpContext.Current;
                string baseSiteUrl = string.Format("{0}://{1}{2}/",
                    context.Request.Url.Scheme,
                    context.Request.Url.Authority,
                    context.Request.ApplicationPath.TrimEnd(new char[] { '/' }));
                return baseSiteUrl;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            // Each action reads only the parameters it needs: TableNumber for new, SeatingID for
            // close and order, and the two chair meals for order.
            string SeatingID = Convert.ToString(Request.QueryString["SeatingID"]);
            string TableNumber = Convert.ToString(Request.QueryString["TableNumber"]);
            string Action = Convert.ToString(Request.QueryString["Action"]);
            string ChairOneMeal = Convert.ToString(Request.QueryString["ChairOneMeal"]);
            string ChairTwoMeal = Convert.ToString(Request.QueryString["ChairTwoMeal"]);

            SeatingID = Server.UrlDecode(SeatingID);
            TableNumber = Server.UrlDecode(TableNumber); 
            Action = Server.UrlDecode(Action);
            ChairOneMeal = Server.UrlDecode(ChairOneMeal);
            ChairTwoMeal = Server.UrlDecode(ChairTwoMeal);


            // A new client context is created for each request against the service root, so no
            // tracked entities carry over between requests.
            var context = new
            LightSwitchApplication.LSRestaurantService.ApplicationData(new Uri(string.Format("{0}applicationdata.svc/",
                                                BaseSiteUrl)));

            // These are independent if blocks, but Action holds a single value, so at most one
            // block runs.
            if (Action == "meals")
            {
                try
                {
                    string ReturnText = "";
                    // The query is sent to the service only when the foreach below enumerates it.
                    var List = 
                    from Meals in context.Meals
                    select Meals;

                    foreach (Meal Item in List)
                    {
                        // Each meal is written as its id in brackets followed by its name, with no
                        // separator, for example "[1]Soup[2]Steak".
                        ReturnText += string.Format("[{0}]{1}", Item.Id.ToString(), Item.MealName);
                    }
                    Response.Write(ReturnText);
                }
                catch (Exception ex)
                {
                    Response.Write(ShowError(ex));
                }
            }

            if (Action == "status")
            {
                try
                {
                    string ReturnText = "";
                    // Only seatings whose SeatingComplete is false are requested, so closed
                    // seatings never appear in status.
                    var OpenSeatings = from Seatings in context.Seatings
                                   where Seatings.SeatingComplete == false
                                   select Seatings;

                    foreach (Seating Item in OpenSeatings)
                    {
                        // Writes eight fields joined by '+' inside one bracket pair, for example
                        // "[7+3+<time>+False+2+True+0+False]". SeatingTime and the booleans are
                        // formatted with the server's current culture.
                        ReturnText += string.Format("[{0}+{1}+{2}+{3}+{4}+{5}+{6}+{7}]",
                            Item.Id,
                            Item.Table,
                            Item.SeatingTime,
                            Item.SeatingComplete,
                            Item.Seating_Meal == null ? "0" : Item.Seating_Meal.ToString(),
                            Item.ChairOneMealReady,
                            Item.Seating_Meal1 == null ? "0" : Item.Seating_Meal1.ToString(),
                            Item.ChairTwoMealReady);
                    }
                    Response.Write(ReturnText);
                }
                catch (Exception ex)
                {
                    Response.Write(ShowError(ex));
                }
            }

            if (Action == "new")
            {
                try
                {
                    // A new seating starts open, with neither chair's meal ready.
                    Seating Seating = new Seating();
                    Seating.ChairOneMealReady = false;
                    Seating.ChairTwoMealReady = false;
                    Seating.SeatingComplete = false;
                    Seating.SeatingTime = DateTime.Now;
                    // A missing TableNumber converts to 0. Text that is not a number throws
                    // FormatException, and the catch below writes it out through ShowError.
                    Seating.Table = Convert.ToInt32(TableNumber);
                    context.AddToSeatings(Seating);
                    // Batch sends the pending changes in a single request.
                    context.SaveChanges(System.Data.Services.Client.SaveChangesOptions.Batch);
                    // The Id is written only after SaveChanges has returned.
                    Response.Write(Seating.Id);
                }
                catch (Exception ex)
                {
                    Response.Write(ShowError( ex));
                }
            }

            if (Action == "close")
            {
                try
                {
                    string ReturnText = "";
                    // FirstOrDefault yields null when no seating has that id, and that null leads
                    // to the "not found" branch.
                    Seating Seating = context.Seatings.Where(Seatings => Seatings.Id ==
                    Convert.ToInt32(SeatingID)).FirstOrDefault();

                    if (Seating != null)
                    {
                        Seating.SeatingComplete = true;
                        context.UpdateObject(Seating);
                        context.SaveChanges(System.Data.Services.Client.SaveChangesOptions.Batch);
                    }
                    else
                    {
                        ReturnText = "Seating was not found";
                    }
                    // On success the response body is empty. Otherwise it is the "not found" text.
                    Response.Write(ReturnText);
                }
                catch (Exception ex)
                {
                    Response.Write(ShowError(ex));
                }
            }

            if (Action == "order")
            {
                try
                {
                    string ReturnText = "";
                    Seating Seating = context.Seatings.Where(Seatings => Seatings.Id ==
                    Convert.ToInt32(SeatingID)).FirstOrDefault();

                    if (Seating != null)
                    {
                        // A missing chair parameter converts to 0, so that chair's meal is
                        // cleared.
                        int ChairOneMealId = Convert.ToInt32(ChairOneMeal);
                        int ChairTwoMealId = Convert.ToInt32(ChairTwoMeal);
                        // Any id of 0 or less clears the chair. For example, ChairOneMeal "4" sets
                        // Seating_Meal to 4, while "0" or "-1" sets it to null.
                        if (ChairOneMealId > 0)
                        {
                            Seating.Seating_Meal = ChairOneMealId;
                        }
                        else
                        {
                            Seating.Seating_Meal = null;
                        }

                        if (ChairTwoMealId > 0)
                        {
                            Seating.Seating_Meal1 = ChairTwoMealId;
                        }
                        else
                        {
                            Seating.Seating_Meal1 = null;
                        }
                        // UpdateObject marks the seating as modified so that SaveChanges sends it.
                        context.UpdateObject(Seating);
                        context.SaveChanges(System.Data.Services.Client.SaveChangesOptions.Batch);
                    }
                    else
                    {
                        ReturnText = "Seating was not found";
                    }
                    Response.Write(ReturnText);
                }
                catch (Exception ex)
                {
                    Response.Write(ShowError(ex));
                }
            }

        }

        /// <summary>
        /// If the inner exception is a DataServiceClientException, its message is parsed as XML,
        /// and each direct child element whose local name is "message" is returned followed by
        /// "&lt;br /&gt;". If that message is not XML, the raw inner message is returned. Any other
        /// exception yields only the outer exception's message.
        /// </summary>
        private string ShowError(Exception ex)
        {
            //eg "<errorresult xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\">\r\n  <code></code>\r\n  <message xml:lang=\"en-US\">Error registering document:101</message>\r\n</errorresult>"

            string Text = "";
            if (ex.InnerException is System.Data.Services.Client.DataServiceClientException)
            {
                using (var stringReader = new StringReader(ex.InnerException.Message))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // The DTD is ignored, and with no resolver nothing outside the message string
                    // is loaded while it is parsed.
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(stringReader, settings))
                    {
                        XElement Error;
                        try
                        {
                            Error = XElement.Load(xmlReader);
                        }
                        catch (XmlException)
                        {
                            // If the inner message cannot be parsed as XML, its text is returned
                            // unchanged.
                            return ex.InnerException.Message;
                        }

                        // Matching on LocalName ignores the namespace. Only direct children of the
                        // root are searched.
                        var nodes = from node in Error.Elements()
                                    where node.Name.LocalName == "message"
                                    select node;

                        foreach (XElement node in nodes)
                        {
                            Text += string.Format("{0}<br />", node.Value);
                        }
                    }
                }

            }
            else
            {
                Text = string.Format("{0}", ex.Message);
            }
            return Text;
        }
    }
}
