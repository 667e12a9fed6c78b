/*
 * Runs a flick-soccer scene: the menus, five game modes, scoring, saved high scores, pause and
 * restart, and a full-screen fade. Other scripts report shot results through the public static
 * flags and strings (Goal, Miss, stuation, extraString, targetString, targetInt), and Update polls
 * them every frame; this class only clears Goal and Miss, never sets them. A mode begins when a
 * menu button sets level and starts the first coroutine, which sets start after a countdown. While
 * start is true, Update advances the active mode's counters, saves any new high score, and sets
 * finish when time or balls run out, which leads to didFinish and the finish screen. goalAction
 * and missAction run the reset after each shot with a fade, and didExtraAction turns the result
 * strings into points.
 */
using UnityEngine;
using System.Collections;

public class FlickSoccerController : MonoBehaviour
{
    public GameObject goalKeeper;
    public GameObject baraj;
    /// <summary>
    /// start gates all per-mode work in Update, and finish makes Update launch didFinish. Both are
    /// static, so they survive a scene load and Start resets them.
    /// </summary>
    public static bool start=false,finish;
    /// <summary>
    /// Raised from outside this class. Update consumes each one within a frame by starting a
    /// coroutine and clearing the flag, so one raise gives exactly one goalAction or missAction.
    /// </summary>
    public static bool Goal, Miss;
    public GameObject missHelper;

    public GameObject NguiBackground,menuContainer,settings,scoreBoard;
    public GameObject btnScore,btnScoreBack;
    public GameObject settingsContainer,settingsBack;
    public UILabel yourName,musicVolume,fxVolume;
    public TextMesh playerName;
    public GameObject finishScreen,resumeScreen;

    public GameObject btnResume,pauseRestart,pauseMainMenu,finishRestart,finishMainMenu,btnRate,btnMore,btnQuit;

    public GameObject geriSayim,GoalText,MissText,btnPause,didGoal,didMiss,gCball;

    public GameObject btnTimeAttack,timeAttackBoard;
    /// <summary>
    /// Seconds left in time attack, counted down per frame. Target mode reuses this same field as
    /// its clock, so restarting either mode must reset it to 60.
    /// </summary>
    private float timeAttackTime=60;
    private int timeAttackScore = 0;
    public UILabel UILabeltimeAttackTime,UILabeltimeAttackScore;
    public UILabel UILabeltimeAttackHighScore,UILabelFinishScore,UILabelFinishHighScore,UILabelScoretimeAttackHighScore;

    public GameObject btnArcade,ArcadeBoard;
    /// <summary>
    /// Shots left in arcade mode. Each miss subtracts 1, and the mode ends on the frame it equals
    /// exactly 0, which works because it only moves in whole steps from 10.
    /// </summary>
    private float ArcadeBall = 10;
    private int ArcadeScore = 0;
    public UILabel UILabelArcadeBall,UILabelArcadeScore;
    public UILabel UILabelArcadeHighScore,UILabelScoreArcadeHighScore;

    public GameObject btnOne,oneBoard;
    /// <summary>
    /// One-ball mode ends after the first miss, because the first decrement takes this from 1 to 0.
    /// </summary>
    private float oneBall = 1;
    private int oneScore = 0;
    public UILabel UILabeloneBall,UILabeloneScore;
    public UILabel UILabeloneHighScore,UILabelScoreOneHighScore;

    public GameObject btnTarget,targetBoard;
    private int targetScore = 0;
    public UILabel UILabelTargetBall,UILabelTargetScore;
    public UILabel UILabelTargetHighScore, UILabelScoreTargetHighScore;
    /// <summary>
    /// Targets still standing in target mode, lowered outside this class. Update puts all three
    /// back and resets this to 3 once it reaches 0.
    /// </summary>
    public static int targetInt = 3;

    public GameObject btnWall,wallBoard;
    private float wallBall = 10;
    private int wallScore = 0;
    public UILabel UILabelWallBall, UILabelWallScore;
    public UILabel UILabelWallHighScore, UILabelScoreWallHighScore;


    public Texture2D fadeOutTexture;

    /// <summary>
    /// Holds the active mode as one of "timeAttack", "arcade", "one", "target" or "wall". Every
    /// mode branch compares against these exact strings, and null means no mode is running.
    /// </summary>
    public static string level;
    /// <summary>
    /// The bonus hit on the last shot, such as "extraTime", "x2", "x5", "x10", "x30" or "x90", read
    /// by didExtraAction and then cleared.
    /// </summary>
    public static string extraString;
    /// <summary>
    /// The shot outcome; only the value "goal" earns points in didExtraAction. A non-null value
    /// also makes Update schedule scoring.
    /// </summary>
    public static string stuation;

    /// <summary>
    /// The fade alpha changes by this much per second, so a full fade from 1 to 0 at 0.8 takes 1.25
    /// seconds.
    /// </summary>
    public float fadeSpeed = 0.8f;
    private int drawDepth = -1000;
    /// <summary>
    /// Starts at 1 with fadeDir -1, so the scene opens under the fade texture and fades in.
    /// </summary>
    private float alpha = 1.0f;
    /// <summary>
    /// +1 makes the fade cover the screen and -1 makes it clear. Only BeginFade changes it.
    /// </summary>
    private int fadeDir = -1;

    public GameObject extraTime, bonusX2, bonusX5, bonusX10, bonusX90UpperLeft, bonusX90UpperRight, bonusX30LowerLeft, bonusX30LowerRight;
    public GameObject extraTimeS, bonusX2Score, bonusX5Score, bonusX10Score,bonusX30Score, bonusX90Score, bonusX50Score, bonusX100Score, combo;
    public GameObject targets,target1,target2,target3;
    /// <summary>
    /// Which target was struck in target mode ("x50" or "x100"). didExtraAction combines it with
    /// extraString for combo scores.
    /// </summary>
    public static string targetString;

    void Awake()
    {
        // The settings panel is hidden by alpha rather than by deactivating it, so it stays
        // active. The settings buttons toggle the alpha between 0 and 1.
        settingsContainer.gameObject.GetComponent<UIWidget>().alpha = 0f;

        // Every button routes to the one AnswerButtonClick handler, which tells them apart by
        // GameObject name.
        UIEventListener.Get(btnArcade).onClick = AnswerButtonClick;
        UIEventListener.Get(btnTimeAttack).onClick = AnswerButtonClick;
        UIEventListener.Get(btnOne).onClick = AnswerButtonClick;
        UIEventListener.Get(btnTarget).onClick = AnswerButtonClick;
        UIEventListener.Get(btnWall).onClick = AnswerButtonClick;
        UIEventListener.Get(settings).onClick = AnswerButtonClick;
		UIEventListener.Get (settingsBack).onClick = AnswerButtonClick;

        UIEventListener.Get(btnScore).onClick = AnswerButtonClick;
        UIEventListener.Get(btnScoreBack).onClick = AnswerButtonClick;

		UIEventListener.Get (btnPause).onClick = AnswerButtonClick;
		UIEventListener.Get (btnResume).onClick = AnswerButtonClick;
		UIEventListener.Get (pauseRestart).onClick = AnswerButtonClick;
		UIEventListener.Get (pauseMainMenu).onClick = AnswerButtonClick;
		UIEventListener.Get (finishRestart).onClick = AnswerButtonClick;
		UIEventListener.Get (finishMainMenu).onClick = AnswerButtonClick;

		UIEventListener.Get (btnMore).onClick = AnswerButtonClick;
		UIEventListener.Get (btnRate).onClick = AnswerButtonClick;
		UIEventListener.Get (btnQuit).onClick = AnswerButtonClick;
    }

    // Use this for initialization
    void Start()
    {
        // Resets every mode's counters, because Start also runs after a return to the menu scene,
        // and targetInt is static, so it would otherwise keep its last value.
        timeAttackScore = 0;
        timeAttackTime = 60;
        ArcadeScore = 0;
        ArcadeBall = 10;
        oneScore = 0;
        oneBall = 1;
        targetScore = 0;
        targetInt = 3;
        wallScore = 0;
        wallBall = 10;


        // PlayerPrefs.GetInt gives 0 for a key that was never saved, so a first run shows 0 for
        // every high score.
        UILabeltimeAttackHighScore.text = "" + PlayerPrefs.GetInt("timeAttackScoreT");
        UILabelArcadeHighScore.text = "" + PlayerPrefs.GetInt("ArcadeScoreT");
        UILabeloneHighScore.text = "" + PlayerPrefs.GetInt("oneScoreT");
        UILabelTargetHighScore.text = "" + PlayerPrefs.GetInt("targetScoreT");
        UILabelWallHighScore.text = "" + PlayerPrefs.GetInt("wallScoreT");

        // Seeds a default player name once, so the GetString below and the per-frame save in
        // Update always find a key.
        if (!PlayerPrefs.HasKey("pN"))
        {
            PlayerPrefs.SetString("pN", "name");
        }
        yourName.text = PlayerPrefs.GetString("pN");

        menuContainer.SetActive(true);
        start = false; finish = false;

        // These statics outlive a scene load, so clearing them here stops a stale shot result from
        // scoring in the new session.
        extraString = null; stuation = null; level = null;
        NguiBackground.SetActive(true);

        targets.SetActive(false);
        extraTime.SetActive(false); bonusX2.SetActive(false);
        bonusX5.SetActive(false); bonusX10.SetActive(false);
        bonusX90UpperLeft.SetActive(false); bonusX90UpperRight.SetActive(false);
        bonusX30LowerLeft.SetActive(false); bonusX30LowerRight.SetActive(false);


    }

    // Update is called once per frame
    void Update()
    {
        // Runs whenever any shot-result string is set, which can be on several frames in a row
        // until the delayed didExtraAction clears them.
        if (extraString != null|| stuation!=null || targetString!=null)
        {
            // In target mode, a shot result with neither a target nor a bonus string counts as a
            // miss. missAction adds no ball penalty in this mode; it only plays the miss sequence.
            if(level == "target" && targetString==null && extraString==null)
            {
                StartCoroutine(missAction());
            }
            // Scoring runs 0.3 s later and reads whatever the three strings hold at that moment,
            // not their values in this frame.
            Invoke("didExtraAction", 0.3f);
        }

        // After the first run the key always exists, so each frame copies the label text into the
        // saved name and mirrors it on the in-scene name text.
        if (!PlayerPrefs.HasKey("pN"))
        {
            PlayerPrefs.SetString("pN", "name");
        }
        else
        {
            PlayerPrefs.SetString("pN", yourName.text);
        }
        playerName.text = PlayerPrefs.GetString("pN");

        // Goal takes priority over Miss. If both are raised in the same frame, only goalAction
        // runs and Miss stays set for the next frame.
        if (Goal)
        {
            StartCoroutine(goalAction());
            Goal = false;
        }
        else if (Miss)
        {
            StartCoroutine(missAction());
            Miss = false;
        }

        if (start)
        {
			btnPause.gameObject.SetActive (true);
        }
        else if (finish)
        {
            // didFinish clears finish at once, so Update starts it only one time per game end.
            StartCoroutine(didFinish());
        }      
            
        //time attack
        if (start && level == "timeAttack")
        {
            UILabeltimeAttackScore.text = "" + timeAttackScore;
            UILabeltimeAttackTime.text = ((int)timeAttackTime).ToString();
            // The label is drawn before the subtraction and cast to int, so 59.7 shows as 59 and
            // the mode ends once the value goes below 0.
            timeAttackTime -= Time.deltaTime;

            // The high score is checked every frame, so the saved best rises during play and not
            // only at the end of a game. The finish screen's high-score label is refreshed here as
            // well.
            if (!PlayerPrefs.HasKey("timeAttackScoreT"))
            {
                PlayerPrefs.SetInt("timeAttackScoreT", timeAttackScore);
            }
            else if (PlayerPrefs.GetInt("timeAttackScoreT") < timeAttackScore)
            {
                PlayerPrefs.SetInt("timeAttackScoreT", timeAttackScore);
            }

            UILabeltimeAttackHighScore.text = "" + PlayerPrefs.GetInt("timeAttackScoreT");
            UILabelFinishHighScore.text = "" + PlayerPrefs.GetInt("timeAttackScoreT");


            if (timeAttackTime < 0)
            {
                finish = true;
                start = false;

                // Hiding the board here and setting start false stops this branch. didFinish then
                // shows the finish screen after its 2 s wait.
                timeAttackBoard.gameObject.SetActive(false);
            }
        }
        //Arcade
        else if (start && level == "arcade")
        {
            UILabelArcadeScore.text = "" + ArcadeScore;
            UILabelArcadeBall.text = ((int)ArcadeBall).ToString();

            if (!PlayerPrefs.HasKey("ArcadeScoreT"))
            {
                PlayerPrefs.SetInt("ArcadeScoreT", ArcadeScore);
            }
            else if (PlayerPrefs.GetInt("ArcadeScoreT") < ArcadeScore)
            {
                PlayerPrefs.SetInt("ArcadeScoreT", ArcadeScore);
            }

            UILabelArcadeHighScore.text = "" + PlayerPrefs.GetInt("ArcadeScoreT");
            UILabelFinishHighScore.text = "" + PlayerPrefs.GetInt("ArcadeScoreT");

            // Arcade has no clock; only misses in missAction move this counter toward 0.
            if (ArcadeBall == 0)
            {
                finish = true;
                start = false;

                ArcadeBoard.gameObject.SetActive(false);
            }
        }
        //oneBall
        else if (start && level == "one")
        {
            UILabeloneScore.text = "" + oneScore;
            UILabeloneBall.text = ((int)oneBall).ToString();

            if (!PlayerPrefs.HasKey("oneScoreT"))
            {
                PlayerPrefs.SetInt("oneScoreT", oneScore);
            }
            else if (PlayerPrefs.GetInt("oneScoreT") < oneScore)
            {
                PlayerPrefs.SetInt("oneScoreT", oneScore);
            }

            UILabeloneHighScore.text = "" + PlayerPrefs.GetInt("oneScoreT");
            UILabelFinishHighScore.text = "" + PlayerPrefs.GetInt("oneScoreT");

            if (oneBall == 0)
            {
                finish = true;
                start = false;

                oneBoard.gameObject.SetActive(false);
            }
        }
        //target
        else if (start && level == "target")
        {
            // Target mode counts down the shared timeAttackTime and shows the seconds in the label
            // named for balls. It ends at below 0, the same as time attack.
            timeAttackTime -= Time.deltaTime;

            UILabelTargetScore.text = "" + targetScore;
            UILabelTargetBall.text = ((int)timeAttackTime).ToString();

            if (!PlayerPrefs.HasKey("targetScoreT"))
            {
                PlayerPrefs.SetInt("targetScoreT", targetScore);
            }
            else if (PlayerPrefs.GetInt("targetScoreT") < targetScore)
            {
                PlayerPrefs.SetInt("targetScoreT", targetScore);
            }

            UILabelTargetHighScore.text = "" + PlayerPrefs.GetInt("targetScoreT");
            UILabelFinishHighScore.text = "" + PlayerPrefs.GetInt("targetScoreT");

            if (timeAttackTime < 0)
            {
                finish = true;
                start = false;

                targetBoard.gameObject.SetActive(false);
            }

            // When all three targets are down, they reappear together and the count goes back to
            // 3.
            if(targetInt == 0)
            {
                target1.SetActive(true);
                target2.SetActive(true);
                target3.SetActive(true);

                targetInt = 3;
            }

        }
        //wall
        else if (start && level == "wall")
        {
            UILabelWallScore.text = "" + wallScore;
            UILabelWallBall.text = ((int)wallBall).ToString();

            if (!PlayerPrefs.HasKey("wallScoreT"))
            {
                PlayerPrefs.SetInt("wallScoreT", wallScore);
            }
            else if (PlayerPrefs.GetInt("wallScoreT") < wallScore)
            {
                PlayerPrefs.SetInt("wallScoreT", wallScore);
            }

            UILabelWallHighScore.text = "" + PlayerPrefs.GetInt("wallScoreT");
            UILabelFinishHighScore.text = "" + PlayerPrefs.GetInt("wallScoreT");

            if (wallBall == 0)
            {
                finish = true;
                start = false;

                wallBoard.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Waits 2 s, then hides pause, unpauses the sound and shows the finish screen with the score
    /// of the mode in level. An unknown level shows no screen.
    /// </summary>
    IEnumerator didFinish()
    {

        finish = false;
        yield return new WaitForSeconds(2f);
        btnPause.gameObject.SetActive(false);
        soundManager.soundPause = false;

        // The finish high-score label was already filled by Update, so only the final score is
        // written here.
        if (level == "timeAttack")
        {
            finishScreen.gameObject.SetActive(true);
            UILabelFinishScore.text = "" + timeAttackScore;
        }
        else if (level == "arcade")
        {
            finishScreen.gameObject.SetActive(true);
            UILabelFinishScore.text = "" + ArcadeScore;
        }
        else if (level == "one")
        {
            finishScreen.gameObject.SetActive(true);
            UILabelFinishScore.text = "" + oneScore;
        }
        else if (level == "target")
        {
            finishScreen.gameObject.SetActive(true);
            UILabelFinishScore.text = "" + targetScore;
        }
        else if (level == "wall")
        {
            finishScreen.gameObject.SetActive(true);
            UILabelFinishScore.text = "" + wallScore;
        }
    }

    //starts levels
    IEnumerator first()
    {
        // Swaps menu music for crowd sound through soundManager's static flags, which that class
        // is left to act on.
        soundManager.menuSoundAct = false;
        soundManager.crowdSoundAct = true;

        // Target mode replaces the goalkeeper with the target set. Every other mode turns the
        // keeper on, which also undoes a previous target game.
        if (level == "target")
        {
            goalKeeper.SetActive(false);
            targets.SetActive(true);
        }
        else
        {
            goalKeeper.SetActive(true);
        }

        NguiBackground.gameObject.SetActive(false);
        geriSayim.gameObject.SetActive(true);
        
        // The countdown object shows for 3.5 s in all, with the whistle at 2.5 s. start stays
        // false until the end, so no counter moves during the countdown.
        yield return new WaitForSeconds(2.5f);
        soundManager.whistleSoundAct = true;
        yield return new WaitForSeconds(1f);

        geriSayim.gameObject.SetActive(false);
        start = true;

    }

    /// <summary>
    /// The same countdown as first, without the sound or scene setup. It brings back the pause
    /// button that btnPause hid.
    /// </summary>
    IEnumerator pauseResume()
    {

        geriSayim.gameObject.SetActive(true);

        yield return new WaitForSeconds(2.5f);
        soundManager.whistleSoundAct = true;
        yield return new WaitForSeconds(1f);

        geriSayim.gameObject.SetActive(false);
        btnPause.gameObject.SetActive(true);
        start = true;

    }

    //goal actions
    IEnumerator goalAction()
    {
        // With the goal collider off and the miss trigger inactive, no second goal or miss can be
        // reported while the reset runs. Both come back after the fade.
        didGoal.GetComponent<Collider>().enabled = false;
        didMiss.SetActive(false);
        gCball.GetComponent<TrailRenderer>().enabled = false;

        // Target mode shows no goal text, because its points come from target and combo popups
        // instead.
        if (level != "target")
        {
            GoalText.SetActive(true);
        }

        yield return new WaitForSeconds(1f);
        // Hides every score popup that didExtraAction may have shown during the 1 s goal display.
        GoalText.SetActive(false);

        bonusX30Score.SetActive(false);
        bonusX90Score.SetActive(false);
        bonusX2Score.SetActive(false);
        bonusX5Score.SetActive(false);
        bonusX10Score.SetActive(false);
        extraTimeS.SetActive(false);
        combo.SetActive(false);

        // Raises the fade for 1 s. From alpha 0 at speed 0.8 it reaches about 0.8, then
        // BeginFade(-1) clears it over roughly the same time.
        BeginFade(1);
        yield return new WaitForSeconds(1f);
        BeginFade(-1);

        didGoal.GetComponent<Collider>().enabled = true;
        didMiss.SetActive(true);
        gCball.GetComponent<TrailRenderer>().enabled = true;



        // Clears all bonus pickups from the last shot before new ones are rolled below.
        extraTime.SetActive(false); bonusX2.SetActive(false);
        bonusX5.SetActive(false); bonusX10.SetActive(false);
        bonusX90UpperLeft.SetActive(false); bonusX90UpperRight.SetActive(false);
        bonusX30LowerLeft.SetActive(false); bonusX30LowerRight.SetActive(false);
        bonusX50Score.SetActive(false);
        bonusX100Score.SetActive(false);

        //random result
        int r1 = Random.Range(0, 6);
        // Random.Range with ints leaves out the upper bound, so r1 is 0 to 5. x2, x5 and x10 each
        // appear 1 time in 6, and extra time appears 1 time in 6 but only in time attack.
        // Otherwise no bonus appears.
        switch (r1)
        {
            case 0:
                //extra time
                if (level == "timeAttack")
                {
                    extraTime.SetActive(true);
                }
                break;
            case 1:
                //no extra
                break;
            case 2:
                //x2
                bonusX2.SetActive(true);
                break;
            case 3:
                //x5
                bonusX5.SetActive(true);
                break;
            case 4:
                //no extra
                break;
            case 5:
                //x10
                bonusX10.SetActive(true);
                break;
        }


        // r2 is 0 or 1, so exactly one upper x90 pickup appears after every goal.
        int r2 = Random.Range(0, 2);
        switch (r2)
        {
            case 0:
                //x90 upper left
                bonusX90UpperLeft.SetActive(true);
                break;
            case 1:
                //x90 upper right
                bonusX90UpperRight.SetActive(true);
                break;
        }

        // In the same way, exactly one lower x30 pickup appears after every goal.
        int r3 = Random.Range(0, 2);
        switch (r3)
        {
            case 0:
                //x30 lower left
                bonusX30LowerLeft.SetActive(true);
                break;
            case 1:
                //x30 lower right
                bonusX30LowerRight.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Does nothing when a target string is set, so a shot that hit a target is not punished as a
    /// miss.
    /// </summary>
    IEnumerator missAction()
    {
        // Clears stuation first, so a pending didExtraAction call finds no "goal" to score for
        // this shot.
        stuation = null;

        if (targetString == null)
        {
            missHelper.SetActive(true);
            // Only the ball-limited modes lose a ball. Time attack and target modes lose nothing
            // but the time the sequence takes.
            if (level == "arcade")
            {
                ArcadeBall -= 1;
            }
            else if (level == "one")
            {
                oneBall -= 1;
            }
            else if (level == "wall")
            {
                wallBall -= 1;
            }
            soundManager.missSoundAct = true;
            didGoal.gameObject.GetComponent<Collider>().enabled = false;
            didMiss.gameObject.SetActive(false);
            MissText.gameObject.SetActive(true);
            gCball.gameObject.GetComponent<TrailRenderer>().enabled = false;

            // The same lockout, 1 s text, 1 s fade and restore order as goalAction, without the
            // new bonus roll.
            yield return new WaitForSeconds(1f);

            MissText.gameObject.SetActive(false);
            BeginFade(1);
            yield return new WaitForSeconds(1f);
            BeginFade(-1);

            didGoal.gameObject.GetComponent<Collider>().enabled = true;
            didMiss.gameObject.SetActive(true);
            gCball.gameObject.GetComponent<TrailRenderer>().enabled = true;
            missHelper.SetActive(false);
            // Hides the extra-time popup too, in case a bonus hit came just before the miss.
            extraTimeS.SetActive(false);
            stuation = null;
        }
    }
    /// <summary>
    /// Turns the static result strings into points for the active mode, then clears all three
    /// strings so each result is scored once. The extra-time check runs before the chain and clears
    /// extraString, so a goal with extra time in time attack gets +5 s and then the plain +10
    /// below.
    /// </summary>
    void didExtraAction()
    {
        if (extraString == "extraTime")
        {
            extraTimeS.SetActive(true);
            timeAttackTime += 5;

            extraString = null;
        }

        // Bonus values are the base 10 points times the multiplier, so x30 gives 300 and x90 gives
        // 900. These apply only when no target string is set.
        if (stuation == "goal" && extraString == "x30" && targetString == null)
        {
            bonusX30Score.SetActive(true);
            if (level == "timeAttack")
            {
                timeAttackScore += 300;
            }
            else if (level == "arcade")
            {
                ArcadeScore += 300;
            }
            else if (level == "one")
            {
                oneScore += 300;
            }
            else if (level == "target")
            {
                targetScore += 300;
            }
            else if (level == "wall")
            {
                wallScore += 300;
            }
        }
        else if (stuation == "goal" && extraString == "x90" && targetString == null)
        {
            bonusX90Score.SetActive(true);
            if (level == "timeAttack")
            {
                timeAttackScore += 900;
            }
            else if (level == "arcade")
            {
                ArcadeScore += 900;
            }
            else if (level == "one")
            {
                oneScore += 900;
            }
            else if (level == "target")
            {
                targetScore += 900;
            }
            else if (level == "wall")
            {
                wallScore += 900;
            }
        }
        else if (stuation == "goal" && extraString == "x2" && targetString == null)
        {
            // x2 gives 20, x5 gives 50 and x10 gives 100 on the same base of 10.
            bonusX2Score.SetActive(true);
            if (level == "timeAttack")
            {
                timeAttackScore += 20;
            }
            else if (level == "arcade")
            {
                ArcadeScore += 20;
            }
            else if (level == "one")
            {
                oneScore += 20;
            }
            else if (level == "target")
            {
                targetScore += 20;
            }
            else if (level == "wall")
            {
                wallScore += 20;
            }
        }
        else if (stuation == "goal" && extraString == "x5" && targetString == null)
        {
            bonusX5Score.SetActive(true);
            if (level == "timeAttack")
            {
                timeAttackScore += 50;
            }
            else if (level == "arcade")
            {
                ArcadeScore += 50;
            }
            else if (level == "one")
            {
                oneScore += 50;
            }
            else if (level == "target")
            {
                targetScore += 50;
            }
            else if (level == "wall")
            {
                wallScore += 50;
            }
        }
        else if (stuation == "goal" && extraString == "x10" && targetString == null)
        {
            bonusX10Score.SetActive(true);
            if (level == "timeAttack")
            {
                timeAttackScore += 100;
            }
            else if (level == "arcade")
            {
                ArcadeScore += 100;
            }
            else if (level == "one")
            {
                oneScore += 100;
            }
            else if (level == "target")
            {
                targetScore += 100;
            }
            else if (level == "wall")
            {
                wallScore += 100;
            }
        }
        else if (stuation == "goal" && targetString == "x50" && extraString == null)
        {
            bonusX50Score.SetActive(true);
            targetScore += 50;
        }
        else if (stuation == "goal" && targetString == "x100" && extraString == null)
        {
            bonusX100Score.SetActive(true);
            targetScore += 100;
        }
        else if (stuation == "goal" && targetString == "x100" && extraString == "x2")
        {
            bonusX100Score.SetActive(true);
            bonusX2Score.SetActive(true);
            combo.SetActive(true);
            targetScore += 200;
        }
        else if (stuation == "goal" && targetString == "x100" && extraString == "x5")
        {
            bonusX100Score.SetActive(true);
            bonusX5Score.SetActive(true);
            combo.SetActive(true);
            targetScore += 500;
        }
        else if (stuation == "goal" && targetString == "x100" && extraString == "x10")
        {
            bonusX100Score.SetActive(true);
            bonusX10Score.SetActive(true);
            combo.SetActive(true);
            targetScore += 1000;
        }
        else if (stuation == "goal" && targetString == "x50" && extraString == "x2")
        {
            bonusX50Score.SetActive(true);
            bonusX2Score.SetActive(true);
            combo.SetActive(true);
            targetScore += 100;
        }
        else if (stuation == "goal" && targetString == "x50" && extraString == "x5")
        {
            bonusX50Score.SetActive(true);
            bonusX5Score.SetActive(true);
            combo.SetActive(true);
            targetScore += 250;
        }
        else if (stuation == "goal" && targetString == "x50" && extraString == "x10")
        {
            bonusX50Score.SetActive(true);
            bonusX10Score.SetActive(true);
            combo.SetActive(true);
            targetScore += 500;
        }
        else if (level != "target" && stuation == "goal")
        {
            if (level == "timeAttack")
            {
                timeAttackScore += 10;
            }
            else if (level == "arcade")
            {
                ArcadeScore += 10;
            }
            else if (level == "one")
            {
                oneScore += 10;
            }
            else if (level == "wall")
            {
                wallScore += 10;
            }
        }

        // Clearing all three stops Update from scheduling more calls, and any call still queued
        // finds nothing to score.
        stuation = null;targetString = null; extraString = null;
    }
    /// <summary>
    /// Picks the action by the clicked object's name, so renaming a button in the scene quietly
    /// stops its action. btnOne needs the name "btnOneBall" to reach its branch.
    /// </summary>
    void AnswerButtonClick(GameObject button)
    {
        // Settings and menu swap by the panel's alpha and the menu's active state.
        if(button.name == "settings")
        {
            menuContainer.gameObject.SetActive(false);
            settingsContainer.gameObject.GetComponent<UIWidget>().alpha = 1;
        }
        else if(button.name == "settingsBack")
        {
            menuContainer.gameObject.SetActive(true);
            settingsContainer.gameObject.GetComponent<UIWidget>().alpha = 0;
        }

        else if (button.name == "btnScore")
        {
            // Reads all five saved bests straight from PlayerPrefs each time the board opens.
            menuContainer.gameObject.SetActive(false);
            scoreBoard.gameObject.SetActive(true);
            UILabelScoretimeAttackHighScore.text = "" + PlayerPrefs.GetInt("timeAttackScoreT");
            UILabelScoreArcadeHighScore.text = "" + PlayerPrefs.GetInt("ArcadeScoreT");
            UILabelScoreOneHighScore.text = "" + PlayerPrefs.GetInt("oneScoreT");
            UILabelScoreTargetHighScore.text = "" + PlayerPrefs.GetInt("targetScoreT");
            UILabelScoreWallHighScore.text = "" + PlayerPrefs.GetInt("wallScoreT");

        }
        else if (button.name == "btnScoreBack")
        {
            menuContainer.gameObject.SetActive(true);
            scoreBoard.gameObject.SetActive(false);
        }


        else if (button.name == "btnPause")
        {
            // Setting start false freezes every counter in Update. The countdown in pauseResume
            // restarts play.
            resumeScreen.gameObject.SetActive(true);
            btnPause.gameObject.SetActive(false);
            start = false;

            soundManager.soundPause = true;
        }
        else if (button.name == "btnResume")
        {
            // The sound resumes at once, while play waits 3.5 s for the countdown to end.
            resumeScreen.gameObject.SetActive(false);
            StartCoroutine(pauseResume());

            soundManager.soundPause = false;
        }
        else if (button.name == "pauseRestart" || button.name == "finishRestart")
        {
            // Clearing finish here stops Update from starting didFinish again while the new game
            // counts down.
            start = false;
            finish = false;
            soundManager.soundPause = false;
            resumeScreen.gameObject.SetActive(false);
            finishScreen.gameObject.SetActive(false);
            if (level == "timeAttack")
            {
                UILabeltimeAttackScore.text = "0";
                UILabeltimeAttackTime.text = "60";
                timeAttackScore = 0;
                timeAttackTime = 60;

                timeAttackBoard.gameObject.SetActive(true);
            }
            else if (level == "arcade")
            {
                UILabelArcadeScore.text = "0";
                UILabelArcadeBall.text = "10";
                ArcadeScore = 0;
                ArcadeBall = 10;

                ArcadeBoard.gameObject.SetActive(true);
            }
            else if (level == "one")
            {
                UILabeloneScore.text = "0";
                UILabeloneBall.text = "1";
                oneScore = 0;
                oneBall = 1;

                oneBoard.gameObject.SetActive(true);
            }
            else if (level == "target")
            {
                // Target restart resets the shared clock to 60 and shows all targets again, since
                // some may have been knocked down.
                UILabelTargetScore.text = "0";
                UILabelTargetBall.text = "60";
                targetScore = 0;
                targetInt = 3;
                timeAttackTime = 60;

                targetBoard.gameObject.SetActive(true);

                target1.SetActive(true);
                target2.SetActive(true);
                target3.SetActive(true);
            }
            else if (level == "wall")
            {
                UILabelWallScore.text = "0";
                UILabelWallBall.text = "10";
                wallScore = 0;
                wallBall = 10;
                
                wallBoard.gameObject.SetActive(true);
            }

            // first runs the countdown again. level is unchanged, so the same mode restarts.
            StartCoroutine(first());
        }
        else if (button.name == "pauseMainMenu" || button.name == "finishMainMenu")
        {
            // Loads the scene at build index 0. Static fields are not reset by the load, which is
            // why Start clears them.
            Application.LoadLevel(0);
        }

        else if (button.name == "btnQuit")
        {
            // Quit has no effect in the editor; it only ends a built player.
            Application.Quit();
        }
        else if (button.name == "btnMore")
        {
            // Both links open a store page in the system browser and leave the game state
            // unchanged.
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Belsarex+games");
        }
        else if (button.name == "btnRate")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.BelsarexGames.flickSoccer");
        }

		//starts
        else if (button.name == "btnTimeAttack")
        {
            level = "timeAttack";
            StartCoroutine(first());

            timeAttackBoard.gameObject.SetActive(true);
        }
        else if (button.name == "btnArcade")
        {
            level = "arcade";
            StartCoroutine(first());

            ArcadeBoard.gameObject.SetActive(true);
        }
        else if (button.name == "btnOneBall")
        {
            level = "one";
            StartCoroutine(first());

            oneBoard.gameObject.SetActive(true);
        }
        else if (button.name == "btnTarget")
        {
            level = "target";
            StartCoroutine(first());

            targetBoard.gameObject.SetActive(true);
        }
        else if (button.name == "btnWallKick")
        {
            level = "wall";
            StartCoroutine(first());

            wallBoard.gameObject.SetActive(true);
        }

    }


    /// <summary>
    /// Draws the fade texture over the whole screen on every GUI pass, tinted by alpha; at alpha 0
    /// it is invisible.
    /// </summary>
    void OnGUI()
    {
        // OnGUI runs for several events a frame, and the fade moves on the repaint alone.
        if (Event.current.type == EventType.Repaint)
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
        // Clamping keeps alpha between 0 and 1, so a fade that has finished stays there until
        // BeginFade reverses it.
        alpha = Mathf.Clamp01(alpha);

        // Only the alpha changes; the GUI tint's colour channels stay as they are.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        // A lower GUI.depth draws on top, so -1000 puts the fade over other OnGUI drawing.
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }

    /// <summary>
    /// Sets the fade direction for OnGUI and returns fadeSpeed, from which a caller can work out
    /// the fade time, 1 / 0.8 = 1.25 s. The callers in this class ignore the return value.
    /// </summary>
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return (fadeSpeed);
    }
}
