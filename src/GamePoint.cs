/*
 * Runs one level of a driving game from the player vehicle's side, using the saved LevelNumber
 * preference to choose that level's countdown, star rules and save key. Start sets the countdown
 * and three lives. Update ticks the countdown, shows it as mm:ss, hides stars near the end and
 * fails the level at zero. Collisions cost lives, and trigger callbacks switch scene objects on
 * and off. Parking works through shared state: OnTriggerStay sets TimerBool while the car is slow,
 * Update grows timeincr from it, and once timeincr passes a threshold the stay handler either
 * advances the level-18 stages or queues EndCanWin. EndCanWin turns the time left into saved stars
 * and then calls WinCan, or schedules EndCan or lastLevel; EndCan and WinCan both mute audio, show
 * the end canvas and may show one interstitial ad, gated by the Ads flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using admob;
using Heyzap;

public class GamePoint : MonoBehaviour
{
    public GameObject[] dumarmyman;
    public Canvas EndCanvas;
    public GameObject[] lvlcube;

    /// <summary>
    /// Hits left before failing. Start sets it to 3, each "Object" collision subtracts one, and
    /// failure is scheduled only when it drops below 0, so the fourth hit fails (3→2→1→0→-1).
    /// </summary>
    int live;

    /// <summary>
    /// Star count for the finished level, computed in EndCanWin from timer and saved under that
    /// level's key.
    /// </summary>
    int StarNumber;

    /// <summary>
    /// Renderer toggled by showGogo.
    /// </summary>
    Renderer rendering;

    public Text timing;
    // to store the game timimg
    float timer;

    /// <summary>
    /// minutes and seconds are whole-second parts of timer, recomputed every frame only for the
    /// on-screen clock.
    /// </summary>
    int minutes;
    int seconds;

    /// <summary>
    /// Tracks whether showGogo last hid the renderer.
    /// </summary>
    bool rendererHidden;

    /// <summary>
    /// True while the car is parked slowly inside a parking trigger. Update grows timeincr and
    /// shows parkingloading while it holds, and resets timeincr to 0 as soon as it is false.
    /// </summary>
    public bool TimerBool;
    /// <summary>
    /// Seconds the car has been parked in the current zone, compared against 5 (or 4.5 for EndBox)
    /// in OnTriggerStay.
    /// </summary>
    float timeincr;

    public GameObject tryBtn;
    public GameObject nextBtn;
    public GameObject imageFailed;
    public GameObject imageComplete;

    public AudioSource damage;
    public AudioSource good;
    public AudioSource congrats;
    public AudioSource lose;

    public Image ImageSld;
    public Text TextSld;

    public Image star1;
    public Image star2;
    public Image star3;

    public GameObject partic;

    public GameObject badMoveTxt;
    public GameObject badmv;


    /// <summary>
    /// Set once an ad attempt is made, so repeated EndCan/WinCan calls on the same attempt do not
    /// show further ads. Only Start clears it.
    /// </summary>
    bool Ads;

    public GameObject rock1;
    public GameObject rock2;
    public GameObject rock3;
    public GameObject rock4;
    public GameObject rock5;
    public GameObject rock6;

    public GameObject rock11;
    public GameObject rock22;
    public GameObject rock33;
    public GameObject rock44;
    public GameObject rock55;
    public GameObject rock66;

    public GameObject rockmini1;
    public GameObject rockmini2;
    public GameObject rockmini3;
    public GameObject rockmini4;
    public GameObject rockmini5;
    public GameObject rockmini6;

    public GameObject rockmini11;
    public GameObject rockmini22;
    public GameObject rockmini33;
    public GameObject rockmini44;
    public GameObject rockmini55;
    public GameObject rockmini66;

    public AudioSource rockfall;

    public AudioSource mainaudio;

    public GameObject arrow;

    public GameObject cranebtn;
   public GameObject cranepanel;

    public GameObject rccbtnoff;
    public GameObject clay;
    public GameObject clay1;
    public GameObject clay3;
    public GameObject clay4;

    /// <summary>
    /// crane is set by cranebtn123 and gates the sand triggers; crane1 is set when one of those
    /// triggers shows its clay piece.
    /// </summary>
    public bool crane, crane1;

    public GameObject crandumm;

    public GameObject newrock1;
    public GameObject newrock2;
    public GameObject newrock3;
    public GameObject newrock4;

    public GameObject water;

    public manage q;
    public GameObject paint;

    public GameObject parked;

    public GameObject rcccann;

    public GameObject parkingloading;

    public GameObject[] ridbtn;

    public GameObject rcccanv;
    public GameObject mobile;

    public GameObject third;
    public GameObject cam;
    public GameObject rcccam;

    public GameObject lvl1cube;

    public bombblast we;
    /// <summary>
    /// Latches after a stay-triggered completion so the per-physics-step OnTriggerStay queues
    /// EndCanWin or a level-18 stage change only once.
    /// </summary>
    public bool win;

    public GameObject doorbtn;
    private BoxCollider collider;

    /// <summary>
    /// Filled with every BoxCollider on this object when level 4 enters or leaves a "tunnel"
    /// trigger.
    /// </summary>
    private BoxCollider[] colliders;

    public GameObject machine;
    public GameObject machinecam;

    public GameObject roller;
    public GameObject rollercam;

    public GameObject tractor;
    public GameObject tractorcam;

    public GameObject[] lvl18cubes;

    public GameObject dummy18lvl1;
    public GameObject dummy18lvl2;

    public GameObject[] dvlvl18;

    public sliderscript sli;

    public GameObject towerkrn1;
    public GameObject krncam;
    public GameObject dummytruck;
    public GameObject orignaltruck;
    public GameObject cubelvl1;
    public GameObject truckcam;
    public GameObject cranecontrol;


    /// <summary>
    /// Latest instance, set in Awake, so other scripts can reach this component without a
    /// reference.
    /// </summary>
    public static GamePoint game;

    /// <summary>
    /// Awake runs before any Start in the scene for active objects, so scripts may read
    /// GamePoint.game from their own Start.
    /// </summary>
    void Awake () {
		game = this;
	}

    void Start()
    {
        collider = GetComponent<BoxCollider>();

        // timeincr and TimerBool are logged before anything in Start changes them.
        Debug.Log(timeincr);

        Debug.Log(TimerBool);

        // Scheduled in scaled time, so a Time.timeScale of 0 delays it.
        Invoke("canvason", 2);

        print("leeeeeeee" + PlayerPrefs.GetInt("LevelNumber"));

        // Every attempt starts with three lives; reward12 restores the same value.
        live = 3;

        // Levels 5, 10, 15 and 20 get 480 s and the other levels from 1 to 26 get 300 s. Levels 4,
        // 9, 14 and 19 also show newrock1. Any other LevelNumber leaves timer at its default of 0.
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 2)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 3)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 4)
        {
            timer = 300;
            newrock1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 5)
        {
            timer = 480;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 6)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 7)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 8)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 9)
        {
            timer = 300;
            newrock1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 10)
        {
            timer = 480;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 11)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 12)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 13)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 14)
        {
            timer = 300;
            newrock1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 15)
        {
            timer = 480;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 16)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 17)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 18)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 19)
        {
            timer = 300;
            newrock1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 20)
        {
            timer = 480;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 21)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 22)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 23)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 24)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 25)
        {
            timer = 300;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 26)
        {
            timer = 300;
        }

        // Hides the bad-move warning that OnTriggerEnter shows when the car enters EndBox too
        // fast.
        badMoveTxt.SetActive(false);

        Ads = false;

    } // Start() end

    void canvason()
    {

    }

    void Update()
    {

        Debug.Log(crane);
        // Wraps the shared static counter unloadblocks.a back to 0 once it exceeds 3, so a counter
        // stepped by one cycles 0,1,2,3,0.
        if(unloadblocks.a > 3)
            unloadblocks.a = 0;

        // Counting uses Time.deltaTime, so the clock also stops whenever Time.timeScale is 0, as
        // after trashclear.
        if (q.tim)
        {
            timer -= Time.deltaTime;
        }

        // The cast applies to timer before dividing. Example: timer 125.6 becomes 125, giving
        // minutes 2 and seconds 5, shown as "02:05".
        minutes = (int)timer / 60;
        seconds = (int)timer % 60;
        timing.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        // Parking progress accumulates only while TimerBool holds, and the loading indicator is
        // shown each frame during that time.
        if (TimerBool )
            {
            timeincr += Time.deltaTime;
            parkingloading.SetActive(true);
             }

      

        // Clearing timeincr whenever TimerBool is false means a parking stop must be continuous;
        // leaving the trigger restarts the count from 0.
        if (!TimerBool )
            timeincr = 0;


		// Levels 1 to 20 all use the same rule: star3 goes below 30 s, star2 below 15 s, and star1
		// at 0. From 0 down, EndCan is called every frame. Levels 21 to 26 have no branch here, so
		// their countdown neither hides stars nor ends the level.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 2) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 3) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 4) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 5) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} 
		else if (PlayerPrefs.GetInt ("LevelNumber") == 6) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 7) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 8) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 9) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 10) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 11) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		}

		else if (PlayerPrefs.GetInt ("LevelNumber") == 12) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 13) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 14) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 15) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 16) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 17) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 18) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 19) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 20) {
			if (timer < 30)
				star3.enabled = false;
			if (timer < 15)
				star2.enabled = false;
			if (timer == 0)
				star1.enabled = false;

			if (timer <= 0)
				EndCan ();
		}
    }

    /// <summary>
    /// Only "Object" and "gameend" tags react. Other collisions are ignored.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Object")
        {
            live = live - 1;

            

            if (live < 0)
            {
                // Each hit after lives go negative schedules another EndCan 2 s later; EndCan's
                // Ads flag keeps those repeats from showing more ads.
                Invoke("EndCan", 2);
            }
        }

		else if (other.gameObject.tag == "gameend") {

			// A "gameend" collision fails the level at once, regardless of lives left.
			EndCan ();
		}

    }

    /// <summary>
    /// Invoked 2 s after OnTriggerEnter shows the bad-move warning, hiding it again.
    /// </summary>
    void badmov()
    {
        badMoveTxt.SetActive(false);
        badmv.SetActive(false);

    }

    public void EndCan()
    {
        // AudioListener.volume is global, so all game sound stays silent until reward12 sets it
        // back to 1.
        AudioListener.volume = 0;

        EndCanvas.enabled = true;
        // Failure layout: retry button and failed image shown, next button and complete image
        // hidden. WinCan sets the opposite.
        tryBtn.SetActive(true);
        nextBtn.SetActive(false);

        imageFailed.SetActive(true);
        imageComplete.SetActive(false);


        // Ads run only while ADSUNLOCK is 0 and no attempt has been made yet. The first ready
        // network in the order HZInterstitialAd, Advertisement, Admob, AppLovin is shown. Admob
        // and AppLovin preload their next interstitial right after showing.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0 && !Ads)
        {
            if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.fetch();
                HZInterstitialAd.show();
            }
            else if(Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }
            else if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();
            }

            // Set even when no network was ready, so a later EndCan in this attempt does not
            // retry.
            Ads = true;
        }
    } // EndCan() end

    public void WinCan()
    {
        // WinCan shows the success layout. Its ad chain has no HZInterstitialAd branch and checks
        // Ads inside each branch.
        AudioListener.volume = 0;

        EndCanvas.enabled = true;
        tryBtn.SetActive(false);
        nextBtn.SetActive(true);

        imageFailed.SetActive(false);
        imageComplete.SetActive(true);

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (Advertisement.IsReady() && !Ads)
            {
                Advertisement.Show();
            }
            else if (Admob.Instance().isInterstitialReady() && !Ads)
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }
            else if (AppLovin.IsIncentInterstitialReady() && !Ads)
            {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();
            }

            // Set whenever ADSUNLOCK is 0, whether or not an ad was shown.
            Ads = true;
        }
    }

    /// <summary>
    /// Scores and saves a finished level. Stars: timer from 30 up gives 3, timer from 15 to below 30
    /// gives 2, and below 15 gives 1. Example: 42.7 s left gives 3 stars, 20 s gives 2.
    /// </summary>
    public void EndCanWin()
    {
        // Muted before scoring, so sound stays off through WinCan or the scheduled EndCan.
        AudioListener.volume = 0;

        print("sfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsd");

        // The three ranges cover every timer value, so StarNumber is reassigned on each call.
        if (timer >= 30)
        {
            StarNumber = 3;
        }
        if (timer >= 15 && timer < 30)
        {
            StarNumber = 2;
        }

        if (timer < 15)
        {
            StarNumber = 1;
        }

        // Stars are saved under "L<level>Star" for levels 1 to 26; any other level saves nothing.
        // A replay overwrites the saved stars, even with fewer.
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            PlayerPrefs.SetInt("L1Star", StarNumber);
            
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 2)
        {
            PlayerPrefs.SetInt("L2Star", StarNumber);
            print("L2Star   " + PlayerPrefs.GetInt("L2Star"));
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 3)
        {
            PlayerPrefs.SetInt("L3Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 4)
        {
            PlayerPrefs.SetInt("L4Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 5)
        {
            PlayerPrefs.SetInt("L5Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 6)
        {
            PlayerPrefs.SetInt("L6Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 7)
        {
            PlayerPrefs.SetInt("L7Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 8)
        {
            PlayerPrefs.SetInt("L8Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 9)
        {
            PlayerPrefs.SetInt("L9Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 10)
        {
            PlayerPrefs.SetInt("L10Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 11)
        {
            PlayerPrefs.SetInt("L11Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 12)
        {
            PlayerPrefs.SetInt("L12Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 13)
        {
            PlayerPrefs.SetInt("L13Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 14)
        {
            PlayerPrefs.SetInt("L14Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 15)
        {
            PlayerPrefs.SetInt("L15Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 16)
        {
            PlayerPrefs.SetInt("L16Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 17)
        {
            PlayerPrefs.SetInt("L17Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 18)
        {
            PlayerPrefs.SetInt("L18Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 19)
        {
            PlayerPrefs.SetInt("L19Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 20)
        {
            PlayerPrefs.SetInt("L20Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 21)
        {
            PlayerPrefs.SetInt("L21Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 22)
        {
            PlayerPrefs.SetInt("L22Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 23)
        {
            PlayerPrefs.SetInt("L23Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 24)
        {
            PlayerPrefs.SetInt("L24Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 25)
        {
            PlayerPrefs.SetInt("L25Star", StarNumber);
        }

        else if (PlayerPrefs.GetInt("LevelNumber") == 26)
        {
            PlayerPrefs.SetInt("L26Star", StarNumber);
        }

        // Lives decide the outcome. With lives left, any level below 26 is passed; lives below 0
        // turn the win into a scheduled failure.
        if (live >= 0)
        {
            if (PlayerPrefs.GetInt("LevelNumber") < 26)
            {
                // The saved LevelNumber moves on before WinCan. Example: finishing level 7 with 20
                // s left saves L7Star = 2 and sets LevelNumber to 8. Update, which runs on, then
                // applies level 8's branch.
                PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
                WinCan();
            }

            else if (PlayerPrefs.GetInt("LevelNumber") == 26)
            {
                // The last level does not call WinCan; after 2 s of scaled time, lastLevel loads
                // the play screen.
                Invoke("lastLevel", 2);
            }
        }

        else if (live < 0)
        {
            Invoke("EndCan", 2);

        }

        // Stops parking progress so Update resets timeincr on the next frame.
        TimerBool = false;
    } // EndCanWin() end

    void trashclear()
    {
        // Polls the static trash_clear_script.win flag. Clearing it makes the completion fire once
        // per set, and Time.timeScale 0 freezes the countdown and physics until reward12 restores
        // it.
        if (trash_clear_script.win)
        {
            

            Invoke("EndCanWin", 0);

            Debug.Log(trash_clear_script.win);

            trash_clear_script.win = false;

            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Switches the scene from driving the truck to the tower crane. Car UI, car camera, loading
    /// indicator and the first ride button are hidden, and parking progress stops. The crane, its
    /// camera, the dummy truck and crane controls are shown, while the real truck, cubelvl1 and
    /// truck camera are hidden. Then cameracall is called on camerasc.ko.
    /// </summary>
    public void levell1()
    {
        rcccanv.SetActive(false);
        rcccam.SetActive(false);
        parkingloading.SetActive(false);
        ridbtn[0].SetActive(false);
        TimerBool = false;

        towerkrn1.SetActive(true);
        krncam.SetActive(true);
        dummytruck.SetActive(true);
        cubelvl1.SetActive(false);
        truckcam.SetActive(false);
        orignaltruck.SetActive(false);
        cranecontrol.SetActive(true);


        camerasc.ko.cameracall();
    }

    /// <summary>
    /// Each call switches the renderer between hidden and shown, using rendererHidden as the current
    /// state.
    /// </summary>
    void showGogo()
    {
        if (!rendererHidden)
        {
            rendering.enabled = false;
            rendererHidden = true;
        }
        else
        {
            rendering.enabled = true;
            rendererHidden = false;
        }
    }

    /// <summary>
    /// Runs 0.5 s after leaving an "lvl1" or "EndBox" trigger and does nothing.
    /// </summary>
    void tioff()
    {
        
    }

    void OnTriggerExit(Collider other)
    {
        // Leaving the first parking zone cancels progress: TimerBool off, the shared slider reset
        // to 0, and the loading indicator and ride button hidden, so re-entering starts the 5 s
        // wait over.
        if (other.gameObject.tag == "lvl1")
        {
            TimerBool = false;
            sliderscript.svalu.mainSlider.value = 0;
            parkingloading.SetActive(false);
            Invoke("tioff", .5f);
            ridbtn[0].SetActive(false);
        }
        // This check starts a new if chain, so "door" and "tunnel" are tested only when the tag is
        // not "EndBox".
        if (other.gameObject.tag == "EndBox")
        {
            TimerBool = false;
            sliderscript.svalu.mainSlider.value = 0;
            parkingloading.SetActive(false);
           
            Invoke("tioff", .5f);

        }


        else if (other.gameObject.tag == "door")
        {
            doorbtn.SetActive(false);
        }

        else if (other.gameObject.tag == "tunnel")
        {
            // Only level 4 reacts to the tunnel, and only by refreshing the colliders array.
            if (PlayerPrefs.GetInt("LevelNumber") == 4)
            {
                colliders = gameObject.GetComponents<BoxCollider>();

            }



        }

    }

    /// <summary>
    /// Dispatches on the tag of the trigger entered, testing each tag in order and running only the
    /// first match.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "gameend")
        {
            EndCan();
        }

        else if (other.gameObject.tag == "tunnel")
        {
            if (PlayerPrefs.GetInt("LevelNumber") == 4)
            {
                colliders = gameObject.GetComponents<BoxCollider>();
                
            }


            
        }

        else if (other.gameObject.tag == "door")
        {
            doorbtn.SetActive(true);
        }

        else if (other.gameObject.tag == "aim")
        {
            // The "aim" tags hide the trigger object itself, so each marker is collected once.
            other.gameObject.SetActive(false);
        }

        else if (other.gameObject.tag == "aim1")
        {
            other.gameObject.SetActive(false);
        }

        else if (other.gameObject.tag == "aim2")
        {
            other.gameObject.SetActive(false);
        }

        else if (other.gameObject.tag == "water")
        {
            water.SetActive(true);
        }

        else if (other.gameObject.tag == "wateroff")
        {
            water.SetActive(false);
        }

        else if (other.gameObject.tag == "paint")
        {
            paint.SetActive(true);
        }

        else if (other.gameObject.tag == "paintoff")
        {
            paint.SetActive(false);
        }

        else if (other.gameObject.tag == "sand")
        {
            // Sand zones show their clay piece only after cranebtn123 has set crane; before that,
            // entering them does nothing.
            if (crane == true)
            {
                clay.SetActive(true);
                crane1 = true;
            }
        }

        else if (other.gameObject.tag == "sand1")
        {
            if (crane == true)
            {
                clay1.SetActive(true);
                crane1 = true;
            }
        }

        else if (other.gameObject.tag == "sand2")
        {
            if (crane == true)
            {
                clay3.SetActive(true);
                crane1 = true;
            }
        }
        else if (other.gameObject.tag == "sand3")
        {
            if (crane == true)
            {
                clay4.SetActive(true);
                crane1 = true;
            }
        }

        else if (other.gameObject.tag == "offrock")
        {
            // Hides both sets of large rocks at once; the mini rocks are hidden by the
            // "rockfalse1" and "rockfalse2" zones.
            Debug.Log("offrock");
            rock1.SetActive(false);
            rock2.SetActive(false);
            rock3.SetActive(false);
            rock4.SetActive(false);
            rock5.SetActive(false);
            rock6.SetActive(false);

            rock11.SetActive(false);
            rock22.SetActive(false);
            rock33.SetActive(false);
            rock44.SetActive(false);
            rock55.SetActive(false);
            rock66.SetActive(false);
        }

        else if (other.gameObject.tag == "rockfalse1")
        {
            rockmini1.SetActive(false);
            rockmini2.SetActive(false);
            rockmini3.SetActive(false);
            rockmini4.SetActive(false);
            rockmini5.SetActive(false);
            rockmini6.SetActive(false);

        }

        else if (other.gameObject.tag == "rockfalse2")
        {
            rockmini11.SetActive(false);
            rockmini22.SetActive(false);
            rockmini33.SetActive(false);
            rockmini44.SetActive(false);
            rockmini55.SetActive(false);
            rockmini66.SetActive(false);
        }

        else if (other.gameObject.tag == "soundplay")
        {
            // Swaps music: the rock-fall sound plays and the main track stops, and "soundstop"
            // reverses this.
            rockfall.Play();
            mainaudio.Stop();
        }

        else if (other.gameObject.tag == "soundstop")
        {
            rockfall.Stop();
            mainaudio.Play();
        }

        else if (other.gameObject.tag == "arrowoff")
        {
            arrow.SetActive(false);
        }

        else if (other.gameObject.tag == "EndBox")
        {

            // Needs an RCC_CarControllerV3 on this object. Entering the final box at a speed above
            // 1 shows a bad-move warning for 2 s, but parking is still possible.
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed > 1)
            {
                badMoveTxt.SetActive(true);
                Invoke("badmov", 2f);
            }

        }


        
    }

    /// <summary>
    /// Called on every physics step while inside a trigger, which is why progress goes through
    /// TimerBool and timeincr and completions are latched with win.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "lvl1")
        {
            // Speed under 1 starts parking progress. Speeding up again does not clear TimerBool
            // here; only leaving the trigger does.
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed < 1)
            {
                TimerBool = true;
                if (timeincr > 5)
                {
                    // Ride button appears once timeincr exceeds 5 s of continuous parking.
                    ridbtn[0].SetActive(true);
                }
            }
        }


        else if (other.gameObject.tag == "18lvl1")
        {
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed < 1)
            {
                TimerBool = true;
                parkingloading.SetActive(true);
                
                // Level-18 stage 1: after 5 s parked, the roller and its camera replace the
                // machine at a fixed local pose. lvl18cubes[0] changes to [1], dvlvl18[1] is
                // hidden and dummy18lvl1 is shown.
                if (timeincr > 5)
                {
                    if (!win)
                    { 
                    roller.SetActive(true);
                    rollercam.SetActive(true);
                    parkingloading.SetActive(false);
                        roller.transform.localPosition = new Vector3(-32.57f, -27.3f, 863.5f);
                        roller.transform.localEulerAngles = new Vector3(0, 283, 0);
                        lvl18cubes[0].SetActive(false);
                    lvl18cubes[1].SetActive(true);
                    dvlvl18[1].SetActive(false);
                    machine.SetActive(false);
                    machinecam.SetActive(false);
                    dummy18lvl1.SetActive(true);
                    
                    

                    }
                    // Clearing TimerBool and the slider makes Update zero timeincr, so the next
                    // stage needs its own 5 s stop.
                    TimerBool = false;
                    sli.mainSlider.value = 0;
                    
                }
            }
        }

        else if (other.gameObject.tag == "18lvl2")
        {
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed < 1)
            {
                TimerBool = true;
                parkingloading.SetActive(true);
                // Level-18 stage 2: after 5 s parked, the tractor replaces the roller at a fixed
                // local pose. lvl18cubes[1] changes to [2] and dvlvl18[2] is hidden. This branch
                // does not reset the slider.
                if (timeincr > 5)
                {
                    if (!win)
                    {
                        tractor.SetActive(true);
                        tractorcam.SetActive(true);
                        parkingloading.SetActive(false);
                        lvl18cubes[1].SetActive(false);
                        lvl18cubes[2].SetActive(true);
                        dvlvl18[2].SetActive(false);
                        tractor.transform.localPosition = new Vector3(-31.7f, -27.59f, 866.36f);
                        tractor.transform.localEulerAngles = new Vector3(0, 282.8f, 0);

                        roller.SetActive(false);
                        rollercam.SetActive(false);
                        dummy18lvl2.SetActive(true);
                    }
                    TimerBool = false;
                }



            }
        }

        else if (other.gameObject.tag == "18lvl3")
        {
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed < 1)
            {
                TimerBool = true;
                parkingloading.SetActive(true);
                // Final level-18 zone: after 5 s parked, EndCanWin runs 1 s later. win then blocks
                // repeat calls from later physics steps.
                if (timeincr > 5)
                {
                    if (!win)
                    {
                        Invoke("EndCanWin", 1);
                    }


                    win = true;
                    TimerBool = false;
                    
                }

            }
        }

        else if (other.gameObject.tag == "EndBox")
        {
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed < 1)
            {
                TimerBool = true;
                // The final box uses a 4.5 s threshold and a 0.2 s delay, unlike the 5 s used by
                // the other zones.
                if (timeincr > 4.5f)
                { 
                    if (!win)
                    { 
                        Invoke("EndCanWin", 0.2f);
                    }
                    win = true;
                    TimerBool = false;
                }

            }
        }

        else if (other.gameObject.tag == "crane")
        {
            Debug.Log("WinCan");
            // Crane pickup hides its trigger so it fires once and shows the button that calls
            // cranebtn123.
            other.gameObject.SetActive(false);
            cranebtn.SetActive(true);
        }
    }

    public void cranebtn123()
    {
        // Deactivating this object stops its Update, so the countdown and parking progress stop
        // while the crane dummy is in use.
        gameObject.SetActive(false);
        crandumm.SetActive(true);
        crane = true;
        cranebtn.SetActive(false);
        cranepanel.SetActive(true);
        rccbtnoff.SetActive(false);
    }

    void lastLevel()
    {
        // Loads the scene by the name "PlayScreen1" through Application.LoadLevel.
        Application.LoadLevel("PlayScreen1");
    }

    /// <summary>
    /// Restarts the current attempt on a reward. It unfreezes time, turns the sound back on, restores
    /// a 300 s timer and 3 lives, and shows all stars again. The Ads flag is not reset.
    /// </summary>
    public void reward12()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        EndCanvas.enabled = false;
        // Uses 300 s on every level, so level 5, which Start gave 480 s, restarts at 05:00, not
        // 08:00. LevelNumber is not touched; after EndCanWin it already names the next level.
        timer = 300;

        live = 3;
        star1.enabled = true;
        star2.enabled = true;
        star3.enabled = true;
    }

} // GamePoint class end
