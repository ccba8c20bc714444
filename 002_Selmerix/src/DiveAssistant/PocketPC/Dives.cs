/*
 * Keeps a diver's dive log in memory as two collections: a list of DiveDetail summaries read from
 * Dives_tab, and a Hashtable of full PPCDive objects keyed by dive id that fills lazily on lookup.
 * The summary list drives the statistics properties and PreviousDive, while full dives are built
 * on demand and cached. Deleting a dive removes it from both collections and from the database,
 * along with its deco stops and tanks. New dive ids come from a static counter seeded once from
 * the table's largest DiveId.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class Dives
    {
        /// <summary>
        /// Null after the parameterless constructor; AvgDepth, MaxDepth and getDiveFromID lookups
        /// of uncached ids read it, so they need the diverID constructor.
        /// </summary>
        protected PPCDiver diver;
        protected List<DiveDetail> diveDetailList;
        protected Hashtable cachedDiveList;

public Dives()
{
    cachedDiveList = new Hashtable();
    diveDetailList = new List<DiveDetail>();
}


public Dives(int diverID)
{
    cachedDiveList = new Hashtable();
    diveDetailList = new List<DiveDetail>();
    string diveQuery;
    DiveDetail diveDetail = null;

    // The loop below reads the columns back by position, so their order here must match reader
    // indexes 0 to 23.
    diveQuery = "SELECT  DiveId, DiveNo, DiveDate, Site, Location, Depth, SurfaceIntervalHours, SurfaceIntervalMinutes"
        + ", TimeBottomHours, TimeBottomMinutes, TimeInHours, TimeInMinutes, TimeOutHours, TimeOutMinutes, Unit, DiveBuddy"
        + ", ConditionsFresh, ConditionsSalt, ConditionsShore, ConditionsBoat, ConditionsWaves, ConditionsCurrent, ConditionsSurf, ConditionsSurge" +
        " FROM Dives_tab WHERE DiverID = " + diverID + " ORDER BY DiveNo";

    SqlCeConnection diveLogConn = PPCConnection.getLogConnection();
    SqlCeDataReader diveReader;

    SqlCeCommand diveCommand = diveLogConn.CreateCommand();
    diveCommand.CommandText = diveQuery;
    diveReader = diveCommand.ExecuteReader();

    while (diveReader.Read())
    {
        diveDetail = new DiveDetail();
        diveDetail.ID = PPCConnection.getInt(diveReader, 0);
        diveDetail.DiveNo =  PPCConnection.getInt(diveReader, 1);
        diveDetail.DiveDate = PPCConnection.getDate(diveReader, 2);
        diveDetail.Site = PPCConnection.getString(diveReader, 3);
        diveDetail.Location = PPCConnection.getString(diveReader, 4);
        diveDetail.Depth = PPCConnection.getString(diveReader, 5);
        diveDetail.SurfaceIntervalHours = PPCConnection.getString(diveReader, 6);
        diveDetail.SurfaceIntervalMinutes = PPCConnection.getString(diveReader, 7);
        diveDetail.TimeBottomHours = PPCConnection.getString(diveReader, 8);
        diveDetail.TimeBottomMinutes = PPCConnection.getString(diveReader, 9);
        diveDetail.TimeInHours = PPCConnection.getString(diveReader, 10);
        diveDetail.TimeInMinutes = PPCConnection.getString(diveReader, 11);
        diveDetail.TimeOutHours = PPCConnection.getString(diveReader, 12);
        diveDetail.TimeOutMinutes = PPCConnection.getString(diveReader, 13);
        diveDetail.Unit = PPCConnection.getString(diveReader, 14);
        diveDetail.DiveBuddy = PPCConnection.getString(diveReader, 15);
        diveDetail.ConditionsFresh = PPCConnection.getBool(diveReader, 16);
        diveDetail.ConditionsSalt = PPCConnection.getBool(diveReader, 17);
        diveDetail.ConditionsShore = PPCConnection.getBool(diveReader, 18);
        diveDetail.ConditionsBoat = PPCConnection.getBool(diveReader, 19);
        diveDetail.ConditionsWaves = PPCConnection.getBool(diveReader, 20);
        diveDetail.ConditionsCurrent = PPCConnection.getBool(diveReader, 21);
        diveDetail.ConditionsSurf = PPCConnection.getBool(diveReader, 22);
        diveDetail.ConditionsSurge = PPCConnection.getBool(diveReader, 23);

        diveDetailList.Add(diveDetail);
    }
    diveReader.Close();
    
    // diver is taken from the current diver in Program.DiverList, not looked up by the diverID
    // argument.
    diver = (PPCDiver) Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());
}


public void AddDive(PPCDive dive)
{
    // The summary is appended first; Hashtable.Add in AddDiveToCache then throws ArgumentException
    // if the id is already cached.
    AddDiveDetails(dive);
    AddDiveToCache(dive);
}
private void AddDiveDetails(PPCDive dive)
{
    DiveDetail  diveDetail = new DiveDetail();
    diveDetail.ID = dive.ID;
    diveDetail.Depth = dive.Depth;
    diveDetail.DiveDate = dive.DiveDate;
    diveDetail.DiveNo = dive.DiveNo;
    diveDetail.Location = dive.Location;
    diveDetail.Site = dive.Site;
    diveDetail.SurfaceIntervalHours = dive.SurfaceIntervalHours;
    diveDetail.SurfaceIntervalMinutes = dive.SurfaceIntervalMinutes;
    diveDetail.TimeBottomHours = dive.TimeBottomHours;
    diveDetail.TimeBottomMinutes = dive.TimeBottomMinutes;
    diveDetail.TimeInHours = dive.TimeInHours;
    diveDetail.TimeInMinutes = dive.TimeInMinutes;
    diveDetail.TimeOutHours = dive.TimeOutHours;
    diveDetail.TimeOutMinutes = dive.TimeOutMinutes;
    diveDetail.Unit = dive.Unit;
    diveDetail.DiveBuddy = dive.DiveBuddy;
    diveDetail.ConditionsBoat = dive.ConditionsBoat;
    diveDetail.ConditionsCurrent = dive.ConditionsCurrent;
    diveDetail.ConditionsFresh = dive.ConditionsFresh;
    diveDetail.ConditionsSalt = dive.ConditionsSalt;
    diveDetail.ConditionsShore = dive.ConditionsShore;
    diveDetail.ConditionsSurf = dive.ConditionsSurf;
    diveDetail.ConditionsSurge = dive.ConditionsSurge;
    diveDetail.ConditionsWaves = dive.ConditionsWaves;

    diveDetailList.Add(diveDetail);
}
private void AddDiveToCache(PPCDive dive)
{
    cachedDiveList.Add(dive.ID, dive);
}

/// <summary>
/// Gets the DiveDetail at index position i
/// </summary>
public DiveDetail GetDiveDetail(int i)
{
    return diveDetailList[i];
}

/// <summary>
/// Linear search that returns the first summary with a matching ID, or null when none matches.
/// </summary>
public DiveDetail GetDiveDetailByID(int id)
{
    int i = 0;
    bool found = false;
    DiveDetail current = null;
    DiveDetail foundDiveDetail = null;
    while (!found && i < diveDetailList.Count)
    {
        current = diveDetailList[i];
        if (current.ID == id)
        {
            foundDiveDetail = current;
            found = true;
        }
        i++;
    }

    return foundDiveDetail;

}

/// <summary>
/// Computes the surface interval from prevDive's out time to newDive's in time, split into days,
/// hours and minutes. Example: out at 10:30 and in at 14:15 on the same day gives 3.75 hours, so
/// Days 0, Hours 3, Minutes 45.
/// </summary>
public SurfaceInterval CalcSI(PPCDive prevDive, PPCDive newDive)
{
    SurfaceInterval si = new SurfaceInterval();


    int hours;
    int minutes;


    DateTime outTime, inTime;
    TimeSpan tickWind;

    try
    {
        // Hour and minute strings that fail to parse count as 0, and a null prevDive also lands in
        // these catch blocks.
        hours = Int32.Parse(prevDive.TimeOutHours);
    }
    catch
    {
        hours = 0;
    }
    try
    {
        minutes = Int32.Parse(prevDive.TimeOutMinutes);
    }
    catch
    {
        minutes = 0;
    }

    // With no previous dive the out time is a fixed early date, so the interval is counted from
    // then.
    if (prevDive == null)
        outTime = new DateTime(1900, 1, 1);
    else
        outTime = new DateTime(prevDive.DiveDate.Year, prevDive.DiveDate.Month, prevDive.DiveDate.Day, hours, minutes, 0);
    try
    {
        hours = Int32.Parse(newDive.TimeInHours);
    }
    catch
    {
        hours = 0;
    }
    try
    {
        minutes = Int32.Parse(newDive.TimeInMinutes);
    }
    catch
    {
        minutes = 0;
    }
    inTime = new DateTime(newDive.DiveDate.Year, newDive.DiveDate.Month, newDive.DiveDate.Day, hours, minutes, 0);
    // When the new dive starts before the previous one ended, si is returned exactly as freshly
    // constructed.
    if (inTime.Ticks >= outTime.Ticks)
    {
        tickWind = new TimeSpan(inTime.Ticks - outTime.Ticks);
        si.Days = (int)(tickWind.TotalDays);
        si.Hours = (int)(tickWind.TotalHours % 24);
        si.Minutes = (int)(tickWind.TotalMinutes % 60);
    }


    return si;
}


/// <summary>
/// The value -1 means not loaded yet; the counter is static, so every Dives instance shares it.
/// </summary>
protected static int maxId = -1;
public static void LoadMaxId()
{
    string query = "SELECT Max(DiveId) FROM Dives_tab";

    SqlCeDataReader rdr = PPCConnection.RunQuery(query);
    // Exceptions from Read are not caught here and reach the caller; finally still closes the
    // reader.
    try
    {
        rdr.Read();
        // An empty table gives NULL, so numbering starts at 1 on the first getNextId call.
        if (rdr.IsDBNull(0))
        {
            maxId = 0;
        }
        else
        {
            maxId = (int)rdr.GetInt64(0);
        }
    }
    finally
    {
        rdr.Close();
    }
}

public static int getNextId()
{
    // Loads lazily on first use and then increments in memory only. Example: a largest DiveId of
    // 12 gives 13, then 14, without rereading the table.
    if (maxId == -1)
    {
        LoadMaxId();
    }
    maxId++;
    return maxId;
}
public int TotalDives
{
    get
    {
        // Starts from the diver's recorded Dives count (0 if it does not parse) and adds the dives
        // in this list. Example: "40" with 5 listed dives gives 45.
        PPCDiver diver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());

        int totals = 0;
        try
        {
            totals = Int32.Parse(diver.Dives);
        }
        catch
        {
            //ignore for now
        }
        totals += this.Count;
        return totals;
    }
}

public int MaxDiveNo
{
    get
    {
        int maxDiveNo = 0;
        int diveNo;
        DiveDetail diveDetail = null;

        for (int i = 0; i < this.Count; i++)
        {
            diveDetail = GetDiveDetail(i);
            diveNo = diveDetail.DiveNo;
            // A strict greater-than against a starting value of 0 means an empty list yields 0.
            if (diveNo > maxDiveNo)
            {
                maxDiveNo = diveNo;
            }
        }
        return maxDiveNo;
    }
}
public double AvgDepth
{
    get
    {
        DiveDetail diveDetail = null;
        double avgDepth = 0.0;
        double depth = 0.0;

        for (int i = 0; i < this.Count; i++)
        {
            diveDetail = GetDiveDetail(i);
            depth = diveDetail.DiverDepth(diver.Unit);

            avgDepth = avgDepth + depth;
        }
        // With an empty list this is 0.0 divided by 0, which yields NaN rather than throwing.
        return avgDepth / this.Count;
    }
}

public double MaxDepth
{
    get
    {
        DiveDetail diveDetail = null;
        double tempDepth = 0.0;
        double maxDepth = 0.0;

        for (int i = 0; i < this.Count; i++)
        {
            diveDetail = GetDiveDetail(i);
            tempDepth = diveDetail.DiverDepth(diver.Unit);
            // Depths at or below 0 never replace the starting 0, so an empty list returns 0.
            if (tempDepth > maxDepth)
            {
                maxDepth = tempDepth;
            }
        }
        return maxDepth;
    }
}

public int MaxDiveTime
{
    get
    {
        DiveDetail diveDetail = null;
        int maxDiveTime = 0;
        int diveTime = 0;

        for (int i = 0; i < this.Count; i++)
        {
            diveDetail = GetDiveDetail(i);
            diveTime = diveDetail.DiveTime;
            if (diveTime > maxDiveTime)
            {
                maxDiveTime = diveTime;
            }
        }
        return maxDiveTime;
    }
}

public int TotalDiveTime
{
    get
    {
        DiveDetail diveDetail = null;
        int divingTime = 0;
        int totalDiving = 0;

        try
        {
            PPCDiver diver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());
            // The diver's recorded DiveTime string seeds the total; failure to parse it, or any
            // error while fetching the diver, counts as 0.
            divingTime = Int32.Parse(diver.DiveTime);
        }
        catch
        {
            divingTime = 0;
        }
        totalDiving = totalDiving + divingTime;
        for (int i = 0; i < this.Count; i++)
        {
            diveDetail = GetDiveDetail(i);
            divingTime = diveDetail.DiveTime;
            totalDiving = totalDiving + divingTime;
        }
        return totalDiving;
    }
}
public int AvgDiveTime
{
    get
    {
        // Integer division truncates, and TotalDives must be above zero or this throws
        // DivideByZeroException. Example: 600 over 45 gives 13.
        return this.TotalDiveTime / this.TotalDives;
    }
}
public int Count
{
    get
    {
        return diveDetailList.Count;
    }
}

public PPCDive getDiveFromID(int id)
{
    // Hashtable returns null for an absent key, which triggers building the full dive with the
    // stored diver's ID and caching it.
    PPCDive dive = (PPCDive)cachedDiveList[id];
    if (dive == null)
    {
        dive = new PPCDive(id, diver.ID);
        if (dive != null)
            cachedDiveList.Add(id, dive);
    }
    return dive;
}
public void DeleteDive(int id)
{
    // the order of cleanup is important here
    //  1) remove the dive details from the list
    DiveDetail diveDetail = GetDiveDetailByID(id);
    diveDetailList.Remove(diveDetail);
    diveDetail = null;
    
    // Going through the cache means an uncached dive is constructed here, so that its ID is
    // available for the deco-stop and tank cleanup.
    PPCDive dive = getDiveFromID(id);
    if (dive != null)
    {
        //  2) delete the dive from the database
        DeleteDiveFromDatabase(id);
        cachedDiveList.Remove(id);
        //  3) delete all the deco stops
        PPCDecoStops stops = new PPCDecoStops(dive.ID);
        // Iterates from the last index down so the loop stays valid if DeleteDecoStop shrinks the
        // collection.
        for (int i = stops.Count - 1; i >= 0; i--)
        {
            PPCDecoStop stop = (PPCDecoStop)stops.getDecoStop(i);
            stops.DeleteDecoStop(stop.ID);
        }
        //  4) delete the tanks
        PPCTanks tanks = new PPCTanks(dive.ID);
        // Uses the same reverse order as the deco-stop loop, for DeleteTank.
        for (int i = tanks.Count - 1; i >= 0; i--)
        {
            PPCTank tank = (PPCTank)tanks.getTank(i);
            tanks.DeleteTank(tank.ID);
        }

    }
}

private void DeleteDiveFromDatabase(int diveID)
{
    try
    {
        // The three statements share one try, so a failure skips the remaining ones and is only
        // logged. The Delete_tab row records the removed dive id under the tag 'Dive'.
        string statement = "DELETE FROM Dives_tab WHERE DiveId=" + diveID;
        PPCConnection.RunStatement(statement);

        statement = "DELETE FROM DiveSignature_tab WHERE Id=" + diveID;
        PPCConnection.RunStatement(statement);

        statement = "INSERT INTO Delete_tab VALUES('Dive', " + diveID + ")";
        PPCConnection.RunStatement(statement);
    }
    catch (Exception e)
    {
        Log.WriteLog("Dives", "DeleteDiveFromDatabase", e.ToString());
        Console.WriteLine("Error: {0}", e.ToString());
    }
}

public PPCDive PreviousDive(PPCDive aDive)
{
    DiveDetail tempDiveDetail = null; ;
    PPCDive previousDive = null;

    int previousDiveNoIdx = -1;
    int previousDiveIdx = -1;

    // Picks the summary with the largest DiveNo below aDive.DiveNo. Example: numbers 3, 5 and 8
    // with aDive.DiveNo 7 select 5. Ties keep the first one found, and no match returns null.
    for (int i = 0; i < Count; i++)
    {
        tempDiveDetail = this.GetDiveDetail(i);
        if ( (tempDiveDetail.DiveNo > previousDiveNoIdx) && (tempDiveDetail.DiveNo < aDive.DiveNo))
        {
            previousDiveNoIdx = tempDiveDetail.DiveNo;
            previousDiveIdx = tempDiveDetail.ID;
        }
    }
    if (previousDiveIdx != -1)
    {
        previousDive = (PPCDive)cachedDiveList[previousDiveIdx];
        if (previousDive == null)
        {
            // Unlike getDiveFromID, this uses aDive.DiverId rather than the stored diver.
            previousDive = new PPCDive(previousDiveIdx, aDive.DiverId); // slow
            cachedDiveList.Add(previousDive.ID, previousDive);
        }
    }

    return previousDive;
}
}
}
