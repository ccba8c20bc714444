/*
 * Collects one SyncResult per synchronised record and rolls them up by record type. AddResult
 * builds each entry from its arguments and appends it, and Count and the indexer read entries back
 * in the order they were added. Summary walks the whole list on every read and returns a fresh
 * list of per-type upload and download counts.
 */
using System.Collections;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The results of a synchronisation, one per record.
	/// </summary>
	public class SyncResults
	{
		/// <summary>
		/// Holds only SyncResult objects, since AddResult is the only code that writes to this
		/// private list.
		/// </summary>
		private ArrayList mResults = new ArrayList();

		public SyncResults()
		{
		}

		public void AddResult(bool success, int id, string description, string type, string action, string direction)
		{
			SyncResult result = new SyncResult();
			result.Success = success;
			result.ID = id;
			result.Description = description;
			result.Type = type;
			result.Action = action;
			result.Direction = direction;
			mResults.Add(result);
		}

		public int Count
		{
			get { return mResults.Count; }
		}

		/// <summary>
		/// An index outside 0 to Count-1 makes the ArrayList throw ArgumentOutOfRangeException.
		/// </summary>
		public SyncResult this[int i]
		{
			get { return (SyncResult)mResults[i]; }
		}

		/// <summary>
		/// One SyncResultSummary per type, in the order the types first came
		/// </summary>
		public ArrayList Summary
		{
			// The Hashtable finds a type's running counts, and the ArrayList keeps the order in
			// which types were first seen. For example, A/Upload/ok, B/Download/fail,
			// A/Upload/fail gives [A: UploadSuccess 1, UploadFail 1], [B: DownloadFail 1].
			get
			{
				ArrayList summary = new ArrayList();
				Hashtable byType = new Hashtable();
				foreach (SyncResult result in mResults)
				{
					// A missing key makes the Hashtable return null, which is how a new type is
					// detected.
					SyncResultSummary sum = (SyncResultSummary)byType[result.Type];
					if (sum == null)
					{
						sum = new SyncResultSummary();
						sum.Type = result.Type;
						byType[result.Type] = sum;
						summary.Add(sum);
					}
					// Only the exact, case-sensitive string "Upload" counts as an upload. Any
					// other direction, null included, is counted as a download.
					if (result.Direction == "Upload")
					{
						if (result.Success) sum.UploadSuccess++; else sum.UploadFail++;
					}
					else
					{
						if (result.Success) sum.DownloadSuccess++; else sum.DownloadFail++;
					}
				}
				return summary;
			}
		}
	}

	/// <summary>
	/// Counts of the results of one type.
	/// </summary>
	public class SyncResultSummary
	{
		public string Type;
		public int UploadSuccess;
		public int DownloadSuccess;
		public int UploadFail;
		public int DownloadFail;

		public SyncResultSummary()
		{
		}
	}
}
