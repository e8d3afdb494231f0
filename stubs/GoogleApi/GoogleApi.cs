// Stand-in for the Google Play services Android binding types that the game's interfaces name
// (Status, PendingResult, GoogleApiClient, PlayerStats, Stats_LoadPlayerStatsResultObject); the
// service is not here, so they carry nothing.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R> where R : Result
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats
	{
	}

	public class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
	{
		public Com.Google.Android.Gms.Common.Api.Status getStatus ()
		{
			return new Com.Google.Android.Gms.Common.Api.Status ();
		}

		public PlayerStats getPlayerStats ()
		{
			return new PlayerStats ();
		}
	}
}
