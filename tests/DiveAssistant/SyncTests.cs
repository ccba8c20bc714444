/*
 * Exercises PPCSync on a database rebuilt for each test. Sending writes pocketpc.xml with the
 * records changed since Program.LastSynchronized, plus deletions. Receiving applies the new,
 * update and delete entries of a desktop.xml built from the records just sent. A third test fakes
 * a desktop with no connections in the registry and checks that the sync menu reports it. The
 * constructor replaces Program.DiverList so SaveDiver adds to a list matching the new database.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using OpenNETCF.Win32;
using Selmerix.DiveAssistant.PocketPC;
using Xunit;

namespace Tests.DiveAssistant
{
	// Sync through PPCSync in a fresh log database: pocketpc.xml sent, desktop.xml received (Program.Path/sync).
	public class SyncTests
	{
		PPCSync pSync = new PPCSync();

		public SyncTests()
		{
			PPCConnection.getLogConnection().Close();
			File.Delete(Program.Path + "DiveLog.sdf");
			PPCConnection.SetupDatabase();
			PPCDivers.LoadMaxId();
			// Qualification ids are reloaded as well, since one test saves a qualification.
			PPCQualifications.LoadMaxId();
			Dives.LoadMaxId();
			Program.DiverList = new PPCDivers(-1);
		}

		static PPCDiver SaveDiver(string name, DateTime lastUpdated)
		{
			PPCDiver diver = new PPCDiver(-1);
			diver.ProvideNewID(PPCDivers.getNextId());
			diver.DiverName = name;
			// The caller sets LastUpdated, which decides whether the diver counts as changed since
			// the last sync.
			diver.LastUpdated = lastUpdated;
			diver.Save();
			Program.DiverList.addDiver(diver);
			// Each saved diver becomes current, so the last one saved replaces the earlier.
			Program.DiverList.setCurrentDiver(diver.ID);
			return diver;
		}

		static PPCDive SaveDive(int diverId, int no, string site)
		{
			PPCDive dive = new PPCDive(-1, diverId);
			dive.ProvideNewID(Dives.getNextId());
			dive.DiveNo = no;
			dive.Site = site;
			dive.Save();
			return dive;
		}

		XmlElement Send()
		{
			pSync.SendData();
			XmlDocument sent = new XmlDocument();
			sent.Load(Path.Combine(Program.Path, "sync", "pocketpc.xml"));
			return sent.DocumentElement;
		}

		static XmlElement Copy(XmlNode into, XmlNode record)
		{
			// ImportNode with deep copy lets a record from the sent document, with all its child
			// fields, be appended to the answer; the copy is returned so its fields can be edited.
			return (XmlElement)into.AppendChild(into.OwnerDocument.ImportNode(record, true));
		}

		[Fact]
		public void SendsWhatChangedSinceLastSynchronized()
		{
			// Old was updated in 2005, before the 2006 sync, and is left out; Sylvia, updated now,
			// is the only diver sent.
			SaveDiver("Old", new DateTime(2005, 1, 1));
			PPCDiver diver = SaveDiver("Sylvia", DateTime.Now);
			SaveDive(diver.ID, 1, "Thistlegorm");
			PPCDive gone = SaveDive(diver.ID, 2, "Giannis D");
			// The deleted dive goes out only as a delete entry, leaving Thistlegorm as the single
			// dive sent.
			new PPCDives(diver.ID).DeleteDive(gone.ID);
			Program.LastSynchronized = Connection.DateString(new DateTime(2006, 1, 1));

			XmlElement sent = Send();
			Assert.Equal(1, sent["divers"].ChildNodes.Count);
			Assert.Equal("Sylvia", sent["divers"]["diver"]["name"].InnerText);
			Assert.Equal(1, sent["dives"].ChildNodes.Count);
			Assert.Equal("Thistlegorm", sent["dives"]["dive"]["divesite"].InnerText);
			Assert.Equal(gone.ID.ToString(), sent["deletes"]["delete"]["id"].InnerText);

			// the next sync sends only what changed since this one
			pSync.UpdateLastSynced();
			// Nothing has changed since UpdateLastSynced, so both sections come back empty.
			sent = Send();
			Assert.Equal(0, sent["divers"].ChildNodes.Count);
			Assert.Equal(0, sent["dives"].ChildNodes.Count);
		}

		[Fact]
		public void ReceivesNewUpdatedAndDeletedRecords()
		{
			PPCDiver diver = SaveDiver("Sylvia", DateTime.Now);
			SaveDive(diver.ID, 1, "Thistlegorm");
			PPCDive gone = SaveDive(diver.ID, 2, "Giannis D");
			PPCQualification q = new PPCQualification(-1, diver.ID);
			q.ProvideNewID(PPCQualifications.getNextId());
			q.QualificationName = "Rescue Diver";
			q.LastUpdated = DateTime.Now;
			q.Save();
			// An empty last-sync value gives a sent file that holds the diver, dive and
			// qualification records copied below.
			Program.LastSynchronized = "";
			XmlElement sent = Send();

			// the desktop answers with records in the format it was sent
			XmlDocument answer = new XmlDocument();
			XmlElement root = (XmlElement)answer.AppendChild(answer.CreateElement("divelog"));
			XmlNode deletes = root.AppendChild(answer.CreateElement("deletes"));
			// Each section is given empty new and update children, and only some of them are
			// filled below.
			foreach (string name in "divers emergencies buddies locations divesites diver_qualifications kits kit_services dives decostops signatures mixes weights operators gpss divekits".Split(' '))
			{
				XmlNode section = root.AppendChild(answer.CreateElement(name));
				section.AppendChild(answer.CreateElement("new"));
				section.AppendChild(answer.CreateElement("update"));
			}
			// Deletes Giannis D, and a DecoStop id 1 although no deco stop was saved.
			deletes.InnerXml = "<delete><type>Dive</type><id>" + gone.ID + "</id></delete><delete><type>DecoStop</type><id>1</id></delete>";
			// Rod is the sent Sylvia record under id 50; the new dive is the Thistlegorm record
			// moved to diver 50 as Blue Hole.
			XmlElement rod = Copy(root["divers"]["new"], sent["divers"]["diver"]);
			rod["id"].InnerText = "50";
			rod["name"].InnerText = "Rod";
			XmlElement newDive = Copy(root["dives"]["new"], sent.SelectSingleNode("dives/dive[divesite='Thistlegorm']"));
			newDive["diveId"].InnerText = "50";
			newDive["diverId"].InnerText = "50";
			newDive["divesite"].InnerText = "Blue Hole";
			// Placed under update, the same Thistlegorm record keeps its id, so the existing dive
			// is renamed rather than added.
			Copy(root["dives"]["update"], sent.SelectSingleNode("dives/dive[divesite='Thistlegorm']"))["divesite"].InnerText = "Thistlegorm wreck";
			Copy(root["diver_qualifications"]["update"], sent["diver_qualifications"]["diver_qualification"])["qualification"].InnerText = "Instructor";
			answer.Save(Path.Combine(Program.Path, "sync", "desktop.xml"));

			// Afterwards diver 50 and its dive exist, the qualification is renamed, and Sylvia
			// keeps one dive: Giannis D is deleted and Thistlegorm renamed.
			Assert.True(pSync.ProcessDesktopData());
			PPCDivers divers = new PPCDivers(-1);
			Assert.Equal("Rod", divers.getIdDiver(50).DiverName);
			Assert.Equal("Instructor", ((PPCQualification)divers.getIdDiver(diver.ID).Qualifications.getQualification(0)).QualificationName);
			Assert.Equal("Blue Hole", new PPCDives(50).getDive(0).Site);
			PPCDives dives = new PPCDives(diver.ID);
			Assert.Equal(1, dives.Count);
			Assert.Equal("Thistlegorm wreck", dives.getDive(0).Site);
		}

		[Fact]
		public void SyncWithoutConnectionSaysSo()
		{
			RegistryKey key = Registry.LocalMachine.CreateSubKey("System\\State\\Connections\\Desktop");
			// With Count 0 under this key, the sync menu is expected to report no connection.
			key.SetValue("Count", 0);
			key.Close();
			pSync.SetDesktopRunning(true);
			pSync.SetPocketPCStatus(0);
			formMain form = new formMain();

			// close the message box once it shows, keeping its text (Mono's MessageBoxForm)
			string said = null;
			// This timer ticks inside the message box's modal loop, where the box captioned Not
			// Connected has its private msgbox_text read and is closed.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// OpenForms is copied first because closing a form during the loop changes the
				// collection.
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (f.Text == "Not Connected")
					{
						said = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
						f.Close();
					}
				}
			};
			timer.Start();
			// The click handler is private, so it is invoked by reflection with a null sender.
			typeof(formMain).GetMethod("menuItemSync_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
			timer.Stop();
			form.Dispose();
			Assert.StartsWith("The Pocket PC is not connected to the PC.", said);
			Assert.Equal("0", PPCRegistry.getDAValue("PocketPC Status"));
		}
	}
}
