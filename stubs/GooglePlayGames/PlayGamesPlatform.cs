// Stand-in for the Google Play Games plug-in and its servers: sign-in and turn-based matches.
// Signing in takes the player named by the setting GPGS_PLAYER and fails when none is set. The
// match server is a JSON file whose path is the setting GPGS_MATCHES (default matches.json), so two
// runs under two player names play as two phones on one match.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }

        public ILocalUser localUser { get; } = new PlayGamesLocalUser();
        public TurnBasedClient TurnBased { get; } = new TurnBasedClient();

        /// <summary>Makes this platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            string player = Environment.GetEnvironmentVariable("GPGS_PLAYER");
            authenticated = !string.IsNullOrEmpty(player);
            if (authenticated) MatchServer.Update(s => { if (!s.Players.Contains(player)) s.Players.Add(player); });
            callback(authenticated);
        }
    }

    /// <summary>A stored match: its players in join order (participants p_1, p_2), whose turn it is (null: the automatch slot).</summary>
    public class StoredMatch
    {
        public string Id { get; set; }
        public List<string> Players { get; set; } = new List<string>();
        public string Turn { get; set; }
        public int Slots { get; set; }
        public TurnBasedMatch.MatchStatus Status { get; set; }
        public byte[] Data { get; set; }
        public Dictionary<string, MatchOutcome.ParticipantResult> Results { get; set; } = new Dictionary<string, MatchOutcome.ParticipantResult>();
        public List<string> Acknowledged { get; set; } = new List<string>();

        public TurnBasedMatch View(string me) => new TurnBasedMatch
        {
            MatchId = Id,
            Data = Data,
            Status = Status,
            TurnStatus = Status == TurnBasedMatch.MatchStatus.Complete ? TurnBasedMatch.MatchTurnStatus.Complete
                : Turn == me ? TurnBasedMatch.MatchTurnStatus.MyTurn : TurnBasedMatch.MatchTurnStatus.TheirTurn,
            SelfParticipantId = "p_" + (Players.IndexOf(me) + 1),
            AvailableAutomatchSlots = Slots,
            Participants = Players.Select((p, i) => new Participant { ParticipantId = "p_" + (i + 1), DisplayName = p }).ToList(),
        };
    }

    public class MatchServer
    {
        public List<string> Players { get; set; } = new List<string>();
        public List<StoredMatch> Matches { get; set; } = new List<StoredMatch>();

        internal StoredMatch Of(TurnBasedMatch match) => Matches.FirstOrDefault(m => m.Id == match.MatchId);

        static string Path => Environment.GetEnvironmentVariable("GPGS_MATCHES") ?? "matches.json";

        /// <summary>Reads the file, applies the change and writes it back.</summary>
        internal static T Update<T>(Func<MatchServer, T> change)
        {
            MatchServer s = File.Exists(Path) ? JsonSerializer.Deserialize<MatchServer>(File.ReadAllText(Path)) : new MatchServer();
            T result = change(s);
            File.WriteAllText(Path, JsonSerializer.Serialize(s));
            return result;
        }

        internal static void Update(Action<MatchServer> change) => Update(s => { change(s); return 0; });
    }

    public class TurnBasedClient
    {
        static string Me => Environment.GetEnvironmentVariable("GPGS_PLAYER");

        static void Answer(StoredMatch m, Action<bool, TurnBasedMatch> callback)
            => callback(m != null, m?.View(Me));

        StoredMatch Open(MatchServer s, List<string> players, int slots)
        {
            var m = new StoredMatch { Id = "m" + (s.Matches.Count + 1), Players = players, Turn = Me, Slots = slots,
                Status = slots > 0 ? TurnBasedMatch.MatchStatus.AutoMatching : TurnBasedMatch.MatchStatus.Active };
            s.Matches.Add(m);
            return m;
        }

        /// <summary>Joins a match whose turn waits for an automatch, else opens one.</summary>
        public void CreateQuickMatch(uint minOpponents, uint maxOpponents, uint variant, Action<bool, TurnBasedMatch> callback)
            => Answer(MatchServer.Update(s =>
            {
                StoredMatch m = s.Matches.FirstOrDefault(x => x.Slots > 0 && x.Turn == null && !x.Players.Contains(Me)
                                                           && x.Status == TurnBasedMatch.MatchStatus.AutoMatching);
                if (m == null) return Open(s, new List<string> { Me }, (int)maxOpponents);
                m.Players.Add(Me);
                m.Slots--;
                m.Turn = Me;
                if (m.Slots == 0) m.Status = TurnBasedMatch.MatchStatus.Active;
                return m;
            }), callback);

        /// <summary>Invites the first other player the server has seen.</summary>
        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, Action<bool, TurnBasedMatch> callback)
            => Answer(MatchServer.Update(s =>
            {
                string other = s.Players.FirstOrDefault(p => p != Me);
                return other == null ? null : Open(s, new List<string> { Me, other }, 0);
            }), callback);

        /// <summary>My first match on my turn, else completed and not acknowledged by me, else waiting for the other player.</summary>
        public void AcceptFromInbox(Action<bool, TurnBasedMatch> callback)
            => Answer(MatchServer.Update(s =>
            {
                List<StoredMatch> mine = s.Matches.Where(m => m.Players.Contains(Me)).ToList();
                bool open(StoredMatch m) => m.Status != TurnBasedMatch.MatchStatus.Complete;
                return mine.FirstOrDefault(m => open(m) && m.Turn == Me)
                    ?? mine.FirstOrDefault(m => !open(m) && !m.Acknowledged.Contains(Me))
                    ?? mine.FirstOrDefault(m => open(m) && m.Turn != Me);
            }), callback);

        /// <summary>Stores the data and passes the turn to that participant (null: to the automatch slot).</summary>
        public void TakeTurn(TurnBasedMatch match, byte[] data, string pendingParticipantId, Action<bool> callback)
            => callback(MatchServer.Update(s =>
            {
                StoredMatch m = s.Of(match);
                if (m == null || m.Turn != Me) return false;
                m.Data = data;
                m.Turn = pendingParticipantId == null ? null : m.Players[int.Parse(pendingParticipantId.Substring(2)) - 1];
                return true;
            }));

        public void Finish(TurnBasedMatch match, byte[] data, MatchOutcome outcome, Action<bool> callback)
            => callback(MatchServer.Update(s =>
            {
                StoredMatch m = s.Of(match);
                if (m == null || m.Turn != Me) return false;
                m.Data = data;
                m.Results = outcome.Results;
                m.Status = TurnBasedMatch.MatchStatus.Complete;
                m.Turn = null;
                return true;
            }));

        public void AcknowledgeFinished(TurnBasedMatch match, Action<bool> callback)
            => callback(MatchServer.Update(s =>
            {
                StoredMatch m = s.Of(match);
                m?.Acknowledged.Add(Me);
                return m != null;
            }));
    }
}
