/*
 * Saves diver, organisation, dive, kit, buddy and location records through the project's data
 * classes, then loads them back by ID and compares them field by field. Most record kinds follow
 * the same order: LoadMaxId, then getNextId for a new ID, given through ProvideNewID or the ID
 * property, then Save. Child records take their parent's ID in the constructor.
 */
using System;
using System.IO;
using Selmerix.DiveAssistant;
using Selmerix.DiveAssistant.PocketPC;
using Xunit;

namespace Tests.DiveAssistant
{
	// Each test saves through the project's own classes into a fresh log database, then loads it back.
	public class DataLayerTests
	{
		/// <summary>
		/// A fixed time in whole seconds. Dates must come back equal to it after the round trip.
		/// </summary>
		static readonly DateTime When = new DateTime(2007, 5, 12, 10, 30, 0);

		/// <summary>
		/// xUnit makes a new instance for each test, so this runs before every test. The log
		/// connection is closed before the file is deleted, and then SetupDatabase builds a new
		/// database.
		/// </summary>
		public DataLayerTests()
		{
			PPCConnection.getLogConnection().Close();
			File.Delete(Program.Path + "DiveLog.sdf");
			PPCConnection.SetupDatabase();
		}

		[Fact]
		public void DiverWithQualification()
		{
			PPCDivers.LoadMaxId();
			// Built with -1 and given its ID from getNextId before Save.
			PPCDiver diver = new PPCDiver(-1);
			diver.ProvideNewID(PPCDivers.getNextId());
			diver.DiverName = "Sylvia";
			diver.Unit = "metric";
			diver.Alert = 2;
			diver.ConfirmSave = true;
			diver.Save();
			PPCQualification q = new PPCQualification(-1, diver.ID);
			q.ProvideNewID(PPCQualifications.getNextId());
			q.Organisation = "PADI";
			q.QualificationName = "Rescue Diver";
			q.Expires = true;
			q.ExpiryDate = When;
			q.Save();

			// Fetched by ID through a new PPCDivers rather than the object that was saved.
			PPCDiver loaded = new PPCDivers(-1).getIdDiver(diver.ID);
			Assert.Equal("Sylvia", loaded.DiverName);
			Assert.Equal(2, loaded.Alert);
			Assert.True(loaded.ConfirmSave);
			Assert.Equal(1, loaded.Qualifications.Count);
			PPCQualification lq = (PPCQualification)loaded.Qualifications.getQualification(0);
			Assert.Equal("Rescue Diver", lq.QualificationName);
			Assert.True(lq.Expires);
			Assert.Equal(When, lq.ExpiryDate);
		}

		[Fact]
		public void OrganisationKeepsTheDateItWasAdded()
		{
			DiveOrganisations.LoadMaxId();
			DiveOrganisation org = new DiveOrganisation(-1);
			org.ProvideNewID(DiveOrganisations.getNextId());
			org.ShortName = "CMAS";
			org.Save();

			Assert.Equal(DateTime.Today, new DiveOrganisation(org.ID).LastUpdated.Date);
		}

		[Fact]
		public void DiveWithTwoTanksAndDecoStop()
		{
			// The second argument, 1, is passed again when the dive is loaded at the end.
			PPCDive dive = new PPCDive(-1, 1);
			dive.ProvideNewID(Dives.getNextId());
			dive.DiveNo = 7;
			dive.DiveDate = When;
			dive.Site = "Thistlegorm";
			dive.SafetyStop = true;
			dive.Save();
			PPCTanks.LoadMaxId();
			PPCDecoStops.LoadMaxId();
			// The tanks are saved in the order 12, 7. The load expects the 7 at index 1, so the
			// order must be kept.
			foreach (string size in new string[] { "12", "7" })
			{
				PPCTank tank = new PPCTank(-1, dive.ID);
				tank.ID = PPCTanks.getNextId();
				tank.Size = size;
				tank.O2 = "32";
				tank.Save();
			}
			PPCDecoStop stop = new PPCDecoStop(-1, dive.ID);
			stop.ID = PPCDecoStops.getNextId();
			// 4.5 is exact in float, so the direct equality check below holds.
			stop.Depth = 4.5f;
			stop.Time = 3;
			stop.Save();

			PPCDive loaded = new PPCDive(dive.ID, 1);
			Assert.Equal(7, loaded.DiveNo);
			Assert.Equal(When, loaded.DiveDate);
			Assert.Equal("Thistlegorm", loaded.Site);
			Assert.True(loaded.SafetyStop);
			Assert.Equal(2, loaded.Tanks().Count);
			Assert.Equal("7", loaded.Tanks().getTank(1).Size);
			Assert.Equal("32", loaded.Tanks().getTank(0).O2);
			Assert.Equal(4.5f, loaded.Stops().getDecoStop(0).Depth);
			Assert.Equal(3, loaded.Stops().getDecoStop(0).Time);
		}

		[Fact]
		public void DiveKitWithServiceHistory()
		{
			PPCDiveKits.LoadMaxId();
			PPCKitServiceHistories.LoadMaxId();
			PPCDiveKit kit = new PPCDiveKit(-1);
			kit.ProvideNewID(PPCDiveKits.getNextId());
			// DiverID 2 is the key that PPCDiveKits(2) loads by below.
			kit.DiverID = 2;
			kit.type = "Regulator";
			kit.brand = "Apeks";
			kit.serviceDate = When;
			kit.Save();
			PPCKitServiceHistory history = new PPCKitServiceHistory(-1, kit.ID);
			history.ID = PPCKitServiceHistories.getNextId();
			history.Servicer = "Dive Shop";
			history.ServiceDate = When;
			history.Save();

			PPCDiveKit loaded = new PPCDiveKits(2).getIDDiveKit(kit.ID);
			Assert.Equal("Apeks", loaded.brand);
			Assert.Equal(When, loaded.serviceDate);
			PPCKitServiceHistory lh = (PPCKitServiceHistory)loaded.KitServiceHistories().getHistory(0);
			Assert.Equal("Dive Shop", lh.Servicer);
			Assert.Equal(When, lh.ServiceDate);
		}

		[Fact]
		public void BuddyIsKeptBySecondSetup()
		{
			PPCBuddies.LoadMaxId();
			PPCBuddy buddy = new PPCBuddy(-1, 3);
			buddy.ProvideNewID(PPCBuddies.getNextId());
			buddy.firstName = "Jacques";
			buddy.lastName = "O'Neill";
			buddy.Organisation = "CMAS";
			buddy.Save();
			// A second buddy under 4, with no fields set, must not appear among diver 3's buddies.
			new PPCBuddy(PPCBuddies.getNextId(), 4).Save();

			// Running SetupDatabase again on the existing file must keep the rows already saved.
			// Diver 3 must still have exactly one buddy afterwards.
			PPCConnection.SetupDatabase();
			PPCBuddies buddies = new PPCBuddies(3);
			Assert.Equal(1, buddies.Count);
			PPCBuddy loaded = (PPCBuddy)buddies.getIDBuddy(buddy.ID);
			// The apostrophe in the name must come back unchanged.
			Assert.Equal("O'Neill", loaded.lastName);
			Assert.Equal("CMAS", loaded.Organisation);
		}

		[Fact]
		public void LocationWithDiveSite()
		{
			PPCLocations.LoadMaxId();
			PPCLocation location = new PPCLocation(-1, 5);
			location.ProvideNewID(PPCLocations.getNextId());
			location.location = "Red Sea";
			location.Country = "Egypt";
			location.Save();
			PPCDiveSite site = new PPCDiveSite(-1);
			site.ID = PPCDiveSites.getNextId();
			site.LocationId = location.ID;
			site.Name = "Ras Mohammed";
			site.Latitude = "27.73";
			site.Save();
			// The site is saved on its own, then added to the location. The load must find exactly
			// one site under the location.
			location.AddDiveSite(site);

			PPCLocation loaded = new PPCLocations(5).getIDLocation(location.ID);
			Assert.Equal("Egypt", loaded.Country);
			Assert.Equal(1, loaded.DiveSitesCount);
			Assert.Equal("Ras Mohammed", loaded.getDiveSite(0).Name);
			Assert.Equal("27.73", loaded.getDiveSite(0).Latitude);
		}
	}
}
