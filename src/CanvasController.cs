/*
 * Drives the in-game UI. It switches among the default, end, shop and pause panels, showing the
 * shell icons only with the default panel. It credits money and high score into PlayerPrefs using
 * the Player's PlayerController. A static instance set in Start lets other scripts reach it. The
 * sound toggle flips the MuteUnmute preference and applies it through AudioListener.volume.
 * Pausing stashes the player's speeds in TempX/TempY and freezes time; resuming restores them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class CanvasController : MonoBehaviour {
    public Text GatheredMoney;
	public Text DistanceMoney;
	public Text TotalMoney;
    public GameObject DefaultPanel;
    public GameObject EndPanel;
    public GameObject ShopPanel;
    public GameObject PausePanel;
    public GameObject TheMainCamera;

    public List<GameObject> Shells;

    public float TempX,TempY;
    public GameObject ShopController;
    public Sprite Mute;
    public Sprite Unmute;

    public GameObject MuteUnmuteB;


    public AudioSource BGMusic;
    public static CanvasController instance;



    /// <summary>
    /// Time.timeScale is global and ToPause leaves it at 0, so it is reset here on scene start.
    /// </summary>
    void Start() { instance = this; Time.timeScale = 1; updateMusic(); BGMusic.Play(); 
    }



    public void updateMusic() {
        // A missing key reads as 0, so sound starts muted until toggled.
        int Unmuted = PlayerPrefs.GetInt("MuteUnmute");
        if (Unmuted == 1)
        {
            MuteUnmuteB.gameObject.GetComponent<Image>().sprite = Unmute;
            AudioListener.volume = 1;
        }
        else {
            MuteUnmuteB.gameObject.GetComponent<Image>().sprite = Mute;
            AudioListener.volume = 0;
        }
    }

    public void MuteUnmute() {
        int Unmuted = PlayerPrefs.GetInt("MuteUnmute");
        // Any stored value other than 1 becomes 1.
        if (Unmuted == 1) Unmuted = 0; else Unmuted = 1;
        PlayerPrefs.SetInt("MuteUnmute", Unmuted);
        updateMusic();
    }

    public void UpdateHighScore() {
        int HighScore = PlayerPrefs.GetInt("HighScore");
        // Compares the raw float distance but stores it rounded. For example, a distance of 120.4
        // against a best of 120 stores 120.
        if (GameObject.Find("Player").GetComponent<PlayerController>().Distance > HighScore)
        {
            PlayerPrefs.SetInt("HighScore", Mathf.RoundToInt(GameObject.Find("Player").GetComponent<PlayerController>().Distance));
        }
    }

    public void GameOverForPanels() {
            AdsController.instance.counter();
            DefaultPanel.SetActive(false);
            EndPanel.SetActive(true);
            ShopPanel.SetActive(false);
            PausePanel.SetActive(false);

            foreach (GameObject A in Shells)
            {
                A.SetActive(false);
            }

            UpdateMoneyAndTexts();
    }
    public void UpdateMoneyAndRestart() {
        int TempGathered = GameObject.Find("Player").GetComponent<PlayerController>().GatheredMoney;
        int TempDistance = Mathf.RoundToInt(GameObject.Find("Player").GetComponent<PlayerController>().Distance);
        // Example: stored 500, gathered 30 and distance 120.6 (rounds to 121) give 651.
        int TempTot = PlayerPrefs.GetInt("Money") + TempGathered + TempDistance;
        PlayerPrefs.SetInt("Money", TempTot);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		// LoadScene completes on the next frame, so the Player can still be found here.
		UpdateHighScore ();
    }
    public void UpdateMoneyAndTexts() {
        int TempGathered = GameObject.Find("Player").GetComponent<PlayerController>().GatheredMoney;
        int TempDistance = Mathf.RoundToInt(GameObject.Find("Player").GetComponent<PlayerController>().Distance);
        GatheredMoney.text = "+ "+TempGathered +"$";
		DistanceMoney.text = "+ " + TempDistance + "$";
        // Also credits the money while showing the breakdown, e.g. "+ 30$" and "+ 121$".
        int TempTot = PlayerPrefs.GetInt("Money") + TempGathered + TempDistance;
        PlayerPrefs.SetInt("Money", TempTot);
        TotalMoney.text = "" + TempTot +"$";
		UpdateHighScore ();
    }
    public void OpenShop() {
        AdsController.instance.counter();
        DefaultPanel.SetActive(false);
        EndPanel.SetActive(false);
        PausePanel.SetActive(false);
        foreach (GameObject A in Shells)
        {
            A.SetActive(false);

        }

        // Prices are refreshed before the panel becomes visible.
        ShopController.GetComponent<ShopController>().UpdatePrices();
        ShopPanel.SetActive(true);
    }

    public void BackFromShop() {
        DefaultPanel.SetActive(false);
        EndPanel.SetActive(true);
        ShopPanel.SetActive(false);
        PausePanel.SetActive(false);
        foreach (GameObject A in Shells)
        {
            A.SetActive(false);

        }
        // Reread from PlayerPrefs because shop purchases may have changed the balance.
        TotalMoney.text = "" + PlayerPrefs.GetInt("Money") +"$";
    }

    public void ToPause() {
        // Captures speeds only on the first pause, so a repeated call does not overwrite them with
        // the zeros set below.
        if (TempX == 0) {
            TempX = GameObject.Find("Player").GetComponent<PlayerController>().XSpeed;
            TempY = GameObject.Find("Player").GetComponent<PlayerController>().YSpeed;
        }
        GameObject.Find("Player").GetComponent<PlayerController>().XSpeed = 0;
        GameObject.Find("Player").GetComponent<PlayerController>().YSpeed = 0;
        DefaultPanel.SetActive(false);
        EndPanel.SetActive(false);
        ShopPanel.SetActive(false);
        PausePanel.SetActive(true);
        Time.timeScale = 0;
        foreach (GameObject A in Shells)
        {
            A.SetActive(false);

        }
    }
    public void BackFromPause() {
        // Restores only when speeds were captured, then clears the stash so the next pause records
        // fresh values.
        if (TempX != 0) {
            GameObject.Find("Player").GetComponent<PlayerController>().XSpeed = TempX;
            GameObject.Find("Player").GetComponent<PlayerController>().YSpeed = TempY;
        }
        TempX = 0;
        TempY = 0;
        Time.timeScale = 1;
        DefaultPanel.SetActive(true);
        EndPanel.SetActive(false);
        ShopPanel.SetActive(false);
        PausePanel.SetActive(false);

        foreach (GameObject A in Shells)
        {
            A.SetActive(true);

        }
    }
}
