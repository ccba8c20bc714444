/*
 * Holds three small supporting types: a lazily built, fixed list of country names read by
 * position, a plain record describing the outcome of one sync item, and a list of kit service
 * history entries that is loaded through the LoadableObjectList base. Countries keeps its names in
 * one static ArrayList shared by every caller. The first call to Count or GetCountry fills that
 * list, and later calls read the same list. KitServiceHistories leaves loading to its base class,
 * and each lookup calls EnsureLoaded before it touches sList, so callers need not load the list
 * themselves.
 */
namespace Selmerix.DiveAssistant.PocketPC
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using GeoFramework.Gps;

	/// <summary>
	/// Serves a fixed list of country names by zero-based position, so a caller can fill a picker
	/// from Count and then GetCountry(i) for each index. The instance constructor does nothing,
	/// because all of the state and the members are static.
	/// </summary>
	internal class Countries

	{

		/// <summary>
		/// Stays null until the first read through Count or GetCountry. After that it holds the 236
		/// names in the order PopulateCountries adds them, and every caller shares it for the life
		/// of the process.
		/// </summary>
		private static ArrayList mCountries;
		public Countries()
		{}

		public static int Count
		{
			get {
				// This is the lazy fill: the first read builds the list, so Count returns 236, and
				// later reads skip this block.
				if (mCountries == null)
				{
					mCountries = new ArrayList();
					PopulateCountries();
				}
				return mCountries.Count;
			}
		}

		/// <summary>
		/// Returns the name at position i after the same lazy fill that Count performs. For
		/// example, GetCountry(0) is "Afghanistan" and GetCountry(Count - 1) is "Zimbabwe". An
		/// index below zero, or at or above Count, makes the ArrayList indexer throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static string GetCountry(int i)
		{
			if (mCountries == null)
			{
				mCountries = new ArrayList();
				PopulateCountries();
			}
			return (string)mCountries[i];
		}

		/// <summary>
		/// Puts a fresh list into mCountries and adds each name in turn, so the add order alone
		/// fixes each country's index. Inserting or removing a name shifts the position of every
		/// name after it, which changes what any index stored elsewhere returns.
		/// </summary>
		private static void PopulateCountries()
		{
			mCountries = new ArrayList();

			// Each name is stored exactly as written here, capitalisation included, and nothing in
			// this class sorts or normalises the names.
			mCountries.Add( "Afghanistan" );
			mCountries.Add( "Albania" );
			mCountries.Add( "Algeria" );
			mCountries.Add( "American Samoa" );
			mCountries.Add("Andorra");
			mCountries.Add("Angola");
			mCountries.Add("Anguilla");
			mCountries.Add("Antarctica");
			mCountries.Add("Antigua and Barbuda" );
			mCountries.Add("Argentina");
			mCountries.Add("Armenia");
			mCountries.Add("Aruba");
			mCountries.Add("Australia");
			mCountries.Add("Austria");
			mCountries.Add("Azerbaijan");
			mCountries.Add("Bahamas");
			mCountries.Add("Bahrain");
			mCountries.Add("Bangladesh");
			mCountries.Add("Barbados");
			mCountries.Add("Belarus");
			mCountries.Add("Belgium");
			mCountries.Add("Belize");
			mCountries.Add("Benin");
			mCountries.Add("Bermuda");
			mCountries.Add("Bhutan");
			mCountries.Add("Bolivia");
			mCountries.Add("Bosnia and Herzegovina");
			mCountries.Add("Botswana");
			mCountries.Add("Bouvet Island");
			mCountries.Add("Brazil");
			mCountries.Add("British Indian Ocean Territory");
			mCountries.Add("Brunei Darussalam");
			mCountries.Add("Bulgaria");
			mCountries.Add("Burkina Faso");
			mCountries.Add("Burundi");
			mCountries.Add("Cambodia");
			mCountries.Add("Cameroon");
			mCountries.Add("Canada");
			mCountries.Add("Cape Verde");
			mCountries.Add("Cayman Islands");
			mCountries.Add("Central African Republic");
			mCountries.Add("Chad");
			mCountries.Add("Chile");
			mCountries.Add("China");
			mCountries.Add("Christmas Island");
			mCountries.Add("Cocos (keeling) Islands");
			mCountries.Add("Colombia");
			mCountries.Add("Comoros");
			mCountries.Add("Congo");
			mCountries.Add("Cook islandS");
			mCountries.Add("Costa rica");
			mCountries.Add("Cote d'ivoire");
			mCountries.Add("Croatia");
			mCountries.Add("Cuba");
			mCountries.Add("Cyprus");
			mCountries.Add("Czech Republic");
			mCountries.Add("Denmark");
			mCountries.Add("Djibouti");
			mCountries.Add("Dominica");
			mCountries.Add("Dominican Republic");
			mCountries.Add("Ecuador");
			mCountries.Add("Egypt");
			mCountries.Add("El Salvador");
			mCountries.Add("Equatorial Guinea");
			mCountries.Add("Eritrea");
			mCountries.Add("Estonia");
			mCountries.Add("Ethiopia");
			mCountries.Add("Falkland Islands (malvinas)");
			mCountries.Add("Faroe Islands");
			mCountries.Add("Fiji");
			mCountries.Add("Finland");
			mCountries.Add("France");
			mCountries.Add("French guiana");
			mCountries.Add("French Polynesia");
			mCountries.Add("French Southern Territories");
			mCountries.Add("Gabon");
			mCountries.Add("Gambia");
			mCountries.Add("Georgia");
			mCountries.Add("Germany");
			mCountries.Add("Ghana");
			mCountries.Add("Gibraltar");
			mCountries.Add("Greece");
			mCountries.Add("Greenland");
			mCountries.Add("Grenada");
			mCountries.Add("Guadeloupe");
			mCountries.Add("Guam");
			mCountries.Add("Guatemala");
			mCountries.Add("Guinea");
			mCountries.Add("Guinea-Bissau");
			mCountries.Add("Guyana");
			mCountries.Add("Haiti");
			mCountries.Add("Heard Island and Mcdonald Islands");
			mCountries.Add("Holy See (vatican city state)");
			mCountries.Add("Honduras");
			mCountries.Add("Hong kong");
			mCountries.Add("Hungary");
			mCountries.Add("Iceland");
			mCountries.Add("India");
			mCountries.Add("Indonesia");
			mCountries.Add("Iran");
			mCountries.Add("Iraq");
			mCountries.Add("Ireland");
			mCountries.Add("Israel");
			mCountries.Add("Italy");
			mCountries.Add("Jamaica");
			mCountries.Add("Japan");
			mCountries.Add("Jordan");
			mCountries.Add("Kazakhstan");
			mCountries.Add("Kenya");
			mCountries.Add("Kiribati");
			mCountries.Add("Korea");
			mCountries.Add("Kuwait");
			mCountries.Add("Kyrgyzstan");
			mCountries.Add("Lao People's Democratic Republic");
			mCountries.Add("Latvia");
			mCountries.Add("Lebanon");
			mCountries.Add("Lesotho");
			mCountries.Add("Liberia");
			mCountries.Add("Libyan arab Jamahiriya");
			mCountries.Add("Liechtenstein");
			mCountries.Add("Lithuania");
			mCountries.Add("Luxembourg");
			mCountries.Add("Macao");
			mCountries.Add("Macedonia");
			mCountries.Add("Madagascar");
			mCountries.Add("Malawi");
			mCountries.Add("Malaysia");
			mCountries.Add("Maldives");
			mCountries.Add("Mali");
			mCountries.Add("Malta");
			mCountries.Add("Marshall Islands");
			mCountries.Add("Martinique");
			mCountries.Add("Mauritania");
			mCountries.Add("Mauritius");
			mCountries.Add("Mayotte");
			mCountries.Add("Mexico");
			mCountries.Add("Micronesia");
			mCountries.Add("Moldova");
			mCountries.Add("Monaco");
			mCountries.Add("Mongolia");
			mCountries.Add("Montserrat");
			mCountries.Add("Morocco");
			mCountries.Add("Mozambique");
			mCountries.Add("Myanmar");
			mCountries.Add("Namibia");
			mCountries.Add("Nauru");
			mCountries.Add("Nepal");
			mCountries.Add("Netherlands");
			mCountries.Add("Netherlands Antilles");
			mCountries.Add("New Caledonia");
			mCountries.Add("New Zealand");
			mCountries.Add("Nicaragua");
			mCountries.Add("Niger");
			mCountries.Add("Nigeria");
			mCountries.Add("Niue");
			mCountries.Add("Norfolk Island");
			mCountries.Add("Northern Mariana Islands");
			mCountries.Add("Norway");
			mCountries.Add("Oman");
			mCountries.Add("Pakistan");
			mCountries.Add("Palau");
			mCountries.Add("Palestinian Territory");
			mCountries.Add("Panama");
			mCountries.Add("Papua New Guinea");
			mCountries.Add("Paraguay");
			mCountries.Add("Peru");
			mCountries.Add("Philippines");
			mCountries.Add("Pitcairn");
			mCountries.Add("Poland");
			mCountries.Add("Portugal");
			mCountries.Add("Puerto Rico");
			mCountries.Add("Qatar");
			mCountries.Add("Reunion");
			mCountries.Add("Romania");
			mCountries.Add("Russian Federation");
			mCountries.Add("Rwanda");
			mCountries.Add("Saint Helena");
			mCountries.Add("Saint Kitts and Nevis");
			mCountries.Add("Saint Lucia");
			mCountries.Add("Saint Pierre and Miquelon");
			mCountries.Add("Saint Vincent and the Grenadines");
			mCountries.Add("Samoa");
			mCountries.Add("San Marino");
			mCountries.Add("Sao Tome and Principe");
			mCountries.Add("Saudi Arabia");
			mCountries.Add("Senegal");
			mCountries.Add("Serbia and Montenegro");
			mCountries.Add("Seychelles");
			mCountries.Add("Sierra Leone");
			mCountries.Add("Singapore");
			mCountries.Add("Slovakia");
			mCountries.Add("Slovenia");
			mCountries.Add("Solomon Islands");
			mCountries.Add("Somalia");
			mCountries.Add("South Africa");
			mCountries.Add("South Georgia and the south sandwich islands");
			mCountries.Add("Spain");
			mCountries.Add("Sri lanka");
			mCountries.Add("Sudan");
			mCountries.Add("Suriname");
			mCountries.Add("Svalbard and Jan Mayen");
			mCountries.Add("Swaziland");
			mCountries.Add("Sweden");
			mCountries.Add("Switzerland");
			mCountries.Add("Syrian Arab Republic");
			mCountries.Add("Taiwan");
			mCountries.Add("Tajikistan");
			mCountries.Add("Tanzania");
			mCountries.Add("Thailand");
			mCountries.Add("Timor-leste");
			mCountries.Add("Togo");
			mCountries.Add("Tokelau");
			mCountries.Add("Tonga");
			mCountries.Add("Trinidad and Tobago");
			mCountries.Add("Tunisia");
			mCountries.Add("Turkey");
			mCountries.Add("Turkmenistan");
			mCountries.Add("Turks and Caicos Islands");
			mCountries.Add("Tuvalu");
			mCountries.Add("Uganda");
			mCountries.Add("Ukraine");
			mCountries.Add("United Arab Emirates");
			mCountries.Add("United Kingdom");
			mCountries.Add("United States");
			mCountries.Add("United States minor outlying islands");
			mCountries.Add("Uruguay");
			mCountries.Add("Uzbekistan");
			mCountries.Add("Vanuatu");
			mCountries.Add("Venezuela");
			mCountries.Add("Vietnam");
			mCountries.Add("Virgin Islands");
			mCountries.Add("Wallis and Futuna");
			mCountries.Add("Western Sahara");
			mCountries.Add("Yemen");
			mCountries.Add("Zambia");
			mCountries.Add("Zimbabwe");
		}
    }

	/// <summary>
	/// Syncing object.
	/// </summary>
	public class SyncResult
	{
		/// <summary>
		/// These are the backing fields for the properties below. No property checks or transforms
		/// its value, so a result that was never filled in reads as false, 0 or null.
		/// </summary>
		private bool mSuccess;
		private int mID;
		private string mDescription;
		private string mType;
		private string mAction;
		private string mDirection;

		public SyncResult() { }

		public bool Success
		{
			get { return mSuccess; }
			set { mSuccess = value; }
		}
		public int ID
		{
			get { return mID; }
			set { mID = value; }
		}
		public string Description
		{
			get { return mDescription; }
			set { mDescription = value; }
		}
		public string Type
		{
			get { return mType; }
			set { mType = value; }
		}
		public string Action
		{
			get { return mAction; }
			set { mAction = value; }
		}
		public string Direction
		{
			get { return mDirection; }
			set { mDirection = value; }
		}
	}

	/// <summary>
	/// Holds a kit's service history entries, which the LoadableObjectList base loads on demand.
	/// Elements of sList are cast to KitServiceHistory, so the list may hold only that type or its
	/// subclasses.
	/// </summary>
	public class KitServiceHistories : LoadableObjectList
	{
		protected int maxHistoryId;


		public KitServiceHistories()
		{
		}

		/// <summary>
		/// Passes the kit id to the base class's Construct. getHistory calls EnsureLoaded before it
		/// reads, so loading the entries can wait until then.
		/// </summary>
		public KitServiceHistories( int aKitId )
		{
			this.Construct( aKitId );
		}

		/// <summary>
		/// Returns the entry at position i once the list is sure to be loaded. i must lie between 0
		/// and Count - 1, and the cast throws InvalidCastException if the stored object is not a
		/// KitServiceHistory.
		/// </summary>
		public KitServiceHistory getHistory( int i )
		{
			this.EnsureLoaded();
			return (KitServiceHistory)this.sList[i];
		}

		/// <summary>
		/// Searches by entry ID, one entry at a time, and returns the first entry whose ID equals
		/// id, or null when none does, so callers must check for null. With entries whose IDs are
		/// 5, 9 and 12, getIdHistory(9) stops at index 1, and getIdHistory(7) walks all three and
		/// returns null.
		/// </summary>
		public KitServiceHistory getIdHistory( int id )
		{
			this.EnsureLoaded();
			int i;
			KitServiceHistory aHistory = null;
			for (i = 0; i < this.Count; i++)
			{
				aHistory = this.getHistory( i );
				if (aHistory.ID == id)
					return aHistory;
			}
			return null;
		}

	}

}
