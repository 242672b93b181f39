/*
 * Starts the client once per fixture against the server at ServerData.ServerUrl, then opens each
 * screen by executing one of the application's commands, edits or adds rows in its collections and
 * saves through the screen. Each test checks the outcome by reopening the screen or by reading
 * rows straight from the server through ServerData. Names made unique and randomized times and
 * prices let the assertions pick out the test's own rows among any others the server holds.
 */
using System;
using System.Linq;
using LightSwitchApplication;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Framework.Client;
using NUnit.Framework;

namespace ClientTests
{
    /// <summary>
    /// The client's screens against the running server: each screen opened through the
    /// application's own command, its rows edited or added and saved through the screen.
    /// </summary>
    [TestFixture]
    public class ScreenTests
    {
        /// <summary>
        /// Shared by the tests to offset seating times and meal prices, so values differ from run
        /// to run.
        /// </summary>
        private static readonly Random random = new Random();

        [OneTimeSetUp]
        public void StartClient()
        {
            ClientStart.Start(ServerData.ServerUrl);
        }

        private static string Unique(string name)
        {
            // Appends the first eight hex digits of a new GUID's "N" form, separated by a space.
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Runs the application's command and returns the screen it opened.</summary>
        private static TScreen Run<TScreen>(Func<Application.DetailsClass.CommandSet, ApplicationCommand<Application, Application.DetailsClass>> command)
        {
            command(Application.Current.Details.Commands).Execute();
            // This assumes the command has already made its screen the active one when Execute
            // returns; a screen of another type fails the cast with InvalidCastException.
            return (TScreen)Application.Current.ActiveScreen;
        }

        [Test]
        public void AllMealsAddsTwoMealsAndSavesThem()
        {
            string fish = Unique("Fish"), soup = Unique("Soup");
            AllMeals screen = Run<AllMeals>(c => c.ShowAllMeals);
            Meal first = screen.Meals.AddNew();
            first.MealName = fish;
            first.MealPrice = 9.5m;
            Meal second = screen.Meals.AddNew();
            second.MealName = soup;
            second.MealPrice = 4.25m;
            screen.Save();
            // An unsaved Meal has Id 0 (as the last test checks), so positive, distinct ids show
            // that the save sent back each row's server-assigned identity.
            Assert.That(first.Id, Is.GreaterThan(0));
            Assert.That(second.Id, Is.GreaterThan(0).And.Not.EqualTo(first.Id));

            AllMeals again = Run<AllMeals>(c => c.ShowAllMeals);
            // A new screen instance means the meals are loaded again rather than reused from the
            // first screen.
            Assert.That(again, Is.Not.SameAs(screen));
            Assert.That(again.Meals.Where(m => m.MealName == fish || m.MealName == soup).Select(m => Tuple.Create(m.Id, m.MealName, m.MealPrice)),
                Is.EquivalentTo(new[] { Tuple.Create(first.Id, fish, 9.5m), Tuple.Create(second.Id, soup, 4.25m) }));
        }

        [Test]
        public void AllSeatingsMarksAChairsMealReadyAndSavesIt()
        {
            WireMeal steak = ServerData.AddMeal(Unique("Steak"), 21m);
            WireMeal salad = ServerData.AddMeal(Unique("Salad"), 8m);
            // Steak is chair one's meal and salad chair two's; neither chair's meal is ready yet.
            WireSeating made = ServerData.AddSeating(6, new DateTime(2031, 3, 1, 19, 30, 0), false, steak, salad);

            AllSeatings screen = Run<AllSeatings>(c => c.ShowAllSeatings);
            Seating seating = screen.Seatings.Single(s => s.Id == made.Id);
            Assert.That(seating.ChairOneMeal.MealName, Is.EqualTo(steak.MealName));
            Assert.That(seating.ChairTwoMeal.MealName, Is.EqualTo(salad.MealName));
            Assert.That(seating.ChairOneMealReady, Is.False);
            seating.ChairOneMealReady = true;
            screen.Save();

            // Read from the server rather than through the client, so the test sees the stored
            // row; the two meal references must survive the save unchanged.
            WireSeating stored = ServerData.ReadSeating(made.Id);
            Assert.That(stored.ChairOneMealReady, Is.True);
            Assert.That(stored.ChairTwoMealReady, Is.False);
            Assert.That(stored.Seating_Meal, Is.EqualTo(steak.Id));
            Assert.That(stored.Seating_Meal1, Is.EqualTo(salad.Id));
            Assert.That(Run<AllSeatings>(c => c.ShowAllSeatings).Seatings.Single(s => s.Id == made.Id).ChairOneMealReady, Is.True);
        }

        [Test]
        public void CurrentSeatingsShowsOnlyOpenSeatingsOldestFirstWithTheirMeals()
        {
            WireMeal burger = ServerData.AddMeal(Unique("Burger"), 9m);
            WireMeal pie = ServerData.AddMeal(Unique("Pie"), 5m);
            // Up to 100000 minutes past noon, so this run's seatings sort apart from those of
            // other runs.
            DateTime noon = new DateTime(2032, 1, 1, 12, 0, 0).AddMinutes(random.Next(100000));
            WireSeating later = ServerData.AddSeating(2, noon.AddHours(2), false, burger, pie);
            WireSeating earlier = ServerData.AddSeating(3, noon, false, pie, null);
            WireSeating closed = ServerData.AddSeating(4, noon.AddHours(1), true, burger, burger);

            CurrentSeatings screen = Run<CurrentSeatings>(c => c.ShowCurrentSeatings);
            Seating[] rows = screen.Seatings.ToArray();
            Assert.That(rows.All(s => !s.SeatingComplete), Is.True);
            Assert.That(rows.Select(s => s.SeatingTime), Is.Ordered);
            // Filtered to this test's three seatings: the closed one must be absent, and ordering
            // by time puts earlier ahead of later.
            Assert.That(rows.Select(s => s.Id).Where(id => id == later.Id || id == earlier.Id || id == closed.Id), Is.EqualTo(new[] { earlier.Id, later.Id }));
            Seating first = rows.Single(s => s.Id == earlier.Id), second = rows.Single(s => s.Id == later.Id);
            Assert.That(first.ChairOneMeal.MealName, Is.EqualTo(pie.MealName));
            Assert.That(first.ChairTwoMeal, Is.Null);
            Assert.That(second.ChairOneMeal.MealName, Is.EqualTo(burger.MealName));
            Assert.That(second.ChairTwoMeal.MealName, Is.EqualTo(pie.MealName));
        }

        [Test]
        public void AllMealsReportsTheServersRefusalOfAMealWithoutAName()
        {
            // A price between 1000 and 1999.99 marks this meal; for example, Next returning 12345
            // gives 1000 + 123.45 = 1123.45.
            decimal price = 1000m + random.Next(100000) / 100m;
            AllMeals screen = Run<AllMeals>(c => c.ShowAllMeals);
            Meal nameless = screen.Meals.AddNew();
            nameless.MealPrice = price;

            // The meal has no MealName, so Save must throw; afterwards the meal has no id, and a
            // fresh screen shows no meal at that price.
            Exception refused = Assert.Catch(() => screen.Save());
            Assert.That(refused.Message, Does.Contain("MealName"));
            Assert.That(nameless.Id, Is.EqualTo(0));
            Assert.That(Run<AllMeals>(c => c.ShowAllMeals).Meals.Any(m => m.MealPrice == price), Is.False);
        }
    }
}
