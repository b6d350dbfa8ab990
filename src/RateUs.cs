/*
 * Shows a five-star rating prompt. Hovering lights stars up to the touched index. Picking index 3
 * or higher opens the store page, marks the game as rated, grants 3000 money and refreshes the
 * canvas texts. Once rated, the object destroys itself in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUs : MonoBehaviour
{
    public Sprite onn, off;
    public Image[] stars;
    void Awake()
    {
        if (!PlayerPrefs.HasKey("rated"))
            PlayerPrefs.SetInt("rated", 0);
        if (PlayerPrefs.GetInt("rated") == 1)
            Destroy(this.gameObject);

    }
    public void onEnterTouch(int ind)
    {
        for (int i = 0; i <= ind; i++)
            stars[i].sprite = onn;
        // Assumes exactly five stars; indices above ind are switched off.
        for (int i = ind + 1; i < 5; i++)
            stars[i].sprite = off;
    }
    public void onClickTouch(int ind)
    {
        // Picks at index 0–2 (one to three stars) change nothing.
        if (ind >= 3)
        {
            Application.OpenURL("market://details?id=com.CydaDex.PottyRacersCircusi");
            PlayerPrefs.SetInt("rated", 1);
            int MoneyForStart = 0;
            // A missing Money key counts as 0 before the bonus is added.
            if (PlayerPrefs.HasKey("Money")) MoneyForStart = PlayerPrefs.GetInt("Money");
            PlayerPrefs.SetInt("Money", MoneyForStart + 3000);
            CanvasController.instance.UpdateMoneyAndTexts();
            Destroy(this.gameObject);
        }
        

    }
    public string bundle;

    void Update()
    {
       
    }
    
}
