using UnityEngine;

[HideInInspector()]
public class diamond : MonoBehaviour
{
    public Texture[] Gems;
    /// <summary>
    /// Left has no branch of its own in OnGUI; it is drawn by the final else.
    /// </summary>
    public enum positions { Left, Right, TopRight, TopLeft };
    public positions Positions = positions.Right;
    public GUIStyle emptyStyle;
    public GUIStyle gemsBox;
    public GUIStyle gemsInt;
    public GUIStyle background;
    public GUIStyle progressEmpty;
    public GUIStyle progressFull;
    public GUIStyle saveMeButton;
    public GUIStyle windowStyle;
    public GUIStyle isEarningStyle;
    public GUIStyle rateStyle;
    public bool showGemLogo = true;
    public Vector2 size = new Vector2(60, 60);
    public Vector2 progressSize = new Vector2(500, 250);

    public bool showProgress = true;
    public float framesPerSecond = 5; //animation fps
    public bool isAinmate = true;

    Texture gemsGui; //current gem texture or frame
    /// <summary>
    /// Price in gems of the next continue; it starts at startValue and grows by plusValue after
    /// each paid continue, so 1, 3, 5, 7.
    /// </summary>
    int currentValue; //values of continue increases: 1,3,5,7,9

    int startValue = 1;
    int plusValue = 2;
    int totalGems; //toatl saved gems
    int totalContinues; //total number of continue used

    float totalProgress = 100f; //invisible progres bar full
    float currentProgress = 100f;

    public bool isEarning; //is currently earning gems 
    public bool isReset; //save me timer is reset
    public bool isShowing; //is show save me
    public bool isSaveMe;//is SaveMe button clicked
    public bool GemsNotEnough; //is gems not enough to continue

    bool showOffer = false; //show the offer window
    bool pleaseWait = false;

    //window for get gems offer
    Rect offersWindow = new Rect(Screen.width / 2 - 150, 100f, 300, 200);
    float offersY = -300;

    void Start()
    {
        // Bar width matches the empty bar drawn in OnGUI; with the default 500 this is 480.
        totalProgress = progressSize.x - 20;
        currentProgress = progressSize.x - 20;

        //set the current value to 1
        //for next time it increases by 2 depanding on pluseValue
        currentValue = startValue;

        //save and get gems value
        if (PlayerPrefs.HasKey("tGems")) totalGems = PlayerPrefs.GetInt("tGems");
        else { PlayerPrefs.SetInt("tGems", 0); totalGems = PlayerPrefs.GetInt("tGems"); }


        //Adcolony
        AdColony.OnVideoFinished = OnVideoFinished;
        // The zone configured here is the same one queried and shown in showOfferWindow.
        AdColony.Configure("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID");
    }


    /// <summary>
    /// Credits exactly the pending continue price, then raises isSaveMe so the next Update runs
    /// saveMe and spends it.
    /// </summary>
    void OnVideoFinished(bool ad_was_shown)
    {
        Debug.Log("Adcolony On Video Finished");
        AdMediator.setLastAdTime();
        PlayerPrefs.SetInt("tGems", PlayerPrefs.GetInt("tGems") + currentValue);
        isSaveMe = true;
    }
    void Update()
    {
        //Get gems timer
        if (isEarning)
        {
            // Both clocks follow absolute game time, not the moment earning began, so the first
            // poll or the stop can come almost at once.
            float t1 = Time.time % 6;
            float t2 = Time.time % 15;

            // Polls Tapjoy every frame during the last two seconds of each six-second cycle.
            if (t1 >= 4)
            {
                //get cur points of tap while 4 to 6 seconds
                TapjoyPlugin.GetTapPoints();
            }


            if (t2 >= 13)
            {
                //set current gems from adcolony to false after 13 seconds
                isEarning = false;

            }
        }

        //Save me timer
        if (isSaveMe)
        {
            // Flags are cleared first so one click runs saveMe only once and the panel closes.
            isSaveMe = false;
            isShowing = false;
            saveMe();

        }

        // Drains 50 per second; from the default 480 the panel closes after about 9.5 seconds.
        if (isShowing && currentProgress > 0) //  if show save me and progress is not empty then
        {
            //decrease the progress
            currentProgress -= Time.deltaTime * 50;
            //if current progress is less than 5
            if (currentProgress < 5)
            {
                //set show save me false, reset progress and request reset
                isShowing = false;
                currentProgress = totalProgress;
                isReset = true;
            }
        }

        //diamond animation
        if (isAinmate)
        {
            // Frame index is game time times fps, wrapped to the frame count, shifted back one and
            // clamped. Gems must not be empty while animating. Example: 4 frames at 5 fps, at 0.5
            // s gives 2.5 - 1 = 1.5, shown as frame 2.
            float t = Time.time * framesPerSecond;
            t = (t % Gems.Length) - 1;
            gemsGui = Gems[Mathf.Clamp(Mathf.RoundToInt(t), 0, Gems.Length - 1)];
        }

        // Ends the save-me session: the price goes back to startValue and the runner is told.
        // Needs an object named TheRunner with csTempleRun.
        if (isReset)
        {
            isReset = false;
            print("Reset");
            currentValue = startValue; //set current value back to 1 because its save me timer over
            totalGems = PlayerPrefs.GetInt("tGems"); //update current gems
            currentProgress = totalProgress; //reset progress bar
            GameObject.Find("TheRunner").GetComponent<csTempleRun>().saveMeFalse = true; //set save me state of hut to false
        }

    }

    void saveMe()
    {
        totalGems = PlayerPrefs.GetInt("tGems"); //update current gems
        currentProgress = totalProgress; //reset progress bar

        // GemsNotEnough is only cleared by the offer window buttons, so once set, every later
        // saveMe opens the offer until one of them is pressed.
        if (currentValue > totalGems) //check if current gems is enough to continue or not
        {
            GemsNotEnough = true;
        }

        if (GemsNotEnough)
        {
            showOffer = true;
        }
        else
        {
            // After three paid continues, 1 + 3 + 5 = 9 gems have been spent.
            totalGems -= currentValue; //substract gems you use for continue
            PlayerPrefs.SetInt("tGems", totalGems); //set gems to player prefs
            currentValue += plusValue; //increase current value for next time
            totalContinues++; //increase count for total continues
            GameObject.Find("TheRunner").GetComponent<csTempleRun>().saveMeTrue = true;
        }
    }


    public void getGems()
    {
        isEarning = true;
        TapjoyPlugin.ShowOffers();
        pleaseWait = false;
    }

    /// <summary>
    /// message must be an integer string; int.Parse throws on anything else and nothing below runs.
    /// </summary>
    public void CurrencyEarned(string message)
    {
        isEarning = false;
        showOffer = false;
        int pointsEarned = int.Parse(message);
        int current = PlayerPrefs.GetInt("tGems");
        PlayerPrefs.SetInt("tGems", current + pointsEarned);
        totalGems = PlayerPrefs.GetInt("tGems");

        // pleaseWait is set by the Get button, so gems earned after it reopen the save-me panel.
        if (pleaseWait)
        {
            isShowing = true;
            pleaseWait = false;
        }
    }



    void OnGUI()
    {
        //Save Me Button
        if (isShowing && showProgress)
        {
            //background
            GUI.Box(new Rect((Screen.width / 2) - (progressSize.x / 2) - 50, (Screen.height / 2) - (progressSize.y / 2) - 50, progressSize.x + 100, progressSize.y + 100), string.Empty, background);
            //empty progress bar
            GUI.Box(new Rect((Screen.width / 2) - (progressSize.x / 2) + 10, (Screen.height / 2) - ((progressSize.y / 4) / 2) - 20, progressSize.x - 20, progressSize.y / 3), string.Empty, progressEmpty);
            //full progress bar
            GUI.Box(new Rect((Screen.width / 2) - (progressSize.x / 2) + 10, (Screen.height / 2) - ((progressSize.y / 4) / 2) - 20, currentProgress, progressSize.y / 3), string.Empty, progressFull);
            //save me button
            if (GUI.Button(new Rect((Screen.width / 2) - (progressSize.x / 2), (Screen.height / 2) + 20, progressSize.x, progressSize.y / 2), "Save Me (Use " + currentValue + " Gem/s)", saveMeButton))
            {
                isSaveMe = true;
            }
        }
        //Gems Logo
        if (showGemLogo)
        {
            if (Positions == positions.Right)
            {
                GUI.Box(new Rect(((Screen.width - size.x) - 10), 80, size.x, size.y), gemsGui, gemsBox);
                GUI.Box(new Rect(((Screen.width - size.x) - 10), size.y + 80, size.x, size.y / 2), totalGems.ToString(), gemsInt);
            }
            else if (Positions == positions.TopRight)
            {
                GUI.Box(new Rect((Screen.width - size.x) - 10, 10, size.x, size.y), gemsGui, gemsBox);
                GUI.Box(new Rect((Screen.width - size.x) - 10, (size.y + 10), size.x, size.y / 2), totalGems.ToString(), gemsInt);
            }
            else if (Positions == positions.TopLeft)
            {
                GUI.Box(new Rect(10, 10, size.x, size.y), gemsGui, gemsBox);
                GUI.Box(new Rect(10, size.y + 10, size.x, size.y / 2), totalGems.ToString(), gemsInt);
            }
            else
            {
                GUI.Box(new Rect(10, 80, size.x, size.y), gemsGui, gemsBox);
                GUI.Box(new Rect(10, size.y + 80, size.x, size.y / 2), totalGems.ToString(), gemsInt);
            }
        }

        //Offers windows 
        if (showOffer)
        {
            // The window is full screen; offersY only decides how long it stays drawn after
            // closing, until it falls past -250.
            offersY = Mathf.Lerp(offersY, 150, Time.deltaTime * 5);
            offersWindow = new Rect(0, 0, Screen.width, Screen.height);
            offersWindow = GUI.Window(0, offersWindow, showOfferWindow, "", rateStyle);
        }
        else
        {
            offersY = Mathf.Lerp(offersY, -300, Time.deltaTime * 5);
            offersWindow = new Rect(0, 0, Screen.width, Screen.height);
            if (offersY > -250)
                offersWindow = GUI.Window(0, offersWindow, showOfferWindow, "", rateStyle);
        }
    }


    private void showOfferWindow(int windowID)
    {
        float w = offersWindow.width;
        float h = offersWindow.height;
        // Font settings go to the shared GUI.skin and stay for every later button that uses it.
        GUI.skin.button.fontSize = 34;

        GUI.Label(new Rect(0, (Screen.height / 2) - 30, w, 120), "Not Enough Gems. Watch a video and get a free gem ?");


        GUI.skin.button.fontSize = 22;
        GUI.skin.button.fontStyle = FontStyle.Bold;
        if (GUI.Button(new Rect(10, h / 1.2f, w / 4, h / 8), "Close"))
        {
            showOffer = false;

            GemsNotEnough = false;
            // Closing ends the session as if the timer ran out.
            isReset = true;
            isSaveMe = false;
        }

        if (GUI.Button(new Rect(w / 2.1f, h / 1.2f, w / 2, h / 8), "Get"))
        {
            showOffer = false;
            GemsNotEnough = false;
            isEarning = true;
            isSaveMe = false;
            pleaseWait = true;
            // Without a video the session ends as with Close; with one, OnVideoFinished credits
            // the gems and continues.
            if (AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"))
            {
                AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
            }

            else
            {
                Debug.Log("Adcolony video not available");
                isReset = true;
            }
        }

    }
}
