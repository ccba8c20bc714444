/*
 * Holds one logged dive as a lazily loaded, change-tracked record built on LoadableObject. Every
 * property getter calls EnsureLoaded before returning its backing field, and every setter marks
 * the object dirty, so reads bring the data in on first use and writes flag it for saving. doSave
 * then picks insert or update from isNewObject. Most measurements are kept as text in the units
 * named by mUnit; the Diver* methods parse them, convert between "metric" and "imperial" on
 * request, and return zero when parsing fails. DiveTime and the air-consumption methods build on
 * those conversions, and the consumption methods log failures and return -1.
 */
#region NameSpaces
using System;
using System.Data.SqlServerCe;
#endregion

namespace Selmerix.DiveAssistant.PocketPC
{
	#region Class Declaration
	/// <summary>
	/// Stores the information of a logged dive.
	/// </summary>
	public class Dive : LoadableObject
	{
		#region Member Variables
		protected int			mDiveNo;
		/// <summary>
		/// Defaults to the moment the object is constructed, so a new dive that is never given a
		/// date keeps its creation time.
		/// </summary>
		protected DateTime		mDiveDate = DateTime.Now;
		protected string		mSite;
		protected string		mLocation;
		protected string		mDepth;
		protected string		mSurfaceIntervalHours;
		protected string		mSurfaceIntervalMinutes;
		protected string		mPressureGroupIn;
		protected string		mPressureGroupOut;
		protected bool			mSafetyStop;
		protected string		mTimeBottomHours;
		protected string		mTimeBottomMinutes;
		protected string		mTimeInHours;
		protected string		mTimeInMinutes;
		protected string		mTimeOutHours;
		protected string		mTimeOutMinutes;
		protected string		mComment;
		protected string		mDiveRating;
		protected bool			mExposureSwimSuit;
		protected bool			mExposureShorty;
		protected bool			mExposureWetSuit;
		protected bool			mExposureSemiDrysuit;
		protected bool			mExposureDrysuit;
		protected bool			mExposureGloves;
		protected bool			mExposureBoots;
		protected bool			mExposureHood;
		protected bool			mConditionsFresh;
		protected bool			mConditionsSalt;
		protected bool			mConditionsShore;
		protected bool			mConditionsBoat;
		protected bool			mConditionsWaves;
		protected bool			mConditionsCurrent;
		protected bool			mConditionsSurf;
		protected bool			mConditionsSurge;
		protected string		mWeight;
		protected string		mTemperatureAir;
		protected string		mTemperatureSurface;
		protected string		mTemperatureBottom;
		/// <summary>
		/// Tank pressures and size are kept as text and truncated by their setters. They are read
		/// back as integers by DiverPressureStart, DiverPressureEnd and DiverTankSize.
		/// </summary>
		protected string		mPressureStart;
		protected string		mPressureEnd;
		protected string		mTankSize;
		protected string		mVisibility;
		protected string		mOperator;
		protected string		mOperatorRating;
		protected bool			mVerifierBuddy;
		protected bool			mVerifierDiveMaster;
		protected bool			mVerifierInstructor;
		protected string		mDiveBuddy;
		protected string		mRNT;
		protected string		mABT;
		protected string		mTBT;
		protected string		mWeather;
		protected bool			mLocked;
		protected string		mDiveType;
		protected DateTime		mLastUpdated;
		/// <summary>
		/// Names the unit system of the stored depth, tank size and pressures. The Diver* methods
		/// compare it with "metric", "imperial" or the empty string to decide whether to convert.
		/// </summary>
		protected string		mUnit;
		protected string		mDiveProfile;

		#endregion

		#region Constructor /Destructor
		public Dive()
		{
		}
		#endregion

		#region Support LoadableObject Interface

		/// <summary>
		/// Adds nothing to the base loading step; the backing fields are only reached through
		/// getters that call EnsureLoaded first.
		/// </summary>
		protected override void doLoad()
		{
			base.doLoad();
		}

		/// <summary>
		/// The base save step runs first, and then isNewObject decides whether the record is
		/// written as a new row or as an update of an existing one.
		/// </summary>
		protected override void doSave()
		{
			base.doSave ();
			if (this.isNewObject)
			{
				InsertDiveLog();
			}
			else
				
			{
				UpdateDiveLog();			
			}
		}

		private void UpdateDiveLog()
		{
		}

		private void InsertDiveLog()
		{

		}

		#endregion

		#region Properties interface 
		public int DiveNo
		{
			get 
			{
				EnsureLoaded();
				return mDiveNo; 
			}
			set 
			{
				isDirty = true;
				mDiveNo = value; 
			}
		}

		public DateTime DiveDate
		{
			get 
			{ 
				EnsureLoaded();
				return mDiveDate; 
			}
			set 
			{ 
				isDirty = true;
				mDiveDate = value;
			}
		}


		public string Site 
		{
			get 
			{
				EnsureLoaded();
				return mSite; 
			}
			set 
			{ 
				isDirty = true;
				mSite = value;
			}
		}

		public string Location 
		{
			get 
			{
				EnsureLoaded();
				return mLocation; 
			}
			set 
			{
				isDirty = true;
				mLocation = value;
			}
		}

		public string Depth 
		{
			get 
			{
				EnsureLoaded();
				return mDepth; 
			}
			set 
			{
				isDirty = true;
				mDepth = value;
			}
		}

		public string SurfaceIntervalHours 
		{
			get 
			{ 
				EnsureLoaded();
				return mSurfaceIntervalHours; 
			}
			set 
			{
				isDirty = true;
				mSurfaceIntervalHours = value;
			}
		}

		public string SurfaceIntervalMinutes 
		{
			get 
			{ 
				EnsureLoaded();
				return mSurfaceIntervalMinutes; 
			}
			set 
			{ 
				isDirty = true;
				mSurfaceIntervalMinutes = value;
			}
		}

		public string PressureGroupIn 
		{
			get 
			{ 
				EnsureLoaded();
				return mPressureGroupIn; 
			}
			set 
			{ 
				isDirty = true;
				mPressureGroupIn = value;
			}
		}

		public string PressureGroupOut 
		{
			get 
			{
				EnsureLoaded();
				return mPressureGroupOut; 
			}
			set 
			{ 
				isDirty = true;
				mPressureGroupOut = value;
			}
		}

		public bool SafetyStop 
		{
			get 
			{ 
				EnsureLoaded();
				return mSafetyStop; 
			}
			set 
			{
				isDirty = true;
				mSafetyStop = value;
			}
		}

		public string TimeBottomHours 
		{
			get 
			{
				EnsureLoaded();
				return mTimeBottomHours; 
			}
			set 
			{
				isDirty = true;
				mTimeBottomHours = value;
			}
		}

		public string TimeBottomMinutes 
		{
			get 
			{
				EnsureLoaded();
				return mTimeBottomMinutes; 
			}
			set 
			{ 
				isDirty = true;
				mTimeBottomMinutes = value;
			}
		}

		public string TimeInHours 
		{
			get 
			{ 
				EnsureLoaded();
				return mTimeInHours; 
			}
			set 
			{
				isDirty = true;
				mTimeInHours = value;
			}
		}

		public string TimeInMinutes 
		{
			get
			{
				EnsureLoaded();
				return mTimeInMinutes; 
			}
			set 
			{
				isDirty = true;
				mTimeInMinutes = value;
			}
		}

		public string TimeOutHours 
		{
			get 
			{
				EnsureLoaded();
				return mTimeOutHours;
			}
			set 
			{ 
				isDirty = true;
				mTimeOutHours = value;
			}
		}

		public string TimeOutMinutes 
		{ 
			get 
			{
				EnsureLoaded();
				return mTimeOutMinutes;
			}
			set {
				isDirty = true;
				mTimeOutMinutes = value;
			}
		}

		public string Comment 
		{ 
			get 
			{
				EnsureLoaded();
				return mComment;
			}
			set 
			{ isDirty = true;
				mComment = value;
			}
		}

		public string DiveRating 
		{
			get 
			{
				EnsureLoaded();
				return mDiveRating;
			}
			set {
				isDirty = true;
				mDiveRating = value;
			}
		}

		public bool ExposureSwimSuit 
		{ 
			get 
			{
				EnsureLoaded();
				return mExposureSwimSuit;
			}
			set 
			{ 
				isDirty = true;
				mExposureSwimSuit = value;
			}
		}

		public bool ExposureShorty 
		{ 
			get 
			{
				EnsureLoaded();
				return mExposureShorty;
			}
			set 
			{ 
				isDirty = true;
				mExposureShorty = value;
			}
		}

		public bool ExposureWetSuit 
		{ 
			get 
			{
				EnsureLoaded();
				return mExposureWetSuit;
			}
			set 
			{ 
				isDirty = true;
				mExposureWetSuit = value;
			}
		}

		public bool ExposureSemiDrysuit 
		{
			get 
			{
				EnsureLoaded();
				return mExposureSemiDrysuit;
			}
			set 
			{ 
				isDirty = true;
				mExposureSemiDrysuit = value;
			}
		}

		public bool ExposureDrysuit 
		{ 
			get 
			{
				EnsureLoaded();
				return mExposureDrysuit;
			}
			set 
			{
				isDirty = true;
				mExposureDrysuit = value;
			}
		}

		public bool ExposureGloves 
		{
			get 
			{
				EnsureLoaded();
				return mExposureGloves;
			}
			set 
			{ 
				isDirty = true;
				mExposureGloves = value;
			}
		}

		public bool ExposureBoots 
		{
			get 
			{
				EnsureLoaded();
				return mExposureBoots;
			}
			set 
			{ 
				isDirty = true;
				mExposureBoots = value;
			}
		}

		public bool ExposureHood 
		{
			get 
			{
				EnsureLoaded();
				return mExposureHood;
			}
			set 
			{ 
				isDirty = true;
				mExposureHood = value;
			}
		}

		public bool ConditionsFresh 
		{
			get 
			{
				EnsureLoaded();
				return mConditionsFresh;
			}
			set 
			{ 
				isDirty = true;
				mConditionsFresh = value;
			}
		}

		public bool ConditionsSalt 
		{ 
			get 
			{
				EnsureLoaded();
				return mConditionsSalt;
			}
			set 
			{ 
				isDirty = true;
				mConditionsSalt = value;
			} 
		}

		public bool ConditionsShore 
		{ 
			get 
			{
				EnsureLoaded();
				return mConditionsShore;
			}
			set 
			{ 
				isDirty = true;
				mConditionsShore = value;
			} 
		}
		public bool ConditionsBoat 
		{
			get 
			{
				EnsureLoaded();
				return mConditionsBoat;
			}
			set 
			{ 
				isDirty = true;
				mConditionsBoat = value;
			} 
		}

		public bool ConditionsWaves 
		{
			get 
			{
				EnsureLoaded();
				return mConditionsWaves;
			}
			set 
			{ 
				isDirty = true;
				mConditionsWaves = value;
			} 
		}

		public bool ConditionsCurrent 
		{ 
			get 
			{
				EnsureLoaded();
				return mConditionsCurrent;
			}
			set 
			{ 
				isDirty = true;
				mConditionsCurrent = value;
			} 
		}

		public bool ConditionsSurf 
		{
			get 
			{
				EnsureLoaded();
				return mConditionsSurf;
			}
			set 
			{ 
				isDirty = true;
				mConditionsSurf = value;
			} 
		}

		public bool ConditionsSurge 
		{
			get 
			{
				EnsureLoaded();
				return mConditionsSurge;
			}
			set 
			{ 
				isDirty = true;
				mConditionsSurge = value;
			} 
		}

		public string Weight 
		{
			get 
			{
				EnsureLoaded();
				return mWeight;
			}
			set 
			{ 
				isDirty = true;
				mWeight = value;
			} 
		}

		public string TemperatureAir 
		{
			get 
			{
				EnsureLoaded();
				return mTemperatureAir;
			}
			set 
			{ 
				isDirty = true;
				mTemperatureAir = value;
			} 
		}

		public string TemperatureSurface 
		{
			get 
			{
				EnsureLoaded();
				return mTemperatureSurface;
			}
			set 
			{ 
				isDirty = true;
				mTemperatureSurface = value;
			} 
		}

		public string TemperatureBottom 
		{ 
			get 
			{
				EnsureLoaded();
				return mTemperatureBottom;
			}
			set 
			{ 
				isDirty = true;
				mTemperatureBottom = value;
			} 
		}

		public string PressureStart 
		{ 
			get 
			{
				EnsureLoaded();
				return mPressureStart;
			}
			set 
			{ 
				// The object is marked dirty before the value is examined. Input longer than 8
				// characters keeps only its first 8, so "123456789" is stored as "12345678".
				isDirty = true;
				if (value.Length > 8)
				{
					mPressureStart = value.Substring(0,8);
				}
				else
				{
					mPressureStart = value;
				}
			}
		}

		public string PressureEnd 
		{ 
			get 
			{
				EnsureLoaded();
				return mPressureEnd;
			}
			set 
			{
				isDirty = true;
				// Same 8-character limit as PressureStart.
				if (value.Length > 8)
				{
					mPressureEnd = value.Substring(0,8);
				}
				else
				{
					mPressureEnd = value;
				}
			} 
		}

		public string TankSize 
		{
			get 
			{
				EnsureLoaded();
				return mTankSize;
			}
			set 
			{
				isDirty = true;
				// Keeps at most 5 characters: "123456" becomes "12345".
				if (value.Length > 5)
				{
					mTankSize = value.Substring(0,5);
				}
				else
				{
					mTankSize = value;
				}
			} 
		}

		public string Visibility 
		{
			get 
			{
				EnsureLoaded();
				return mVisibility;
			}
			set 
			{ 
				isDirty = true;
				mVisibility = value;
			} 
		}

		public string Operator 
		{
			get 
			{
				EnsureLoaded();
				return mOperator;
			}
			set 
			{ 
				isDirty = true;
				mOperator = value;
			} 
		}

		public string OperatorRating 
		{
			get 
			{
				EnsureLoaded();
				return mOperatorRating;
			}
			set 
			{ 
				isDirty = true;
				mOperatorRating = value;
			} 
		}

		public bool VerifierBuddy 
		{ 
			get 
			{
				EnsureLoaded();
				return mVerifierBuddy;
			}
			set 
			{
				isDirty = true;
				mVerifierBuddy = value;
			} 
		}

		public bool VerifierDiveMaster 
		{ 
			get 
			{
				EnsureLoaded();
				return mVerifierDiveMaster;
			}
			set 
			{ 
				isDirty = true;
				mVerifierDiveMaster = value;
			} 
		}

		public bool VerifierInstructor 
		{ 
			get 
			{
				EnsureLoaded();
				return mVerifierInstructor;
			}
			set 
			{
				isDirty = true;
				mVerifierInstructor = value;
			} 
		}

		public string DiveBuddy 
		{ 
			get 
			{
				EnsureLoaded();
				return mDiveBuddy;
			}
			set 
			{ 
				isDirty = true;
				mDiveBuddy = value;
			} 
		}

		public string RNT 
		{ 
			get 
			{
				EnsureLoaded();
				return mRNT;
			}
			set 
			{
				isDirty = true;
				mRNT = value;
			} 
		}

		public string ABT 
		{
			get 
			{
				EnsureLoaded();
				return mABT;
			}
			set 
			{
				isDirty = true;
				mABT = value;
			} 
		}

		public string TBT 
		{ 
			get 
			{
				EnsureLoaded();
				return mTBT;
			}
			set 
			{ 
				isDirty = true;
				mTBT = value;
			} 
		}

		public string Weather 
		{ 
			get 
			{
				EnsureLoaded();
				return mWeather;
			}
			set 
			{ 
				isDirty = true;
				mWeather = value;
			} 
		}

		public bool Locked 
		{
			get 
			{
				EnsureLoaded();
				return mLocked;
			}
			set 
			{ 
				isDirty = true;
				mLocked = value;
			} 
		}

		public string DiveType 
		{ 
			get 
			{
				EnsureLoaded();
				return mDiveType;
			}
			set 
			{ 
				isDirty = true;
				mDiveType = value;
			} 
		}

		public string Unit 
		{ 
			get 
			{
				EnsureLoaded();
				return mUnit;
			}
			set 
			{ 
				isDirty = true;
				mUnit = value;
			} 
		}

		public string DiveProfile 
		{ 
			get 
			{
				EnsureLoaded();
				return mDiveProfile;
			}
			set 
			{ 
				isDirty = true;
				mDiveProfile = value;
			} 
		}

		public DateTime LastUpdated 
		{ 
			get 
			{ 
				EnsureLoaded ();
				return mLastUpdated; 
			}
			set { 
				isDirty = true;
				mLastUpdated = value;
			} 
		}

		/// <summary>
		/// Minutes from entry to exit, worked out from the four time strings. If the exit time is
		/// earlier than the entry time, the dive is taken to cross midnight and 24 hours are added
		/// to the exit hour.
		/// </summary>
		public int DiveTime
		{
			get
			{
				EnsureLoaded ();
				int Time = 0;
				try
				{
					int In_Hours = Int32.Parse(this.TimeInHours);
					int In_Minutes = Int32.Parse(this.TimeInMinutes);
					int Out_Hours = Int32.Parse(this.TimeOutHours);
					int Out_Minutes = Int32.Parse(this.TimeOutMinutes);
					// Example: in 23:30 and out 00:15 makes Out_Hours 24, and then 1455 - 1410 =
					// 45 minutes. Equal in and out times give 0.
					if (Out_Hours<In_Hours || (Out_Hours == In_Hours && Out_Minutes < In_Minutes))
					{
						Out_Hours += 24;
					}
					int out_total_minutes = Out_Hours*60 + Out_Minutes;
					int in_total_minutes = In_Hours*60 + In_Minutes;
					Time = out_total_minutes - in_total_minutes;
				}
				catch
				{
				}
				// Any parse failure, such as a null or non-numeric time string, is swallowed, and
				// the result stays 0.
				return Time;
			}
		}

		/// <summary>
		/// Reads the raw field rather than the Depth property. A stored value whose unit matches
		/// the request, or an empty mUnit, is returned as is.
		/// </summary>
		public double DiverDepth(string unit)
		{
			EnsureLoaded ();
			try
			{
				double Depth = Double.Parse(this.mDepth);
				if ( unit == mUnit || mUnit == "")
				{
					return Depth;
				}
				else
				{
					// Only a metric-to-imperial request divides by 0.3048 (30 m becomes about 98.4
					// ft). Every other mismatch, including a null mUnit or an unrecognised unit
					// string, takes the multiply branch, which treats the value as feet.
					// Unparseable depth gives 0.0.
					if (unit == "imperial" && mUnit == "metric")
					{
						return Depth / 0.3048;
					}
					else
					{
						return Depth * 0.3048;
					}
				}
			}
			catch
			{
				return 0.0;
			}
		}

		/// <summary>
		/// Integer tank size converted between litres and cubic feet, with the fraction dropped by
		/// the int cast.
		/// </summary>
		public Int32 DiverTankSize(string unit)
		{
			EnsureLoaded ();
			try
			{
				Int32 tank_size = Int32.Parse(this.mTankSize);
				if ( unit == mUnit || mUnit == "")
				{
					return tank_size;
				}
				else
				{
					if (unit == "imperial" && mUnit == "metric")
					{
						return (int)(tank_size * 0.035314666700);	// 1 litre  = 0.0353 cubic feet
					}
					else
					{
						// Cubic feet to litres: 80 becomes 80 / 0.0353146667 ≈ 2265.3, returned as
						// 2265.
						return (int)(tank_size / 0.0353146667);
					}
				}
			}
			catch
			{
				return 0;
			}
		}
	
		/// <summary>
		/// Start pressure converted between bar and psi, truncated to an integer. For example, 200
		/// bar becomes 2901.6, returned as 2901 psi. A pressure that cannot be parsed gives 0.
		/// </summary>
		public Int32 DiverPressureStart(string unit)
		{
			EnsureLoaded ();
			try
			{
				Int32 psi = Int32.Parse(this.mPressureStart);
				if ( unit == mUnit || mUnit == "" )
				{
					return psi;
				}
				else
				{
					if (unit == "imperial" && mUnit == "metric")
					{
						return (int)(psi * 14.5080); // 1 bar = 14.5080 psi
					}
					else
					{
						return (int)(psi / 14.5080);
					}
				}
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Mirrors DiverPressureStart for the end pressure, using the same factor and truncation.
		/// </summary>
		public Int32 DiverPressureEnd(string unit)
		{
			EnsureLoaded ();
			try
			{
				Int32 psi = Int32.Parse(this.mPressureEnd);
				if (unit == mUnit || mUnit == "")
				{
					return psi;
				}
				else
				{
					if (unit == "imperial" && mUnit == "metric")
					{
						return (int)(psi * 14.5080);
					}
					else
					{
						return (int)(psi/14.5080);
					}
				}
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Surface air consumption in imperial units. Gas used at depth is scaled to a time figure
		/// by tank size over 3000, then divided by the total DiveTime and by the absolute-pressure
		/// multiple for the depth.
		/// </summary>
		public double ImperialSurfaceAirConsumption()
		{
			double Result = 0;
			try
			{
				Int32 tank_size = DiverTankSize("imperial");
				Int32 psi_start = DiverPressureStart("imperial");
				Int32 psi_end = DiverPressureEnd("imperial");
				
				// implement the SAC calculator
				Int32 consumption;
				double Time_Used, Multiple, SAM;
				double depth = DiverDepth("imperial");
				consumption = psi_start - psi_end;
				// consumption and tank_size are both Int32, so this division is integer division
				// and is truncated before it becomes a double. Example: 3000 − 500 = 2500 psi,
				// times 80 cubic feet, is 200000, and 200000 / 3000 gives 66.
				Time_Used = (consumption * tank_size) / 3000;
				// Depth in feet over 33 plus one atmosphere: 66 ft gives a multiple of 3.
				Multiple = (depth / 33.0) + 1;
				// With 66 and a 45-minute DiveTime, SAM is about 1.467 and Result about 0.489. A
				// DiveTime of 0 causes no exception here; the double division yields Infinity or
				// NaN instead of -1.
				SAM = Time_Used / DiveTime;
				Result = SAM / Multiple;
			}
			catch (System.Exception e)
			{
				Log.WriteLog("Dive","ImperialSurfaceAirConsumption",e.ToString());
				Result = -1;
			}
			return Result;
		}
		
		/// <summary>
		/// Divides the metric consumption rate by the absolute pressure in bar for the depth, taken
		/// as depth / 10 + 1.
		/// </summary>
		public double MetricSurfaceAirConsumption()
		{
			try
			{
				double Result = MetricAirConsumption();
				// Any negative rate returns -1. This covers the -1 error value from
				// MetricAirConsumption and also an end pressure higher than the start.
				if (Result < 0)
				{
					return -1;
				}
				else
				{
					double depth = DiverDepth("metric");
					// Example: 40 L/min at 20 m divided by 3 gives about 13.33 L/min at the
					// surface.
					return Result /((depth / 10.0) + 1.0);
				}
			}
			catch (System.Exception e)
			{
				Log.WriteLog("Dive","MetricSurfaceAirConsumption",e.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Litres per minute over the bottom time: the pressure drop in bar times the tank litres,
		/// divided by the bottom minutes. Unlike the imperial version, it uses TimeBottomHours and
		/// TimeBottomMinutes rather than DiveTime.
		/// </summary>
		public double MetricAirConsumption()
		{
			double Result = 0;
			try
			{
				Int32 tank_size = DiverTankSize("metric");
				Int32 psi_start = DiverPressureStart("metric");
				Int32 psi_end = DiverPressureEnd("metric");

				// implement the Air Consumption Calculator
				Int32 time_hours = Int32.Parse(this.TimeBottomHours);
				// An unparseable or null bottom-time string throws here, so the catch logs it and
				// returns -1.
				Int32 time_minutes = Int32.Parse(this.TimeBottomMinutes);
				time_minutes = time_hours*60 + time_minutes;

				// Example: (200 − 50) × 12 = 1800, over 45 minutes, gives 40. The product is
				// computed as an int before it is stored in the double.
				Result = (psi_start - psi_end) * tank_size;
				// This is double division, so zero bottom minutes give Infinity or NaN rather than
				// an exception.
				Result /= time_minutes;
			}
			catch (System.Exception e)
			{
				Log.WriteLog("Dive","MetricAirConsumption",e.ToString());
				Result = -1;
			}
			return Result;
		}
		#endregion
	}
	#endregion
}
