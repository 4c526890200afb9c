// Stand-in for the TalkingData analytics SDK (TalkingDataGA, and TD.TDGAAccount, TD.TDGAMission): no
// analytics service is reached here; every call is recorded in Events and printed.
using System;
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static readonly List<string> Events = new List<string>();

    internal static void Record(string line)
    {
        Events.Add(line);
        Console.WriteLine("[TalkingData] " + line);
    }

    public static void OnStart(string appId, string channel)
    {
        Record("start " + appId + " " + channel);
    }

    public static string GetDeviceId()
    {
        // GetDeviceId returns the machine name here; the real SDK returns a device identifier of
        // its own.
        return Environment.MachineName;
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, object> pair in parameters) pairs.Add(pair.Key + "=" + pair.Value);
        Record("event " + actionId + " " + string.Join(",", pairs));
    }
}

namespace TD
{
    public class TDGAAccount
    {
        public static TDGAAccount SetAccount(string accountId)
        {
            TalkingDataGA.Record("account " + accountId);
            return new TDGAAccount();
        }

        /// <summary>The game passes its own AccountType enum.</summary>
        public void SetAccountType(Enum type)
        {
            TalkingDataGA.Record("account type " + type);
        }
    }

    public static class TDGAMission
    {
        public static void OnBegin(string missionId) { TalkingDataGA.Record("mission begin " + missionId); }
        public static void OnCompleted(string missionId) { TalkingDataGA.Record("mission completed " + missionId); }
        public static void OnFailed(string missionId, string cause) { TalkingDataGA.Record("mission failed " + missionId + " " + cause); }
    }
}
