/*
 * Exercises UnityProxy.aspx through Server.Unity, which returns the response text before the
 * page's DOCTYPE. Meals are added through the service client, and seatings through the proxy's own
 * new action. The status answer is a run of bracketed, plus-separated records, and StatusOf picks
 * out one seating's record. Failures come back as message text, and ShowError's formatting is also
 * called directly through reflection with built exceptions.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using LightSwitchApplication.LSRestaurantService;
using NUnit.Framework;

namespace Tests.Web
{
    /// <summary>UnityProxy.aspx as the Unity game calls it.</summary>
    [TestFixture]
    public class UnityProxyTests
    {
        private static int AddMeal(string name)
        {
            var service = Server.Service();
            Meal meal = new Meal { MealName = name, MealPrice = 5m };
            service.AddToMeals(meal);
            // SaveChanges fills meal.Id with the key the server assigned.
            service.SaveChanges();
            return meal.Id;
        }

        private static string StatusOf(int seatingId)
        {
            // Matches each bracketed run that contains no closing bracket. The "+" after the id
            // keeps seating 12 from matching "[123+...". The result is null when the seating is
            // absent, and Single throws if two records match.
            return Regex.Matches(Server.Unity("status"), @"\[[^\]]*\]").Cast<Match>()
                .Select(m => m.Value).SingleOrDefault(s => s.StartsWith("[" + seatingId + "+"));
        }

        [Test]
        public void MealsListsEveryMealWithItsId()
        {
            int id = AddMeal("Burger");
            Assert.That(Server.Unity("meals"), Does.Contain(string.Format("[{0}]Burger", id)));
        }

        [Test]
        public void NewOpensASeatingAtTheTable()
        {
            // The new action answers with nothing but the new seating's id.
            int id = int.Parse(Server.Unity("new&TableNumber=4"));
            // A new seating's record ends with 0 for both meal ids and False for each flag.
            Assert.That(StatusOf(id), Does.StartWith("[" + id + "+4+").And.EndWith("+False+0+False+0+False]"));
        }

        [Test]
        public void OrderSetsBothChairsMealsAndZeroClearsOne()
        {
            int mealId = AddMeal("Fish");
            int id = int.Parse(Server.Unity("new&TableNumber=2"));
            // A successful order answers with empty text. The fourth and second-to-last fields
            // carry chair one's and chair two's meal ids.
            Assert.That(Server.Unity(string.Format("order&SeatingID={0}&ChairOneMeal={1}&ChairTwoMeal={1}", id, mealId)), Is.Empty);
            Assert.That(StatusOf(id), Does.EndWith(string.Format("+{0}+False+{0}+False]", mealId)));
            // A meal id of 0 clears that chair, which reads back as 0.
            Server.Unity(string.Format("order&SeatingID={0}&ChairOneMeal={1}&ChairTwoMeal=0", id, mealId));
            Assert.That(StatusOf(id), Does.EndWith(string.Format("+{0}+False+0+False]", mealId)));
        }

        [Test]
        public void CloseTakesTheSeatingOutOfStatus()
        {
            int id = int.Parse(Server.Unity("new&TableNumber=6"));
            Assert.That(Server.Unity("close&SeatingID=" + id), Is.Empty);
            // A closed seating no longer appears in the status list.
            Assert.That(StatusOf(id), Is.Null);
        }

        [Test]
        public void ErrorsComeBackAsTheirMessages()
        {
            // Per these expectations, the service's own error messages come back each followed by
            // "<br />", and other exceptions come back as their bare message.
            Assert.That(Server.Unity("new&TableNumber=abc"), Is.EqualTo("Input string was not in a correct format."));
            int id = int.Parse(Server.Unity("new&TableNumber=1"));
            Assert.That(Server.Unity("close&SeatingID=999999"), Is.EqualTo("Resource not found for the segment 'Seatings(999999)'.<br />"));
            Assert.That(Server.Unity("order&SeatingID=999999&ChairOneMeal=0&ChairTwoMeal=0"), Does.EndWith("<br />"));
            Assert.That(Server.Unity("close&SeatingID=abc"), Is.EqualTo("Exception has been thrown by the target of an invocation."));
            Assert.That(Server.Unity(string.Format("order&SeatingID={0}&ChairOneMeal=999999&ChairTwoMeal=0", id)), Does.Contain("Seating_Meal").And.EndWith("<br />"));

            // An answer that is not OData error XML (a gateway's page), and one with two messages.
            Assert.That(ShowError("<html><body><hr><center>502 Bad Gateway</center></body></html>"), Is.EqualTo("<html><body><hr><center>502 Bad Gateway</center></body></html>"));
            // Each message element is shown followed by "<br />", so two messages give "One<br
            // />Two<br />".
            Assert.That(ShowError("<error><code/><message>One</message><message>Two</message></error>"), Is.EqualTo("One<br />Two<br />"));
        }

        private static string ShowError(string answer)
        {
            // Wraps the answer as the message of a client exception with status 502, inside a
            // query exception. ShowError is a private instance method, so it is invoked on a new
            // UnityProxy.
            var error = new DataServiceQueryException("An error occurred while processing this request.", new DataServiceClientException(answer, 502));
            return (string)typeof(LightSwitchApplication.UnityProxy.UnityProxy).GetMethod("ShowError", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new LightSwitchApplication.UnityProxy.UnityProxy(), new object[] { error });
        }
    }
}
