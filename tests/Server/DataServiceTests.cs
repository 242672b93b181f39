/*
 * Tests the application's data service in process through DataWorkspace. Entities are added
 * through one workspace and checked through a new one, so assertions see stored values rather than
 * objects cached by the first workspace. The helpers only add entities to a workspace's pending
 * changes; nothing is stored until ApplicationData.SaveChanges. The tests cover navigation between
 * seatings and meals, key lookups, the computed SeatingName, the permission list, and a save the
 * store refuses.
 */
using System;
using System.Linq;
using LightSwitchApplication;
using Microsoft.LightSwitch;
using NUnit.Framework;

namespace Tests.Server
{
    /// <summary>The server's data service, in process, through DataWorkspace as the server's own code reaches them.</summary>
    [TestFixture]
    public class DataServiceTests
    {
        /// <summary>
        /// The new meal stays pending in the workspace until its ApplicationData is saved.
        /// </summary>
        private static Meal AddMeal(DataWorkspace workspace, string name, decimal price)
        {
            Meal meal = workspace.ApplicationData.Meals.AddNew();
            meal.MealName = name;
            meal.MealPrice = price;
            return meal;
        }

        private static Seating AddSeating(DataWorkspace workspace, int table, DateTime time)
        {
            Seating seating = workspace.ApplicationData.Seatings.AddNew();
            seating.Table = table;
            seating.SeatingTime = time;
            return seating;
        }

        [Test]
        public void StoresAndReadsMealsAndSeatings()
        {
            DataWorkspace first = new DataWorkspace();
            Meal burger = AddMeal(first, "Burger", 9.5m);
            Meal fish = AddMeal(first, "Fish", 12m);
            // The fixed time puts earlier at 12:00 and later at 12:30. Later is added first, so
            // the ordering check below depends on time rather than on insertion order.
            DateTime now = new DateTime(2030, 1, 1, 12, 0, 0);
            Seating later = AddSeating(first, 7, now.AddMinutes(30));
            later.ChairOneMeal = burger;
            later.ChairTwoMeal = fish;
            Seating earlier = AddSeating(first, 3, now);
            // One save stores all five entities and assigns their Ids, which the next two asserts
            // rely on.
            first.ApplicationData.SaveChanges();
            Assert.That(burger.Id, Is.GreaterThan(0));
            Assert.That(later.Id, Is.Not.EqualTo(earlier.Id));

            DataWorkspace second = new DataWorkspace();
            Seating read = second.ApplicationData.Seatings_Single(later.Id);
            Assert.That(read.Table, Is.EqualTo(7));
            Assert.That(read.ChairOneMeal.MealName, Is.EqualTo("Burger"));
            Assert.That(read.ChairTwoMeal.MealPrice, Is.EqualTo(12m));
            // Seatings1 is expected to list the seatings that point to burger as chair one's meal,
            // here only later.
            Assert.That(read.ChairOneMeal.Seatings1.Select(s => s.Id), Is.EqualTo(new[] { later.Id }));

            // Filtering and ordering run in the query. The in-memory Where after Execute keeps
            // only this test's two seatings, since rows from other tests may also be open. The
            // expected order is earlier (12:00) and then later (12:30).
            var open = second.ApplicationData.Seatings.Where(s => s.SeatingComplete == false).OrderBy(s => s.SeatingTime)
                .Execute().Where(s => s.Id == earlier.Id || s.Id == later.Id).Select(s => s.Id);
            Assert.That(open, Is.EqualTo(new[] { earlier.Id, later.Id }));

            // An update, a cleared link and a delete all go out in one save.
            read.SeatingComplete = true;
            read.ChairTwoMeal = null;
            second.ApplicationData.Seatings_Single(earlier.Id).Delete();
            second.ApplicationData.SaveChanges();

            DataWorkspace third = new DataWorkspace();
            Seating edited = third.ApplicationData.Seatings_Single(later.Id);
            Assert.That(edited.SeatingComplete, Is.True);
            Assert.That(edited.ChairTwoMeal, Is.Null);
            Assert.That(third.ApplicationData.Seatings_SingleOrDefault(earlier.Id), Is.Null);
        }

        [Test]
        public void LooksUpByIdThrowingOrGivingNullWhenNothingMatches()
        {
            DataWorkspace workspace = new DataWorkspace();
            Meal meal = AddMeal(workspace, "Soup", 4m);
            Seating seating = AddSeating(workspace, 2, DateTime.Now);
            workspace.ApplicationData.SaveChanges();

            DataWorkspace reader = new DataWorkspace();
            Assert.That(reader.ApplicationData.Seatings_Single(seating.Id).Table, Is.EqualTo(2));
            Assert.That(reader.ApplicationData.Meals_SingleOrDefault(meal.Id).MealName, Is.EqualTo("Soup"));
            // A missing key and a null key both give null from SingleOrDefault, while Single with
            // a missing key throws InvalidOperationException.
            Assert.That(reader.ApplicationData.Meals_SingleOrDefault(-1), Is.Null);
            Assert.That(reader.ApplicationData.Meals_SingleOrDefault(null), Is.Null);
            Assert.Throws<InvalidOperationException>(() => reader.ApplicationData.Seatings_Single(-1));
        }

        [Test]
        public void NamesASeatingByTableAndTimeOnlyOnceItHasATable()
        {
            // The seating is never saved; SeatingName is read straight from the new entity.
            Seating seating = new DataWorkspace().ApplicationData.Seatings.AddNew();
            DateTime time = new DateTime(2030, 5, 6, 19, 30, 0);
            seating.SeatingTime = time;
            Assert.That(seating.SeatingName, Is.Null);
            seating.Table = 4;
            // The expected text uses the same string.Format, so the time part follows the current
            // culture on both sides. Table 4 gives "[Table: 4] " followed by the time's default
            // text.
            Assert.That(seating.SeatingName, Is.EqualTo(string.Format("[Table: 4] {0}", time)));
        }

        [Test]
        public void ListsTheSecurityAdministrationPermission()
        {
            Assert.That(Permissions.AllPermissions, Does.Contain(Permissions.SecurityAdministration));
        }

        [Test]
        public void ASaveTheStoreRefusesStoresNothing()
        {
            DataWorkspace workspace = new DataWorkspace();
            // The Guid makes the name unique, so rows left by earlier runs cannot match the check
            // below.
            Meal named = AddMeal(workspace, "Refused-" + Guid.NewGuid(), 1m);
            // This second meal has no MealName, so the save fails with a message naming MealName.
            // The final check shows the valid meal was not stored either.
            workspace.ApplicationData.Meals.AddNew().MealPrice = 2m;
            Assert.That(() => workspace.ApplicationData.SaveChanges(), Throws.Exception.With.Message.Contains("MealName"));

            Assert.That(new DataWorkspace().ApplicationData.Meals.Execute().Select(m => m.MealName), Has.No.Member(named.MealName));
        }
    }
}
