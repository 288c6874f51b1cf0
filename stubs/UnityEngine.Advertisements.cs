// Stand-in for the Unity Ads plug-in, an ad service that can't be reached here: it shows no real ad, but is
// ready once initialized and keeps the placements shown.
using System.Collections.Generic;

namespace UnityEngine.Advertisements;

public static class Advertisement {
    public static string gameId;
    public static readonly List<string> shown = new List<string>();
    public static void Initialize(string gameId, bool testMode) => Advertisement.gameId = gameId;
    public static bool IsReady(string placementId) => gameId != null;
    public static void Show(string placementId) => shown.Add(placementId);
}
