using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Game : MonoBehaviour
{
    public GameObject gamePanelPrefab;
    public GameObject winPanel;
    public GameObject canvas;
    public GameObject button;
    public string[] results;

    private Data[] gameData;
    private GameObject gamePanel;
    private int questionNumber;
    private ArrayList selected;

    private string gameDataFileName = "GameData";
    private string resultFileName = "Config";

    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
    int adInterval;

    // Use this for initialization
    void Start()
    {
        questionNumber = 0;
        adInterval = 3;

        selected = new ArrayList();
        LoadGameData();

        rewardBasedVideo = RewardBasedVideoAd.Instance;

        RequestInterstitial();
        RequestBanner();
        RequestRewardBasedVideo();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void LoadGameData()
    {
        string gameDataJson = Resources.Load<TextAsset>(gameDataFileName).text;
        if (gameDataJson != null)
            gameData = JsonHelper.FromJson<Data>(fixJson(gameDataJson));

        string resultJson = Resources.Load<TextAsset>(resultFileName).text;
        if (resultJson != null)
        {
            ResultModel result = JsonUtility.FromJson<ResultModel>(resultJson);
            results = result.Results;
        }
    }

    string fixJson(string value)
    {
        value = "{\"Items\":" + value + "}";
        return value;
    }

    void loadQuestion(int questionNumber)
    {
        if (gamePanel != null)
        {
            Destroy(gamePanel);
        }

        if (questionNumber < gameData.Length)
        {
            //SetBackground Image
            gamePanel = Instantiate(gamePanelPrefab, gamePanelPrefab.transform.position, gamePanelPrefab.transform.rotation);
            gamePanel.transform.SetParent(canvas.transform, false);

            //Set QuestionNumber
            Text question_number = gamePanel.transform.Find("Super_Top_Panel/Top_Panel/Top_Text").gameObject.GetComponent<Text>();
            question_number.text = (questionNumber + 1) + "/" + (gameData.Length);

            //Set QuestionText
            Text question = gamePanel.transform.Find("Super_Top_Panel/Bottom_Panel/Question_Text").gameObject.GetComponent<Text>();
            question.text = gameData[questionNumber].Question;

            //Create answer buttons with their content
            Transform layout_Parent = gamePanel.transform.Find("Bottom_panel");
            for (int i = 0; i < gameData[questionNumber].Answers.Length; i++)
            {
                int temp = i;

                GameObject answerButtonObject = Instantiate(button, button.transform.position, button.transform.rotation);
                answerButtonObject.transform.SetParent(layout_Parent, false);
                Button answerButton = answerButtonObject.GetComponent<Button>();
                answerButton.GetComponentInChildren<Text>().text = gameData[questionNumber].Answers[temp];
                answerButton.onClick.AddListener(() => buttonCallBack(gameData[questionNumber].Results[temp]));
            }            
        }

        gamePanel.SetActive(true);
    }

    void buttonCallBack(int resultSelected)
    {
        selected.Add(resultSelected);
        questionNumber++;

        if (questionNumber < gameData.Length)
        {
            if (interstitial.IsLoaded() && (questionNumber + 1) % adInterval == 0)
            {
                interstitial.Show();
                RequestInterstitial();
            }

            loadQuestion(questionNumber);
        }
        else
        {
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
                RequestRewardBasedVideo();
            }

            Destroy(gamePanel);
            displayResult();
        }

    }

    void displayResult()
    {
        //Display winning panel
        winPanel.gameObject.SetActive(true);

        int result = findMaxAnswer();

        Text result_Text = winPanel.transform.Find("Content_Panel/Top_Panel/Result_Text").gameObject.GetComponent<Text>();
        result_Text.text = "Your Soul Color Is: " + results[result];

        questionNumber = 0;
        selected.Clear();
    }

    int findMaxAnswer()
    {
        //Get the most frequently occured results
        int frequency = 0;
        int answer = (int) selected[0];
        int maxFrequency = 0;

        for (int i = 0; i < selected.Count; i++)
        {
            for (int j = 0; j < selected.Count; j++)
            {
                if (selected[j].Equals(selected[i]))
                    frequency++;
            }
            if (frequency > maxFrequency)
            {
                answer = (int) selected[i];
                maxFrequency = frequency;
            }
            frequency = 0;
        }

        Debug.Log("Max Occour: " + results[answer]);
        return answer;
    }

    public void OnStartButtonClick()
    {
        transform.Find("Menu_Panel").gameObject.SetActive(false);
        loadQuestion(questionNumber);
    }

    public void OnRestartGame()
    {
        transform.Find("Winning_Panel").gameObject.SetActive(false);
        transform.Find("Menu_Panel").gameObject.SetActive(true);
    }

    public void ExitButton(){
        Application.Quit();
    }

    public void MoreApp(){
        Application.OpenURL("market://search?q=pub:galvinix");
    }

    public void RateUs(){
        Application.OpenURL("market://details?id=com.galvinix.whatisyoursoulcolor");
    }

    private void RequestBanner()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        // Create a 320x50 banner at the bottom of the screen.
        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
            .Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        this.interstitial?.Destroy();
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);

    }

    private void RequestRewardBasedVideo()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_IOS_REWARDED_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);

    }
}
