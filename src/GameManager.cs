/*
 * Sets up one playable level when the scene starts, tracks its kill count each frame, and ends the
 * level as failed or complete. Awake reads GuiManager.Level and GuiManager.env, then moves the
 * player, turns on one entry of levels, sets the enemy target and swaps ground textures. Update
 * compares the public static Killed, score and levelFailed with that target and schedules
 * LevelFailed or LevelComplete. Those two are guarded by `once`, save coins and progress to
 * PlayerPrefs, and show result panels. canvasbtn dispatches UI button strings; its scene loads run
 * through Invoke after a three-second delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public static bool help;
    [Range(1, 30)]
    public int levelToLoadInEditor;



    public GameObject levelInfoPanel;
    public Text levelInfoTxt;
    public Transform PLPos;
	public GameObject hod;
	public GameObject pausepanel;
	public GameObject completepanel;
	public GameObject failpanel;
	public GameObject loadingpanel;
	public GameObject player;
	public GameObject trackpad1;
	public GameObject trackpad2;
	public GameObject joystick;
	public GameObject houses;
	public GameObject runbtn;
	public GameObject minimap;
	public GameObject helptext;
	public GameObject nextbtn;
	/// <summary>
	/// Awake indexes this array as levels[GuiManager.Level - 1], so it needs at least 30 entries
	/// for level 30 to load.
	/// </summary>
	public  GameObject[] levels;
	public FPSPlayer fpsplayer; 


	/// <summary>
	/// Setting this true from anywhere makes Update schedule LevelFailed on the next frame.
	/// </summary>
	public static bool levelFailed;
	/// <summary>
	/// Lets only the first delayed LevelFailed or LevelComplete call do any work; Awake sets it
	/// true and each handler clears it.
	/// </summary>
	bool once;
	public static int Killed;
	/// <summary>
	/// Becomes true once exactly one enemy remains and stays true until the next Awake.
	/// </summary>
	public static bool lastDino;



	void removeBanner()
	{
	}
	/// <summary>
	/// Kill target for the current level. If GuiManager.Level is outside 1 to 30, no branch sets
	/// it, so it stays 0 and Killed &gt;= Enemies holds on the first frame.
	/// </summary>
	private int Enemies;
	public Text Enemy;
	public Text coinsFailed;
	public Text coinsComplete;
	/// <summary>
	/// Animator on the next button; every level except 1 and 11 stops it in Awake.
	/// </summary>
	Animator anim;
	public static int score;
	public Text scoreTxt;
    public Material groundMaterial;
    public Material telaMaterial;
    public Texture groundTelaTexture;
    public Texture groundTelaTexture1;
   

    void Awake()
    {
	
		Invoke("removeBanner",0.8f);

		AdsManager.Instance.showBannerTopLeft ();
		AdsManager.Instance.hideBannerTop ();
		AdsManager.Instance.hidebannerBottomLeft ();

		// Static fields keep their values across scene loads, so they are reset here or the
		// previous run's kills and score would carry over.
		levelFailed = false;
		score = 0;
		scoreTxt.text = score.ToString ();
		lastDino = false;
		anim = nextbtn.GetComponent<Animator> ();
		once = true;
		Killed = 0;
        
        // Translate and Rotate act in the player's local space, offsetting from wherever the
        // object is placed in the scene. Levels up to 10 use the first spawn; later levels use the
        // second and hide the joystick, houses and run button.
        if(GuiManager.Level <= 10)
        {
            player.transform.Translate(-123.9f, 0f, -122.5f);
            player.transform.Rotate(1.216f, 430.26f, 5.541f);
        }
        else
        {
            player.transform.Translate(-54.59f, 7.6f, 77.436f);
            player.transform.Rotate(-6.016f, 282.47f, 5.541f);
            joystick.SetActive(false);
            houses.SetActive(false);
            runbtn.SetActive(false);
        }
        if (GuiManager.Level > 10)
        {
            joystick.SetActive(false);
			runbtn.SetActive(false);
        }
        // Each branch turns on levels[Level - 1] and sets the kill target. Level 5, for example,
        // activates levels[4] with 10 enemies. Levels 1 and 11 show help text and leave the next
        // button animating.
        if (GuiManager.Level == 1)
        {
            helptext.SetActive(true);
            levels[0].SetActive(true);
            Enemies = 2;
        }
        else if (GuiManager.Level == 2)
        {
            levels[1].SetActive(true);
            Enemies = 3;
            anim.Stop();
        }
        else if (GuiManager.Level == 3)
        {
            levels[2].SetActive(true);
            Enemies = 5;
            anim.Stop();
        }
        else if (GuiManager.Level == 4)
        {
            levels[3].SetActive(true);
            Enemies = 7;
            anim.Stop();
        }
        else if (GuiManager.Level == 5)
        {
            levels[4].SetActive(true);
            Enemies = 10;
            anim.Stop();
        }
        else if (GuiManager.Level == 6)
        {
            levels[5].SetActive(true);
            Enemies = 12;
            anim.Stop();
        }
        else if (GuiManager.Level == 7)
        {
            levels[6].SetActive(true);
            Enemies = 14;
            anim.Stop();
        }
        else if (GuiManager.Level == 8)
        {
            levels[7].SetActive(true);
            Enemies = 17;
            anim.Stop();
        }
        else if (GuiManager.Level == 9)
        {
            levels[8].SetActive(true);
            Enemies = 20;
            anim.Stop();
        }
        else if (GuiManager.Level == 10)
        {
            levels[9].SetActive(true);
            Enemies = 23;
            anim.Stop();
        }
        else if (GuiManager.Level == 11)
        {
            helptext.SetActive(true);
            levels[10].SetActive(true);
            Enemies = 2;
        }
        else if (GuiManager.Level == 12)
        {
            levels[11].SetActive(true);
            Enemies = 3;
            anim.Stop();
        }
        else if (GuiManager.Level == 13)
        {
            levels[12].SetActive(true);
            Enemies = 5;
            anim.Stop();
        }
        else if (GuiManager.Level == 14)
        {
            levels[13].SetActive(true);
            Enemies = 7;
            anim.Stop();
        }
        else if (GuiManager.Level == 15)
        {
            levels[14].SetActive(true);
            Enemies = 10;
            anim.Stop();
        }
        else if (GuiManager.Level == 16)
        {
            levels[15].SetActive(true);
            Enemies = 12;
            anim.Stop();
        }
        else if (GuiManager.Level == 17)
        {
            levels[16].SetActive(true);
            Enemies = 14;
            anim.Stop();
        }
        else if (GuiManager.Level == 18)
        {
            levels[17].SetActive(true);
            Enemies = 17;
            anim.Stop();
        }
        else if (GuiManager.Level == 19)
        {
            levels[18].SetActive(true);
            Enemies = 20;
            anim.Stop();
        }
        else if (GuiManager.Level == 20)
        {
            levels[19].SetActive(true);
            Enemies = 23;
            anim.Stop();
        }
        else if (GuiManager.Level == 21)
        {
            // Levels 21 to 30 also show an objective panel, and each Enemies value matches the
            // count in its text.
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill One Dino by 3 Body shots using any Sniper";
            levels[20].SetActive(true);
            Enemies = 1;
            anim.Stop();
        }
        else if (GuiManager.Level == 22)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill Three Dino by 3 Body shots using any Sniper";
            levels[21].SetActive(true);
            Enemies = 3;
            anim.Stop();
        }
        else if (GuiManager.Level == 23)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill Two Dino with Head shots using any Sniper";
            levels[22].SetActive(true);
            Enemies = 2;
            anim.Stop();
        }
        else if (GuiManager.Level == 24)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill Five Dino with Head shots using any Sniper";
            levels[23].SetActive(true);
            Enemies = 5;
            anim.Stop();
        }
        else if (GuiManager.Level == 25)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill Two Dino by 3 Body shots using any Sniper";
            levels[24].SetActive(true);
            Enemies = 2;
            anim.Stop();
        }
        else if (GuiManager.Level == 26)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill Five Dino by 3 Body shots using any Sniper";
            levels[25].SetActive(true);
            Enemies = 5;
            anim.Stop();
        }
        else if (GuiManager.Level == 27)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill Four Dino with Head shots using any Sniper";
            levels[26].SetActive(true);
            Enemies = 4;
            anim.Stop();
        }
        else if (GuiManager.Level == 28)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill Seven Dino with Head shots using any Sniper";
            levels[27].SetActive(true);
            Enemies = 7;
            anim.Stop();
        }
        else if (GuiManager.Level == 29)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill 10 Dino with Body shots using any Sniper";
            levels[28].SetActive(true);
            Enemies = 10;
            anim.Stop();
        }
        else if (GuiManager.Level == 30)
        {
            levelInfoPanel.SetActive(true);
            levelInfoTxt.text = "Kill 10 Dino with Head shots using any Sniper";
            levels[29].SetActive(true);
            Enemies = 10;
            anim.Stop();
        }
        // An env of 1 selects groundTelaTexture1; any other value selects groundTelaTexture. Both
        // materials get the same texture, which changes every renderer that shares them.
        if (GuiManager.env == 1)
   
        {
            
			groundMaterial.mainTexture = groundTelaTexture1;
			telaMaterial.mainTexture = groundTelaTexture1;
		}
        else
        {
			groundMaterial.mainTexture = groundTelaTexture;
			telaMaterial.mainTexture = groundTelaTexture;
        }
        
    }

   
	void Update ()
    {
		// Score can change outside this class, so the label is refreshed every frame.
		scoreTxt.text = score.ToString ();
		if ((Enemies - Killed) == 1 && !lastDino)
		{
			lastDino = true;
		}
     
		// The "00" format pads to two digits, so 3 kills of 17 shows "03/17".
		this.Enemy.text = Killed.ToString("00") + "/" + Enemies.ToString("00");

		// While a condition holds, Invoke is queued again every frame, and both outcomes can be
		// queued together. Whichever handler runs first clears `once`, so later calls to either do
		// nothing.
		if (fpsplayer.hitPoints <= 0 || levelFailed)
        {
			hod.SetActive (false);
			Invoke ("LevelFailed", 2f);

        }
		if (Killed >= Enemies)
        {
			hod.SetActive (false);
			Invoke ("LevelComplete", 2f);
			
		}
		

	}
	/// <summary>
	/// Set true on pause, failure and completion; nothing in this class sets it back to false.
	/// </summary>
	public static bool zoomblock=false;
	/// <summary>
	/// Receives a command string from UI buttons. An unmatched string does nothing.
	/// </summary>
	public void canvasbtn(string btn)
	{
		if (btn == "pause")
        {
			zoomblock = true;
			hod.SetActive (false);
			pausepanel.SetActive (true);
			minimap.SetActive (false);
			// Resume calls this same fpsplayer.pauseFunction again.
			fpsplayer.pauseFunction ();
			AdsManager.Instance.ShowAdmobUnityInterstitail ();
			AdsManager.Instance.showbannerBottomeLeft ();
			AdsManager.Instance.hideBannerTopLeft ();
			AdsManager.Instance.showBannerTop ();
		}
		else if (btn == "home")
        {
			
			// LevelFailed sets timeScale to 0.0001, and Invoke waits in scaled time. Without this
			// reset, the 3-second delay would take about 30,000 real seconds.
			Time.timeScale = 1f;
			pausepanel.SetActive (false);
			loadingpanel.SetActive (true);
			AdsManager.Instance.ShowAdmobUnityInterstitail ();
			Invoke ("call", 3f);
		}
		else if (btn == "replay")
        {
			Time.timeScale = 1f;
			pausepanel.SetActive (false);
			completepanel.SetActive (false);
			failpanel.SetActive (false);
			loadingpanel.SetActive (true);
			Invoke ("restartCalled", 3f);
		}
		else if (btn == "restart")
        {
			Time.timeScale = 1f;
			pausepanel.SetActive (false);
			completepanel.SetActive (false);
			failpanel.SetActive (false);
			loadingpanel.SetActive (true);
			Invoke ("restartCalled", 3f);
		}
		else if (btn == "resume")
        {
			AdsManager.Instance.showBannerTopLeft ();
			AdsManager.Instance.hideBannerTop ();
			AdsManager.Instance.hidebannerBottomLeft ();
			fpsplayer.pauseFunction ();
			pausepanel.SetActive (false);
			hod.SetActive (true);
			minimap.SetActive (true);
		}
		else if (btn == "close")
        {
			anim.Stop ();
			helptext.SetActive (false);
		}
		else if (btn == "next")
        {
			// Maps the finished level to a band. Level 9 gives 1, level 10 gives 2 because its
			// test is >= 10, and level 20 or higher gives 3.
			GuiManager.nextPressed = true;
			if (GuiManager.Level < 10)
            {
				GuiManager.LevelComplete = 1;
            } 
			else if ((GuiManager.Level >= 10) && (GuiManager.Level < 20))
			{
				GuiManager.LevelComplete = 2;
			} 
			else if (GuiManager.Level >= 20 )
			{
				GuiManager.LevelComplete = 3;
			}
			Time.timeScale = 1f;
			pausepanel.SetActive (false);
			loadingpanel.SetActive (true);
			Invoke ("call", 3f);
		}
	}

	/// <summary>
	/// Reloads the current scene by index, so Awake runs again and resets the static state.
	/// </summary>
	void restartCalled()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
	/// <summary>
	/// Loads build index 1, the scene used for both home and next.
	/// </summary>
	void call()
	{
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Runs after the 2-second delay scheduled by Update.
	/// </summary>
	void LevelFailed()
	{
		if (once)
        {
			once = false;
			coinsFailed.text = score.ToString();
			// The coin total defaults to 1000 when the key is absent. With no saved key and a
			// score of 50, it stores 1050.
			PlayerPrefs.SetInt ("coins",(PlayerPrefs.GetInt ("coins", 1000) + score));
			// Nearly freezes gameplay behind the fail panel. The home, replay and restart buttons
			// restore timeScale to 1 before loading.
			Time.timeScale = 0.0001f;

			zoomblock = true;
			AdsManager.Instance.showUnityAdmobInterstitialHome ();
			AdsManager.Instance.showbannerBottomeLeft ();
			AdsManager.Instance.hideBannerTopLeft ();
			AdsManager.Instance.showBannerTop ();
			minimap.SetActive (false);
			failpanel.SetActive (true);
		}
	}
	void LevelComplete()
	{
		if (once)
        {
			// Stores the highest level cleared for each band of ten and each env. GetInt returns 0
			// for a missing key, so the first clear in a band always writes. For example, env 0
			// and level 14 sets mode2 to 14 if the stored value is lower.
			if (GuiManager.env == 0)
            {
				if (GuiManager.Level <= 10)
                {
					if (GuiManager.Level > PlayerPrefs.GetInt ("mode1")) {
						PlayerPrefs.SetInt ("mode1", GuiManager.Level);
					}
				} else if ((GuiManager.Level >= 11) && (GuiManager.Level <= 20))
				{
					if (GuiManager.Level > PlayerPrefs.GetInt ("mode2")) {
						PlayerPrefs.SetInt ("mode2", GuiManager.Level);
					}
				} else if ((GuiManager.Level >= 21) && (GuiManager.Level <= 30))
				{
					if (GuiManager.Level > PlayerPrefs.GetInt ("mode3")) {
						PlayerPrefs.SetInt ("mode3", GuiManager.Level);
					}
				}
			} else
			{
				// Any env other than 0 writes to the parallel keys ending in 2.
				if (GuiManager.Level <= 10) {
					if (GuiManager.Level > PlayerPrefs.GetInt ("mode12")) {
						PlayerPrefs.SetInt ("mode12", GuiManager.Level);
					}
				} else if ((GuiManager.Level >= 11) && (GuiManager.Level <= 20)) {
					if (GuiManager.Level > PlayerPrefs.GetInt ("mode22")) {
						PlayerPrefs.SetInt ("mode22", GuiManager.Level);
					}
				} else if ((GuiManager.Level >= 21) && (GuiManager.Level <= 30)) {
					if (GuiManager.Level > PlayerPrefs.GetInt ("mode32")) {
						PlayerPrefs.SetInt ("mode32", GuiManager.Level);
					}
				}
			}
			// Adds coins the same way as LevelFailed, but leaves timeScale at its normal speed.
			coinsComplete.text = score.ToString();
			PlayerPrefs.SetInt ("coins",(PlayerPrefs.GetInt ("coins", 1000) + score));
			zoomblock = true;
			minimap.SetActive (false);
			AdsManager.Instance.showbannerBottomeLeft ();
			AdsManager.Instance.hideBannerTopLeft ();
			AdsManager.Instance.showBannerTop ();
			AdsManager.Instance.showUnityAdmobInterstitialHome ();
			once = false;
			hod.SetActive (false);
			completepanel.SetActive (true);
		}
	}
}
