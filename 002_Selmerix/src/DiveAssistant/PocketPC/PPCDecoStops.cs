/*
 * Holds the stops of one dive as a list that the base class fills from DecoStops_tab, filtered by
 * DiveId and sorted by Id. New stop ids come from a static counter shared by all instances, which
 * LoadMaxId seeds from the table before getNextId is used. DeleteDecoStop and Duplicate change
 * both the list and the table.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The decompression stops of a dive.
	/// </summary>
	public class PPCDecoStops : LoadableObjectList
	{
		protected static int maxId = 0;

		/// <summary>
		/// Counts up from the last loaded maximum: with ids 3 and 7 in the table, LoadMaxId sets 7
		/// and the next calls return 8, then 9. An empty table gives NULL, so the counter starts at
		/// 0 and the first id is 1.
		/// </summary>
		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(Id) FROM DecoStops_tab");
			try
			{
				reader.Read();
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCDecoStops", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public PPCDecoStops(int aDiveId)
		{
			TableName = "DecoStops_tab";
			IdColumnName = "Id";
			OrderByColumnName = "Id";
			restricted = true;
			RestrictionColumnName = "DiveId";
			RestrictionValue = aDiveId;
			Construct(aDiveId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCDecoStop(anId, ID);
		}

		public PPCDecoStop getDecoStop(int i)
		{
			EnsureLoaded();
			return (PPCDecoStop)sList[i];
		}

		public void DeleteDecoStop(int stopId)
		{
			for (int i = 0; i < Count; i++)
			{
				if (getDecoStop(i).ID == stopId)
				{
					Remove(getDecoStop(i));
					break;
				}
			}
			try
			{
				PPCConnection.RunStatement("DELETE FROM DecoStops_tab WHERE Id=" + stopId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('DecoStop', " + stopId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCDecoStops", "DeleteDecoStop", e.ToString());
			}
		}

		public void Duplicate(PPCDecoStops origStops)
		{
			for (int i = 0; i < origStops.Count; i++)
			{
				PPCDecoStop aStop = origStops.getDecoStop(i);
				PPCDecoStop newStop = new PPCDecoStop(-1, this.ID);
				newStop.ProvideNewID(getNextId());
				newStop.Depth = aStop.Depth;
				newStop.Time = aStop.Time;
				newStop.LastUpdated = DateTime.Now;
				newStop.Save();
				this.Add(newStop);
			}
		}
	}
}
