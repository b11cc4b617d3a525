// Stand-in for TalvaZaMonetization, the studio's ad plug-in (rewarded videos, interstitials): no ad network
// here; a requested video or interstitial loads on a later frame and plays at once when shown.
using UnityEngine;

public class TalvaZaMonetization : MonoBehaviour
{
    /// <summary>Stand-in for the ad SDK's interstitial: loaded or not.</summary>
    public class InterstitialAd
    {
        internal bool Loaded;

        public bool IsLoaded()
        {
            return Loaded;
        }
    }

    public static TalvaZaMonetization Instance;

    public bool UseRewardAds = true;
    public bool IsLoadVideoSilent;
    public InterstitialAd _interstitial = new InterstitialAd();

    private bool _useInterstitialAds = true;
    private bool _videoLoaded;

    static TalvaZaMonetization()
    {
        EngineHost.OnReset += () => Instance = null;
    }

    /// <summary>Switching interstitials off drops a loaded one; switching them on loads one.</summary>
    public bool UseInterstitialAds
    {
        get { return _useInterstitialAds; }
        set
        {
            _useInterstitialAds = value;
            if (!value)
            {
                _interstitial.Loaded = false;
            }
            else if (!_interstitial.Loaded)
            {
                RequestInterstitial();
            }
        }
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            RequestInterstitial();
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void RequestRewardBasedVideo()
    {
        ServiceRunner.Later(events =>
        {
            _videoLoaded = true;
            events.OnRewardedVideoLoaded.Invoke();
        });
    }

    public void ShowRewardBasedVideo()
    {
        bool loaded = _videoLoaded;
        _videoLoaded = false;
        ServiceRunner.Later(events =>
        {
            if (!loaded)
            {
                events.OnRewardedVideoNotLoaded.Invoke();
                return;
            }
            events.OnShowRewardAd.Invoke();
            events.OnRewardedAdStarted.Invoke();
            events.OnRewardedAdSucessfull.Invoke();
            events.OnRewardedAdClose.Invoke();
        });
    }

    public void ShowInterstitial()
    {
        if (!_useInterstitialAds || !_interstitial.Loaded)
        {
            return;
        }
        _interstitial.Loaded = false;
        ServiceRunner.Later(events =>
        {
            events.OnInterstitialOpened.Invoke();
            events.OnInterstitialClosed.Invoke();
            RequestInterstitial();
        });
    }

    private void RequestInterstitial()
    {
        ServiceRunner.Later(events => _interstitial.Loaded = _useInterstitialAds);
    }
}
