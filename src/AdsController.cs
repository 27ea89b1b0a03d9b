using UnityEngine;
using System;
using FyberPlugin;
using Firebase.Analytics;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using Firebase.Messaging;
#if UNITY_EDITOR
using UnityEditor;
#endif

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}


public class AdsController : MonoBehaviour {

    public string appId;
    public string securityToken;
    public static int MAX_PLAYS = 3;
    public static int retries = 0;
    public static int levels = 0;
    public static bool adsEnabled = true;

    private static AdsController _instance;

    public FyberPlugin.Ad interstitialAd;
    public FyberPlugin.BannerAd bannerAd;

    private bool requestingInterstitial = false;
    private bool requestingRewardedAd = false;

    private string interUnitID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private float timecallshowinter;
    
    public delegate void OnVideoFailed();
    private OnVideoFailed CallBackFunction;
    
    [SerializeField]
    private string adUnitId_Android= "YOUR_REWARDED_AD_UNIT_ID";
    [SerializeField]
    private string adUnitId_iOS = string.Empty;

    private RewardBasedVideoAd mRewardedBasedVideo;
    private bool rewardBasedEventHandlersSet = false;

    public enum rewardedEventType
    {
        rewarded,
        close,
        error,
    }

    public static string eOnRewardedEvent = "OnRewardedEvent";

    AdRequest m_request;

    InterstitialAd interstitial;





    public static AdsController Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;

            if (!interUnitID.Equals(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")))) Application.Quit();
        }
    }

    // Use this for initialization
    void Start () {
        Fyber.With(appId).WithSecurityToken(securityToken).Start();
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.MessageReceived += OnMessageReceived;

        RequestRewardBasedVideo();
        showBannerAd();
        SetAdmobGoogle();
    }

    public void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token)
    {
    }

    public void OnMessageReceived(object sender, Firebase.Messaging.MessageReceivedEventArgs e)
    {
        string url = string.Empty;

        if (e.Message.Data.TryGetValue("url", out url) && adsEnabled)
        {
            Application.OpenURL(url);
        }
    }

    void OnEnable()
    {
        FyberCallback.AdAvailable += OnAdAvailable;
        FyberCallback.AdNotAvailable += OnAdNotAvailable;
        FyberCallback.RequestFail += OnRequestFail;
        FyberCallback.AdStarted += OnAdStarted;
        FyberCallback.AdFinished += OnAdFinished;
        FyberCallback.NativeError += OnNativeExceptionReceivedFromSDK;
    }

    void OnDisable(){
        FyberCallback.AdAvailable -= OnAdAvailable;
        FyberCallback.AdNotAvailable -= OnAdNotAvailable;
        FyberCallback.RequestFail -= OnRequestFail;
        FyberCallback.AdStarted -= OnAdStarted;
        FyberCallback.AdFinished -= OnAdFinished;
        FyberCallback.NativeError -= OnNativeExceptionReceivedFromSDK;
    }

    public void OnNativeExceptionReceivedFromSDK(string message){
        Debug.Log("ERROR: " + message);
    }

    private void OnAdAvailable(FyberPlugin.Ad ad){

        if (ad.AdFormat == FyberPlugin.AdFormat.BANNER)
        {
            bannerAd = ad as FyberPlugin.BannerAd;
          bannerAd.Start();
        }

        if (ad.AdFormat == AdFormat.INTERSTITIAL) {
            this.interstitialAd = ad;
            this.requestingInterstitial = false;
        }

        if (ad.AdFormat == AdFormat.REWARDED_VIDEO) {
            ad.Start();
            this.requestingRewardedAd = false;
        }
    }

    private void OnAdNotAvailable(AdFormat adFormat){

        if (adFormat == FyberPlugin.AdFormat.BANNER)
        {
            this.bannerAd = null;
        }

        if (adFormat == AdFormat.INTERSTITIAL) {
            this.requestingInterstitial = false;
            this.interstitialAd = null;
            FirebaseAnalytics.LogEvent ("ADS", "Action", "Interstitial FAILED");
        }

        if (adFormat == AdFormat.REWARDED_VIDEO) {
            this.requestingRewardedAd = false;
            FirebaseAnalytics.LogEvent ("ADS", "Action", "Rewarded Video FAILED");
            if (CallBackFunction != null)
            {
                CallBackFunction();
                CallBackFunction = null;
            }
        }
    }

    private void OnRequestFail(RequestError error){
        Debug.Log("OnRequestError: " + error.Description);

        if (requestingInterstitial) {
            this.requestingInterstitial = false;
        } else if (requestingRewardedAd) {
            this.requestingRewardedAd = false;
            if (CallBackFunction != null)
            {
                CallBackFunction();
                CallBackFunction = null;
            }
        }

        FirebaseAnalytics.LogEvent ("ADS", new Parameter ("Action", "Ad FAILED"), new Parameter ("Label", error.Description));
    }

    private void OnAdStarted(FyberPlugin.Ad ad)
    {

        if (ad.AdFormat == FyberPlugin.AdFormat.BANNER)
        {
            FyberPlugin.BannerAd tempBanner = ad as FyberPlugin.BannerAd;
            
            if(SceneManager.GetActiveScene().buildIndex != 1)
                tempBanner.Hide();
        }

        if (ad.AdFormat == AdFormat.INTERSTITIAL) {
            FirebaseAnalytics.LogEvent ("ADS", "Action", "Interstitial SHOWN");
        }

        if (ad.AdFormat == AdFormat.REWARDED_VIDEO) { 
            FirebaseAnalytics.LogEvent ("ADS", "Action", "Rewarded Video SHOWN");
        }
    }

    private void OnAdFinished(AdResult result){
        if (result.AdFormat == AdFormat.REWARDED_VIDEO) {
            if (result.Status == AdStatus.OK && result.Message == "CLOSE_FINISHED") {
                int currentOpenLevel = PlayerPrefs.GetInt("LevelsOpen", 0);
                PlayerPrefs.SetString("last_play_timestamp", String.Empty);
                PlayerPrefs.SetInt("LevelsOpen",currentOpenLevel+1);

                FirebaseAnalytics.LogEvent ("ADS", "Action", "Rewarded Video COMPLETED");

              
                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    SceneManager.LoadScene(1);
                }
                else
                {
                    SceneManager.LoadScene(currentOpenLevel + 2);
                }
            }
        }
    }


    public void checkAd() {

        if (adsEnabled) {
            if (retries == MAX_PLAYS - 1 || levels == MAX_PLAYS - 1) {
                RequestInterstitial2();
            }
            else if (retries >= MAX_PLAYS || levels >= MAX_PLAYS) {

                if (this.interstitialAd != null) {
                    this.interstitialAd.Start ();
                    this.interstitialAd = null;
                    levels = 0;
                    retries = 0;
                } else {
                    this.RequestInterstitial2 ();
                }
            }
        }

    }

    public void RequestAndShowBanner()
    {
        if (adsEnabled)
        {
            if (this.bannerAd != null)
            {
                this.bannerAd.Show();
            }
            else
            {
                BannerRequester
                    .Create()
                    .Request();
            }
        }
    }

    public void HideBannerAndDestroy()
    {
        if (this.bannerAd != null)
        {
            this.bannerAd.Destroy();
            this.bannerAd = null;
        }
    }

    public void showRewardedVideo(OnVideoFailed NewCallBackFunction = null)
    {
        CallBackFunction = NewCallBackFunction;
        requestingRewardedAd = true;
        RequestRewardBasedVideo2();
    }

    private void RequestBanner()
    {
        BannerRequester
            .Create()
            .Request();
    }

    private void RequestRewardBasedVideo()
    { 

        Debug.Log("RequestRewardBasedVideo()");

        #if UNITY_ANDROID
        string adUnitId = this.adUnitId_Android;
        #elif UNITY_IOS
             string adUnitId = this.adUnitId_iOS;
        #else
            string adUnitId = "unexpected_platform";
        #endif


        // Get singleton reward based video ad reference.
        this.mRewardedBasedVideo = RewardBasedVideoAd.Instance;

        // Create empty ad request.
        this.m_request = new AdRequest.Builder().Build();

        if (!rewardBasedEventHandlersSet)
        {
            this.mRewardedBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            this.mRewardedBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            this.mRewardedBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            this.mRewardedBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            this.mRewardedBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            this.mRewardedBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            this.mRewardedBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }

        // Load the rewarded video ad with our request.
        this.mRewardedBasedVideo.LoadAd(this.m_request, adUnitId);
    }

    #region RewardedVideo callback handlers

    private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("OnRewardedVideoLoaded()");
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("OnRewardedBasedVideoFailedToLoad()");
    }

    private void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        Debug.Log("OnRewardBasedVideoOpened()");
    }

    private void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        Debug.Log("OnRewardBasedVideoStarted()");
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    { 
        Debug.Log("OnRewardBasedVideoRewarded()");
    }

    private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        Debug.Log("OnRewardBasedVideoClosed()");
        RequestRewardBasedVideo();
    }
    private void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("OnRewardBasedVideoLeftApplication()");
    }

    public bool isLoaded()
    {
        bool isReady = mRewardedBasedVideo.IsLoaded();
        if (!isReady)
        {
            RequestRewardBasedVideo();
        }
        return isReady;
    }

    public void ShowRewardedVideo()
    {
        if (mRewardedBasedVideo.IsLoaded())
        {
            Debug.Log("ShowRewardedVideo()");
            mRewardedBasedVideo.Show();
        }
    }

    #endregion
    public void RequestRewardBasedVideo2()
    {
        RewardedVideoRequester
            .Create()
            .NotifyUserOnCompletion(false)
            .Request();
    }
    public void RequestInterstitial2() {
        if (!this.requestingInterstitial) {
            this.requestingInterstitial = true;
            InterstitialRequester
                .Create ()
                .Request ();
        }
    }

    void showBannerAd()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        AdRequest request = new AdRequest.Builder().Build();

        BannerView bannerBottomView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Load a banner ad.
        bannerBottomView.LoadAd(request);
    }

    void OnInitComplete()
    {

    }

    public void SetAdmobGoogle()
    {
		RequestBanner ();
        RequestInterstitial();
    }

    // Create an empty ad request.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet.");
            interstitial.Destroy();
            RequestInterstitial();
        }
    }

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interUnitID);
        interstitial.LoadAd(createAdRequest());
    }
}
