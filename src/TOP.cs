using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine;
using GooglePlayGames.BasicApi;
using System;

/// <summary>
/// These leaderboard ids must stay equal to the ones TOP reports to.
/// </summary>
public static class GPG
{
    public const string leaderboard_most_of_all_earned = "YOUR_LEADERBOARD_ID_EARNED";
    public const string leaderboard_most_of_all_opened = "YOUR_LEADERBOARD_ID_OPENED";

}

/// <summary>
/// Signs in to Play Games on start and reports scores to two leaderboards.
/// </summary>
public class TOP : MonoBehaviour
{
    /// <summary>
    /// ReportScore sends to these ids, so they must match the leaderboards registered for the game.
    /// </summary>
    private const string liderboard1 = GPG.leaderboard_most_of_all_earned;
    private const string liderboard2 = GPG.leaderboard_most_of_all_opened;



    private static Action<bool> na;
    private static Action<bool> nb;
    private static Action<bool> nc;

    public void Start()
    {
        // InitializeInstance must run before Activate. Activate makes Play Games the Social.Active
        // platform, so the Social calls in this class go to it.
        PlayGamesClientConfiguration config = new
        PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);

        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        // The sign-in result is only logged and nothing retries.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
                print("Удачно вошёл!");
            else
                print("Неудачно вошёл!");
        });
    }

    public void Top_Button()
    {
        // This opens the list of all leaderboards, not a single one.
        Social.ShowLeaderboardUI();
    }


    public void Ledearboard1()
    {
        // The whole money balance is sent as the score. The callback prints the same text whether
        // or not the report succeeded.
        Social.ReportScore(GetComponent<Case_all>().money, liderboard1, (bool sucsec) =>
        {
            print("Заполнено");
        });
    }

    public void Ledearboard2()
    {
        // Progress_counter[1] is the count that the settings panel also shows in Total[1].
        Social.ReportScore(GetComponent<Case_all>().Progress_counter[1], liderboard2, (bool sucsec) =>
        {
            print("Заполнено");
        });
    }
}






namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }

    /// <summary>
    /// R is limited to Result types, so a callback can always read a status from its result.
    /// </summary>
    public interface ResultCallback<R>
    where R : Result
    {
        void onResult(R arg_Result_1);
    }
}
namespace Com.Google.Android.Gms.Games.Stats
{
    using Com.Google.Android.Gms.Common.Api;
    using System;
    using System.Collections.Generic;

    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    public interface Stats_LoadPlayerStatsResult : Result
    {
        PlayerStats getPlayerStats();
    }

}
namespace GooglePlayGames {
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi;
using System;
using System.Collections.Generic;
    internal interface IClientImpl
    {

        PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);
        TokenClient CreateTokenClient(bool reset);
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }



    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);





}

namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The values are explicit, so renumbering would change what an integer code maps to.
    /// </summary>
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2,
    }

    public interface IEventsClient
    {
        /// <summary>Fetches all of the events defined for this application.</summary>
        /// <param name="source">Source. The data source for the event.</param>
        /// <param name="callback">
        /// Callback invoked once the events have been retrieved.  This callback is 
        /// guaranteed to only be invoked once for each request.
        /// </param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus,List<IEvent>> callback);

        /// <summary>Loads the Event with the specified <c>eventId</c>.</summary>
        /// <param name="source">Source. The data source for the event.</param>
        /// <param name="eventId">Event identifier. The unique identifier for the event.</param>
        /// <param name="callback">Callback that receives the resulting Event object.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>Increments the specified event.</summary>
        /// <param name="eventId">Event identifier. The identifier of the event.</param>
        /// <param name="stepsToIncrement">Steps to increment. The number of steps to increment by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }

}
namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// This receives both versions' metadata and bytes, and the resolver decides which one
    /// survives.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged,
        UseManual,
        UseLastKnownGood,
        UseMostRecentlySaved
    }
    /// <summary>
    /// ChooseMetadata keeps one version as it is. ResolveConflict writes new data along with a
    /// metadata update.
    /// </summary>
    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
        void ResolveConflict(ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate, byte[] updatedData);
    }
}
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {ReadCacheOrNetwork = 0,ReadNetworkOnly = 1}

    /// <summary>
    /// These values equal Android's Gravity constants, so they can be passed through unchanged.
    /// </summary>
    public enum Gravity
    {CENTER_HORIZONTAL = 1,LEFT = 3,RIGHT = 5,TOP = 48,BOTTOM = 80}

    public enum LeaderboardCollection
    { Public = 1,Social = 2}

    public enum LeaderboardStart
    {TopScores = 1,PlayerCentered = 2}

    public enum LeaderboardTimeSpan
    {Daily = 1,Weekly = 2,AllTime = 3}
    ///Caption mode used in video recordings.
    /// <summary>
    /// This is information provided back from the underlying service
    /// platform.  In cases where it is unknown the result could indicate an
    /// Unknown setting.
    /// </summary>
    public enum VideoCaptureMode
    {
        ///The mode is unknown. This is generally considered and error state.
        Unknown = -1,
        ///The video will be captured to a file.  If any notion the video
        ///could get too large, this mode should be used. Note that Attaching
        ///a microphone to the recording will fail in this mode (i.e.
        ///TryAttachMicrophone will return an error).
        File = 0,
        ///The video will be streamed in real time to the server.  The video
        ///is therefore limited in length to what can be held in memory (i.e.
        ///one minute).
        Stream = 1
    }

    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    }

    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }

    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
namespace GooglePlayGames.BasicApi.Nearby
    {
        public interface IDiscoveryListener
        {
            void OnEndpointFound(EndpointDetails discoveredEndpoint);

            void OnEndpointLost(string lostEndpointId);
        }

        public interface IMessageListener {
            void OnMessageReceived(string remoteEndpointId, byte[] data,bool isReliableMessage);
            void OnRemoteEndpointDisconnected(string remoteEndpointId);
        }
        public enum InitializationStatus {Success = 0,VersionUpdateRequired = 1,InternalError = 2}
}
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
