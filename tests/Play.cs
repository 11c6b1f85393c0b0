using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is one global world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean world with the example's scenes, ads on and no ad network ready.
public abstract class Play
{
    protected Play()
    {
        Host.Reset();
        Scenes.Register();
        Advertisement.ready = HZInterstitialAd.available = Admob.Instance().interstitialReady = false;
        Admob.Instance().bannerSize = null;
        Admob.Instance().bannerPosition = null;
    }

    // The mission scene as level selection leaves it, after its first frame.
    protected static GameStat Mission(string level = "1", string player = "spider")
    {
        PlayerPrefs.SetString("levelName", level);
        PlayerPrefs.SetString("player", player);
        Host.Load("MainLevel");
        Host.Frames(1);
        return Host.Find<GameStat>();
    }

    // Reports a contact as physics would: the named object gets the other object's collider.
    protected static void Contact(string name, string message, GameObject other) =>
        Host.Find(name).SendMessage(message, other.GetComponent<Collider>());
}
