/*
 * Runs a two-lane dodging game paid for with diamonds: taps move the player between two x
 * positions while obstacles spawn at random intervals that shrink as a round goes on. Awake reads
 * saved values from one-line files and deletes them, and Start, quitting, purchases and each round
 * start write them back. Diamonds regenerate on a 15-minute timer, which also counts the time
 * since the last save, and each round costs 10. Button clicks arrive through Monitor, and purchase
 * results come back by method name through QueryJieguo0, QueryJieguo1 and Jieguo. Pause and
 * game-over state is shared with obstacles through PubStaVar.
 */
using UnityEngine;
using System;
public class MainProgram : MonoBehaviour {
    ForObstacle fobs;
    public GameObject obstacle;
    private float temp;

    /// <summary>
    /// Spawn gap in seconds. Count rerolls it on every counting frame between makemin and makemax,
    /// and MakeObs compares its timer against it.
    /// </summary>
    private float makeTime;
    public GameObject player;

    /// <summary>
    /// Only the sign matters. PlayerMove flips it and uses x = -0.7 when it is negative and 0.7
    /// when it is positive, so the first tap moves the player left.
    /// </summary>
    private float lane;

    public GameObject[] buttons;

    public GameObject Blast;

    public GameObject Par;
    public GameObject Over;
    /// <summary>
    /// Seconds since the crash. The result panel appears once this passes 0.3, and BJ sets it back
    /// to 0.
    /// </summary>
    float watch;

    bool isStart = false;
    public GameObject playerMake;

    ForPlayer forplay;

    public GameObject startT;

    public GameObject ExitT;
    bool isExit = false;
    public UISprite paus;

    /// <summary>
    /// Ten points per 2-second tick of play, derived from count.
    /// </summary>
    float score = 0.0f;

    /// <summary>
    /// Shared by Countdown and Count. Countdown zeroes it when it hands over, and Count then uses
    /// it as the 2-second tick timer.
    /// </summary>
    public float tempT = 0;

    private bool isCountdown;

    public GameObject scoreTex;

    public UILabel scoreT;

    public UILabel high;
    public UILabel scor;
    int count = 0;
    bool isCount;

    ReadAndWrite raw;

    float tim=0.0f;

    public GameObject Background;
    /// <summary>
    /// Diamond balance. It is a float here, saved as text, reloaded through LoadManual and shown
    /// truncated to an int.
    /// </summary>
    float manual=0.0f;
    /// <summary>
    /// Whole seconds elapsed in the current 15-minute regeneration period, 0 to 899.
    /// </summary>
    int times=0;

    /// <summary>
    /// Ticks since the last +1 diamond award, which comes once every 20 ticks.
    /// </summary>
    int fen=0;

    public UILabel ManualT;
    public UILabel jia;

    bool isjia=false;

    /// <summary>
    /// Timer for clearing the jia and Success labels, used by both branches of Seconds.
    /// </summary>
    float miao=0.0f;
    bool isShop=false;

    public GameObject StoreT;

    int Minute;
    int second;

    public GameObject Prompt;
    public UILabel PromptT;
    bool isPrompt=false;

    /// <summary>
    /// Sub-second accumulator that advances times once per second.
    /// </summary>
    float Timing = 0.0f;

    DateTime LastTime;
    ReadAndWrite ManualWord;

    ReadAndWrite TimeWord;
    public UILabel Success;

    bool isSuccess=false;

    public AudioSource audS;
    public AudioClip Enemy_audC;
    public AudioClip Player_audC;

    int Enemy_time=0;

    float makemin;
    float makemax;
    /// <summary>
    /// Diamonds to credit if the pending purchase succeeds. The values 1 and 11 also identify the
    /// two one-time packs in ForManual.
    /// </summary>
    int number=0;
    /// <summary>
    /// One-time pack state: 1 means available and 2 means used, with its button greyed. A missing
    /// file loads as 0, and Awake turns that into 1.
    /// </summary>
    int One_1;
    int One_2;
    bool isok;
    float payTimer;
    /// <summary>
    /// Each saved value is read and its file is then deleted. Start writes the files back, so they
    /// exist on disk again only after Start runs.
    /// </summary>
    void Awake()
    {
        raw = new ReadAndWrite();
        ManualWord = new ReadAndWrite();
        TimeWord = new ReadAndWrite();
        PubStaVar.highest = raw.LoadFile(Application.persistentDataPath, "Highest.txt");
        raw.DeleteFile(Application.persistentDataPath, "Highest.txt");
        manual = ManualWord.LoadManual(Application.persistentDataPath, "Manual.txt");
        ManualWord.DeleteFile(Application.persistentDataPath, "Manual.txt");
        // LoadFile returns 0 for a missing file, so a fresh install yields 0 for both flags.
        One_1 = (int)raw.LoadFile(Application.persistentDataPath, "One_1.txt");
        raw.DeleteFile(Application.persistentDataPath, "One_1.txt");
        One_2 = (int)raw.LoadFile(Application.persistentDataPath, "One_2.txt");
        raw.DeleteFile(Application.persistentDataPath, "One_2.txt");

        if (One_1==0)
        {
            One_1=1;
        }
        if (One_2 == 0)
        {
            One_2 = 1;
        }

        if (One_1 == 2)
        {
            buttons[6].GetComponent<UISprite>().color = Color.grey;
        }
        if (One_2 == 2)
        {
            buttons[7].GetComponent<UISprite>().color = Color.grey;
        }

        // LoadManual returns -1 for a missing or unreadable file, so a first launch starts with 50
        // diamonds.
        if (manual<0)
        {
            manual = 50;
        }
        else
        {
        }
        // If the file is missing or invalid, LoadTime returns the current time, which makes the
        // offline gain 0.
        LastTime = TimeWord.LoadTime(Application.persistentDataPath, "Time.txt");
        TimeWord.DeleteFile(Application.persistentDataPath, "Time.txt");
        // Offline regeneration takes the whole minutes, integer-divides them by 15 and multiplies
        // by 10. For example, 40 minutes gives 40/15 = 2, so 20 diamonds. Any result above 50 adds
        // exactly 50, whatever the current balance.
        if ((int)(DateTime.Now.ToLocalTime() - LastTime).TotalMinutes / 15*10 > 50)
        {
            manual += 50;
        }
        else
        {
            manual += (int)(DateTime.Now.ToLocalTime() - LastTime).TotalMinutes / 15 * 10;
        }
        // Carries the partial period forward. With 40 minutes, 40 % 15 = 10 minutes gives times =
        // 600, so the next +5 comes 300 seconds later.
        times = (int)(DateTime.Now.ToLocalTime() - LastTime).TotalMinutes % 15 * 60;
    }
    // Use this for initialization
    void Start () {
        // Resets the round's difficulty to its starting values. It then writes every value back
        // straight away, because Awake deleted the files. The timestamp saved here is what the
        // next launch measures offline time from.
        fobs = new ForObstacle();
        forplay = new ForPlayer();
        makeTime = 2.5f;
        lane = 1.54f;
        // GetButton must run before any click can reach Monitor. The buttons array also needs
        // indices 6 and 7 for the one-time packs.
        GetButton();
        PubStaVar.Obstacle_speed = -0.1f;
        makemin = 0.65f;
        makemax = 2.5f;
        AndroidTools.isPay = true;
        isok=true;
        raw.CreateFile(Application.persistentDataPath, "Highest.txt", PubStaVar.highest.ToString());
        raw.DeleteFile(Application.persistentDataPath, "Manual.txt");
        raw.CreateFile(Application.persistentDataPath, "Manual.txt", manual.ToString());
        raw.CreateFile(Application.persistentDataPath, "Time.txt", DateTime.Now.ToLocalTime().ToString());
        raw.CreateFile(Application.persistentDataPath, "One_1.txt", One_1.ToString());
        raw.CreateFile(Application.persistentDataPath, "One_2.txt", One_2.ToString());
    }

    // Update is called once per frame
    void Update () {
        // Escape handles the topmost overlay first: it closes the store and toggles pause, else
        // closes the prompt, else toggles the exit dialog. A frame that handles Escape skips the
        // regeneration, label and round updates.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (StoreT.activeSelf)
            {
                Pause();
                ForShop();
            }
            else if (Prompt.activeSelf)
            {
                ForPrompt();
            }
            else
            {
                Exit();
            }
        }
        else
        {
            PromptT.text = Minute + "分" + second + "秒";
            Seconds();
            reckon();
            ManualT.text = ((int)manual).ToString();
            if (player==null)
            {
                player=GameObject.Find("player");
            }

            // The round update runs only once a round has started and while the game is not
            // paused.
            if (isStart)
            {
                if (!PubStaVar.isPause)
                {
                    GameOver();
                }
            }
        }
        // PayOk runs every frame, paused or not, so its 3-second re-arm keeps going in menus.
        PayOk();
    }

    /// <summary>
    /// Clears the +N and message labels 1.5 s after they are shown. The flags are not cleared here,
    /// so once a flag is set its label is wiped every 1.5 s of accumulated time. While both flags
    /// are set, miao advances twice per frame.
    /// </summary>
    void Seconds()
    {
        if (isjia)
        {
            miao += Time.deltaTime;
            if (miao>=1.5f)
            {
                miao=0.0f;
                jia.text=string.Empty;
            }
        }
        if (isSuccess)
        {
            miao += Time.deltaTime;
            if (miao >= 1.5f)
            {
                miao = 0.0f;
                Success.text = string.Empty;
                jia.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Per-frame round update. After a crash it plays the blast and shows the result panel;
    /// otherwise it spawns obstacles, runs the countdown and scores.
    /// </summary>
    void GameOver()
    {
        if (PubStaVar.isOver)
        {
            // Places the blast at the crash height that ObstacleMove recorded.
            Blast.transform.position = new Vector3(Blast.transform.position.x,PubStaVar.player_pos.y, Blast.transform.position.z);
            isCount = false;
            Blast.SetActive(true);
            // The crash sound can play only while scoreTex is still visible, which is during the
            // first 0.3 s.
            if (!audS.isPlaying&&scoreTex.activeSelf)
            {
                audS.PlayOneShot(Player_audC);
            }
            
            high.text = PubStaVar.highest.ToString();
            scor.text = score.ToString();
            watch += Time.deltaTime;
            // After 0.3 s the play elements are hidden and the Over panel is shown. BJ allows a
            // restart only once Over is active.
            if (watch > 0.3f)
            {
                Par.SetActive(false);
                scoreTex.SetActive(false);
                Blast.SetActive(false);
                Over.SetActive(true);
            }

        }
        else
        {
            // MakeObs also runs during the countdown, so obstacles can appear before "Go!".
            MakeObs();
            Countdown();
            Count();
        }
    }

    /// <summary>
    /// Drives the 15-minute regeneration. When times reaches 900 it wraps to 0, and 5 diamonds are
    /// added only if the balance is below 50. Minute and second show the time left: for times =
    /// 600, 300 s remain, shown as 5 min 0 s.
    /// </summary>
    void reckon()
    {
        Timing += Time.deltaTime;
        if (Timing>=1.0f)
        {
            Timing = 0.0f;
            times++;
        }
        if (times>=15*60)
        {
            times = 0;
            if (manual<50)
            {
                manual += 5;
                jia.text ="+5";
                isjia=true;
            }
            else
            {

            }
        }
        Minute= (15 * 60-times) / 60;
        second= (15 * 60 - times) % 60;
    }

    /// <summary>
    /// Scoring runs on 2-second ticks once the countdown has finished. Each tick advances count,
    /// tim, fen and Enemy_time together.
    /// </summary>
    void Count()
    {
        if (isCount)
        {
            // The test is strictly greater than 2.0 and the reset drops the leftover time, so each
            // tick lasts slightly more than 2 s.
            if (tempT>2.0f)
            {
                tempT = 0.0f;
                count++;
                tim++;
                fen++;
                Enemy_time++;
            }
            else
            {
                tempT += Time.deltaTime;
            }

            // The integer overload of Random.Range excludes its upper bound, so the threshold is
            // drawn afresh each frame from 3 to 5.
            if (Enemy_time >= UnityEngine.Random.Range(3,6))
            {
                Enemy_time = 0;
                if (!audS.isPlaying)
                {
                    audS.PlayOneShot(Enemy_audC);
                }
            }

            // Every 10 ticks, about 20 s, Obstacle_speed becomes 0.05 more negative per frame and
            // both spawn bounds shrink by 0.05 s.
            if (tim >= 10.0f)
            {
                tim = 0.0f;
                PubStaVar.Obstacle_speed =PubStaVar.Obstacle_speed- 0.05f;
                makemin = makemin - 0.05f;
                makemax = makemax - 0.05f;
            }

            if (fen>=20)
            {
                fen = 0;
                manual = manual + 1;
                jia.text = "+1";
                isjia = true;
            }

            // The label stays unchanged while the score is 0, so "Go!" remains until the first
            // tick gives 10.
            score = count*10;
            if (score>=10)
            {
                scoreT.text = score.ToString();
            }
            // Rerolled on every counting frame, so MakeObs compares its timer against a fresh
            // random value each frame.
            makeTime = UnityEngine.Random.Range(makemin, makemax);
        }
    }
    /// <summary>
    /// Routes clicks from every button in the array to Monitor, which dispatches on the GameObject
    /// name.
    /// </summary>
    void GetButton()
    {
        for (int i=0;i<buttons.Length;++i)
        {
            buttons[i].AddComponent<UIEventListener>().onClick = Monitor;
        }
    }

    /// <summary>
    /// Most actions are ignored or redirected while the store is open.
    /// </summary>
    void Monitor(GameObject obj)
    {
        switch (obj.name)
        {
            case "BJ":
                if (!StoreT.activeSelf)
                {
                    BJ();
                }
                break;
            case "Exit":
                if (!StoreT.activeSelf)
                {
                    Exit();
                }
                else
                {
                    ForShop();
                    Pause();
                }
                break;
            // Keeps the better score, saves every value and then quits.
            case "Yes":
                if (score > PubStaVar.highest)
                {
                    PubStaVar.highest = score;
                }
                else
                {
                }
                raw.CreateFile(Application.persistentDataPath, "Highest.txt", PubStaVar.highest.ToString());
                raw.DeleteFile(Application.persistentDataPath, "Manual.txt");
                raw.CreateFile(Application.persistentDataPath, "Manual.txt", manual.ToString());
                raw.CreateFile(Application.persistentDataPath, "Time.txt", DateTime.Now.ToLocalTime().ToString());
                raw.CreateFile(Application.persistentDataPath, "One_1.txt", One_1.ToString());
                raw.CreateFile(Application.persistentDataPath, "One_2.txt", One_2.ToString());
                Application.Quit();
                break;
            case "No":
                ExitT.SetActive(false);
                isExit = false;
                break;
            case "Pause":
                if (!StoreT.activeSelf)
                {
                    Pause();
                }
                else
                {

                }
                break;
            case "Shop":
                // Opening the store pauses the game unless it is already paused. Closing the store
                // toggles pause.
                if (!PubStaVar.isPause || StoreT.activeSelf)
                {
                    Pause();
                }
                ForShop();
                break;
            case "ExitStore":
                Pause();
                ForShop();
                break;
            case "ExitPrompt":
                ForPrompt();
                break;
            // The one-time packs are checked through Query first. The result comes back to
            // QueryJieguo0 or QueryJieguo1 on this GameObject, which either marks the pack used or
            // starts the payment.
            case "manual_0":
                if (One_1 == 1)
                {
                    number = 1;
                    AndroidTools.Instance.Query(0, gameObject.name, "QueryJieguo0");
                }
                break;
            case "manual_1":
                if (One_2 == 1)
                {
                    number = 11;
                    AndroidTools.Instance.Query(1, gameObject.name, "QueryJieguo1");
                }
                break;
            case "manual_2":
                // number holds the diamonds to credit if Jieguo reports success. isPay stays false
                // until the result arrives.
                number = 120;
                AndroidTools.Instance.Pay(2, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_3":
                number = 245;
                AndroidTools.Instance.Pay(3, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_4":
                number = 500;
                AndroidTools.Instance.Pay(4, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_5":
                number = 760;
                AndroidTools.Instance.Pay(5, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_6":
                number = 1025;
                AndroidTools.Instance.Pay(6, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_7":
                number = 1300;
                AndroidTools.Instance.Pay(7, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_8":
                number = 1580;
                AndroidTools.Instance.Pay(8, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_9":
                number = 2000;
                AndroidTools.Instance.Pay(9, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_10":
                number = 2700;
                AndroidTools.Instance.Pay(10, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            case "manual_11":
                number = 4100;
                AndroidTools.Instance.Pay(11, gameObject.name, "Jieguo");
                AndroidTools.isPay = false;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A result of "3" marks pack 0 as used without calling Pay: it greys button 6, shows a
    /// once-only notice and toggles the store. Any other result goes on to payment for product 0.
    /// </summary>
    void QueryJieguo0(string jie)
    {
        if (jie=="3")
        {
            One_1 = 2;
            buttons[6].GetComponent<UISprite>().color = Color.grey;
            Success.text = "仅限一次，不可重复！";
            isSuccess = true;
            ForShop();
        }
        else
        {
            AndroidTools.Instance.Pay(0, gameObject.name, "Jieguo");
            AndroidTools.isPay = false;
        }
    }
    /// <summary>
    /// Works like QueryJieguo0 but uses pack 1, button 7 and product 1.
    /// </summary>
    void QueryJieguo1(string jie)
    {
        if (jie == "3")
        {
            One_2 = 2;
            buttons[7].GetComponent<UISprite>().color = Color.grey;
            Success.text = "仅限一次，不可重复！";
            isSuccess = true;
            ForShop();
        }
        else
        {
            AndroidTools.Instance.Pay(1, gameObject.name, "Jieguo");
            AndroidTools.isPay = false;
        }
    }

    /// <summary>
    /// Payment callback: "0" credits the pending number through ForManual, and anything else shows
    /// a retry message. isPay is restored in both cases.
    /// </summary>
    public void Jieguo(string result)
    {
        if (result == "0")
        {
            ForManual();
        }
        else
        {
            Success.text = "购买失败,请重试！";
            isSuccess = true;
        }
        AndroidTools.isPay = true;
    }

    /// <summary>
    /// isok is re-armed every 3 s of frame time whatever the purchases, so ForManual credits at
    /// most once between two re-arms.
    /// </summary>
    void PayOk()
    {
        payTimer = payTimer + Time.deltaTime;
        if (payTimer>=3.0f)
        {
            isok = true;
            payTimer = 0f;
        }
    }
    /// <summary>
    /// Credits number diamonds and toggles both the store and pause, which closes and unpauses when
    /// the purchase came from the open store. It also closes the prompt and marks a one-time pack
    /// used when number is 1 or 11, then saves every value.
    /// </summary>
    void ForManual()
    {
        if (isok)
        {
            Success.text = "您已成功购买" + number + "颗钻石！";
            ForShop();
            Pause();
            jia.text = "+" + number;
            manual = manual + number;
            isSuccess = true;
            if (Prompt.activeSelf)
            {
                ForPrompt();
            }
            if (number == 1)
            {
                One_1 = 2;
                buttons[6].GetComponent<UISprite>().color = Color.grey;
            }
            if (number == 11)
            {
                One_2 = 2;
                buttons[7].GetComponent<UISprite>().color = Color.grey;
            }
            AndroidTools.isPay = true;
            isok = false;
            raw.CreateFile(Application.persistentDataPath, "Highest.txt", PubStaVar.highest.ToString());
            raw.DeleteFile(Application.persistentDataPath, "Manual.txt");
            raw.CreateFile(Application.persistentDataPath, "Manual.txt", manual.ToString());
            raw.CreateFile(Application.persistentDataPath, "Time.txt", DateTime.Now.ToLocalTime().ToString());
            raw.CreateFile(Application.persistentDataPath, "One_1.txt", One_1.ToString());
            raw.CreateFile(Application.persistentDataPath, "One_2.txt", One_2.ToString());
        }
    }

    /// <summary>
    /// isShop must match StoreT's active state. If StoreT were changed anywhere else, the next
    /// toggle would set the opposite of what is expected.
    /// </summary>
    void ForShop()
    {
        isShop=!isShop;
        StoreT.SetActive(isShop);
    }

    /// <summary>
    /// Flips the shared pause flag that obstacles read. The icon shows "Play" while the game is
    /// paused.
    /// </summary>
    void Pause()
    {
        PubStaVar.isPause = !PubStaVar.isPause;
        if (PubStaVar.isPause)
        {
            paus.spriteName = "Play";
        }
        else
        {
            paus.spriteName = "Pause";
        }
    }

    /// <summary>
    /// Main tap handler, chosen by state. It closes the exit dialog, restarts after a crash, starts
    /// a round, reports too few diamonds or closes the store. During play it switches lane, or
    /// unpauses if paused.
    /// </summary>
    void BJ()
    {
        if (isExit)
        {
            Exit();
        }
        else
        {
            // A restart is possible only once the Over panel is up, 0.3 s after the crash.
            // Clearing isOver here also stops ObstacleMove's post-crash removal. score itself is
            // not reset here; Count recomputes it from count.
            if (PubStaVar.isOver && Over.activeSelf)
            {
                PubStaVar.isOver = false;
                watch = 0f;
                fen = 0;
                scoreT.text = "0";
                startT.SetActive(true);
                Par.SetActive(true);
                scoreTex.SetActive(true);
                Over.SetActive(false);
                forplay.MakePlayer(playerMake);
                isStart = false;
                count = 0;
                if (score > PubStaVar.highest)
                {
                    PubStaVar.highest = score;
                }
            }
            else
            {
                // Starting costs 10 diamonds and resets the difficulty to its initial values.
                // tempT is zeroed so the 3-2-1 countdown starts fresh, and every value is saved.
                if (!isStart && (manual-10>=0) && !StoreT.activeSelf)
                {
                    isStart = true;
                    manual = manual - 10;
                    makemax = 2.5f;
                    makemin = 0.65f;
                    PubStaVar.Obstacle_speed = -0.1f;
                    jia.text = "-10";
                    isjia = true;
                    startT.SetActive(false);
                    tempT = 0.0f;
                    isCountdown = true;
                    raw.DeleteFile(Application.persistentDataPath, "Manual.txt");
                    raw.CreateFile(Application.persistentDataPath, "Highest.txt", PubStaVar.highest.ToString());
                    raw.CreateFile(Application.persistentDataPath, "Manual.txt", manual.ToString());
                    raw.CreateFile(Application.persistentDataPath, "Time.txt", DateTime.Now.ToLocalTime().ToString());
                    raw.CreateFile(Application.persistentDataPath, "One_1.txt", One_1.ToString());
                    raw.CreateFile(Application.persistentDataPath, "One_2.txt", One_2.ToString());
                }
                else if((manual-10)<0 && !isStart)
                {
                    // With too few diamonds, the first tap shows the prompt with a notice and the
                    // next tap closes it.
                    if(!Prompt.activeSelf)
                    {
                        jia.text = "钻石不足";
                        isjia=true;
                        ForPrompt();
                    }
                    else
                    {
                        ForPrompt();
                    }
                }
                else
                {
                    if (StoreT.activeSelf)
                    {
                        ForShop();
                    }
                    else
                    {
                        // During a live round a tap switches lane, or unpauses if the game is
                        // paused.
                        if (!PubStaVar.isOver && isStart)
                        {
                            if (!PubStaVar.isPause)
                            {
                                PlayerMove();
                            }
                            else
                            {
                                Pause();
                            }
                        }
                        else
                        {

                        }
                    }
                }
            }
        }
    }

    void ForPrompt()
    {
        isPrompt = !isPrompt;
        Prompt.SetActive(isPrompt);
    }
    /// <summary>
    /// Shows 3 for the first second, 2 for the next second and 1 for half a second. At 2.5 s it
    /// shows "Go!", hands over to Count and zeroes tempT for Count's tick timer.
    /// </summary>
    void Countdown()
    {
        if (isCountdown)
        {
            tempT += Time.deltaTime;
            if (tempT >= 1.0f && tempT < 2.0f)
            {
                scoreT.text = "2";
            }
            else if (tempT >= 2.0f && tempT < 2.5f)
            {
                scoreT.text = "1";
            }
            else if (tempT >= 2.5f)
            {
                scoreT.text = "Go!";
                tempT = 0.0f;
                isCountdown = false;
                isCount = true;
            }
            else
            {
                scoreT.text = "3";
            }

        }
    }

    /// <summary>
    /// Only this method and the No button change isExit and ExitT, which keeps them in step.
    /// </summary>
    void Exit()
    {
        isExit = !isExit;
        ExitT.SetActive(isExit);
    }

    /// <summary>
    /// lane keeps its sign across restarts, so the first tap after a restart goes to the side
    /// opposite the last one chosen.
    /// </summary>
    void PlayerMove()
    {
        lane = -lane;
        if (lane<0)
        {
            player.transform.position = new Vector3(-0.7f,-0.38f,0.35f);
        }
        else
        {
            player.transform.position = new Vector3(0.7f, -0.38f, 0.35f);
        }
    }

    /// <summary>
    /// Spawns one obstacle under Par once the timer exceeds makeTime. Because makeTime is rerolled
    /// each frame, the gap ends on the first frame whose fresh value the timer passes.
    /// </summary>
    void MakeObs()
    {
        temp += Time.deltaTime;
        if (temp > makeTime)
        {
            temp = 0;            
            fobs.MakeObstacle(obstacle, Par);
        }
        else
        {
        }
    }
}
