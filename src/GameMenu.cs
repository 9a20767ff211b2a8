/*
 * Runs the in-level menu for a Unity scene: it switches between the gameplay, pause, complete and
 * game-over panels, freezes or resumes time through Time.timeScale, and loads other scenes. Other
 * scripts signal the end of a level by setting the static flags Gameover or GameComplete, which
 * Update checks every frame. Scores are read from the PlayerPrefs key "Score", and the best is
 * kept under "BestScore". Finishing a level stores an unlock key for the next level, and the
 * next-level button adds 0.1 to the "PlayLevel" string.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour
{

    public GameObject GamePlay;
    public GameObject PausePanel;
    public GameObject CompletePanel;
    public GameObject OverPanel;
	public float Timer;
	public int Score;


	public bool CheckPause;
	public bool CheckTime;
    /// <summary>
    /// These are static so other scripts can set them without a reference; Start resets both
    /// because static values survive a scene reload.
    /// </summary>
    public static bool Gameover;
    public static bool GameComplete;


	public Text ShowTime;
	public Text Showcore;

	public Text showgoscore;
	public Text showbestscore;


    public string currentLevel;
    public int worldIndex;
    public int levelIndex;
public GameObject car;

	public ShowAds ads;

    void Start()
    {
        car.SetActive(true);

            GamePlay.SetActive(true);
        PausePanel.SetActive(false);
        CompletePanel.SetActive(false);
        OverPanel.SetActive(false);
		CheckPause = true;
		CheckTime = true;
        Gameover = false;
        GameComplete = false;

        // UnlockLevels matches this name to find the level that was just finished.
        currentLevel = Application.loadedLevelName;

		Time.timeScale = 1;
		ads.ShowBanner ();
	}
	

    void Update()
    {
        // CheckPause is false while any panel is open, so Escape cannot open the pause panel on
        // top of the complete or game-over panel.
        if (Input.GetKeyDown(KeyCode.Escape) && CheckPause)
        {
            OnClickPause();
        }
       
		if (GameComplete == true)
		{
			// The flag is cleared before the handler runs, so the complete panel is set up once
			// rather than on every frame.
			GameComplete = false;

			OnClickComplete();
		}
		if (Gameover == true)
		{
            GamePlay.SetActive(false);
				// OnGameOver clears Gameover, so this branch also runs only once.
				OnGameOver();
		}
		Showcore.text = "" + PlayerPrefs.GetInt ("Score", 0);
	}

    public void OnClickPause()
    {
        Time.timeScale = 0;
        GamePlay.SetActive(false);
		car.SetActive (false);
        PausePanel.SetActive(true);
        CompletePanel.SetActive(false);
        OverPanel.SetActive(false);
        CheckPause = false;

		ads.ShowInterstitial ();
    }

    public void OnClickResume()
    {
        Time.timeScale = 1;
		car.SetActive (true);
        GamePlay.SetActive(true);
        PausePanel.SetActive(false);
        CompletePanel.SetActive(false);
        OverPanel.SetActive(false);
        CheckPause = true;
    }

    public void OnClickRestart()
    {
		Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnClickHome()
    {
		Time.timeScale = 1;
		ads.ShowInterstitial ();
        Application.LoadLevel("Main Menu");
    }

    public void OnClickLevels()
    {
		Time.timeScale = 1;
        
        Application.LoadLevel("World1");
    }

    public void OnNextClick()
    {
		Time.timeScale = 1;
		string playLevel = PlayerPrefs.GetString ("PlayLevel");
		// Example: "1.1" becomes about 1.2 and is written as "1.2". The invariant culture keeps
		// the decimal point, so the result matches the scene name "Level1.2" on any device locale.
		string nextLevel = (float.Parse (playLevel, CultureInfo.InvariantCulture) + 0.1f).ToString (CultureInfo.InvariantCulture);

		PlayerPrefs.SetString ("PlayLevel", nextLevel);

		print (PlayerPrefs.GetString ("PlayLevel"));
       
		Application.LoadLevel ("Level" + nextLevel);
	}
    public void bestscore()
    {
		int currentScore = PlayerPrefs.GetInt ("Score", 0);

		int bestScore = PlayerPrefs.GetInt ("BestScore", 0);

          if (currentScore >= bestScore)
        {
			PlayerPrefs.SetInt ("BestScore", currentScore);
			print("Best");
        }

    }

   public void OnGameOver()
    {
		bestscore();
			Gameover = false;
			car.SetActive (false);
			GamePlay.SetActive (false);
			PausePanel.SetActive (false);
			CompletePanel.SetActive (false);
			OverPanel.SetActive (true);
			CheckPause = false;
			CheckTime = false;


		// This is read after bestscore(), so the best score shown already includes this run.
		showgoscore.text = "" + PlayerPrefs.GetInt ("Score", 0);
		showbestscore.text = "" + PlayerPrefs.GetInt ("BestScore", 0);


			Time.timeScale = 0;
        ads.ShowInterstitial();
        
    }

    public void OnClickComplete()
    {
        GameComplete = false;
		Time.timeScale = 0;
        GamePlay.SetActive(false);
        PausePanel.SetActive(false);
        CompletePanel.SetActive(true);
        OverPanel.SetActive(false);
        CheckPause = false;
        CheckTime = false;

        UnlockLevels();
    }

    public void UnlockLevels()
    {
        for (int w = 0; w < LockLevel.worlds; w++)
        {
            for (int l = 1; l < LockLevel.levels; l++)
            {
                // Scene names use a dot and unlock keys use a colon. For example, currentLevel
                // "Level1.2" sets worldIndex to 1 and levelIndex to 3, then stores "Level1:3" = 1.
                if (currentLevel == ("Level" + (w + 1).ToString() + "." + l.ToString()))//cheking current level +1 
                {
                    worldIndex = (w + 1);
                    levelIndex = (l + 1);
                    PlayerPrefs.SetInt("Level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 1);

                }
            }
        }
    }


}
