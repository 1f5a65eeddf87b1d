// Stand-in for the Google Play Games plug-in's types: the turn-based match as the game sees it,
// and declarations of the types that the plug-in fragments in src/ name.
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public string ParticipantId { get; set; }
        public string DisplayName { get; set; }
    }

    public class TurnBasedMatch
    {
        public enum MatchStatus { Active, AutoMatching, Complete }
        public enum MatchTurnStatus { Complete, MyTurn, TheirTurn }

        public string MatchId { get; set; }
        public byte[] Data { get; set; }
        public MatchStatus Status { get; set; }
        public MatchTurnStatus TurnStatus { get; set; }
        public string SelfParticipantId { get; set; }
        public List<Participant> Participants { get; set; }
        public int AvailableAutomatchSlots { get; set; }
    }

    public class MatchOutcome
    {
        public enum ParticipantResult { None = 0, Win = 1, Loss = 2, Tie = 3 }

        public Dictionary<string, ParticipantResult> Results { get; } = new Dictionary<string, ParticipantResult>();
        public void SetParticipantResult(string participantId, ParticipantResult result) => Results[participantId] = result;
    }

    public class Invitation { }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { }
    public enum CommonStatusCodes { }
    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}
