/*
 * Runs an upgrade shop for six items whose levels and money balance are stored in PlayerPrefs.
 * UpdatePrices reloads every level and the balance, then each Update method sets that item's level
 * label, next-level price label and buy button from them. Each Buy method checks the balance
 * against GetPrices for the next level, saves the reduced balance and the raised level, then calls
 * UpdatePrices so the screen shows the saved values. Missing keys read as 0 through GetInt's
 * default.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour {

	/// <summary>
	/// Levels mirror the PlayerPrefs keys GunLevel, BombAmount, BombPower, JetPack, Nuke and
	/// ExtraCoins. PlayerPrefs stays the source, since UpdatePrices overwrites these fields on
	/// every refresh.
	/// </summary>
	int CannonLevel;
	int BombAmountLevel;
	int BombStrLevel;
	int JetPackLevel;
	int NukeLevel;
	int ExtraMoneyLevel;

	public Text CannonLevelT;
	public Text BombAmountLevelT;
	public Text BombStrLevelT;
	public Text JetPackLevelT;
	public Text NukeLevelT;
	public Text ExtraMoneyLevelT;

	public Text CannonP;
	public Text BombAmountP;
	public Text BombStrP;
	public Text JetPackP;
	public Text NukeP;
	public Text ExtraMoneyP;

	/// <summary>
	/// Each button is enabled only while the balance covers the next level's price and the level is
	/// under its cap.
	/// </summary>
	public Button CannonB;
	public Button BombAmountB;
	public Button BombStrB;
	public Button JetPackB;
	public Button NukeB;
	public Button ExtraMoneyB;

	/// <summary>
	/// Copy of the Money key; Buy methods subtract from it and save it back.
	/// </summary>
	int TotalMoney;
	public Text TotalMoneyT;

	// Use this for initialization
	void Start () {

		CannonLevel = PlayerPrefs.GetInt ("GunLevel");
		BombAmountLevel = PlayerPrefs.GetInt ("BombAmount");
		BombStrLevel = PlayerPrefs.GetInt ("BombPower");
		JetPackLevel = PlayerPrefs.GetInt ("JetPack");
		NukeLevel = PlayerPrefs.GetInt ("Nuke");
		ExtraMoneyLevel = PlayerPrefs.GetInt ("ExtraCoins");

		TotalMoney = PlayerPrefs.GetInt ("Money");

		UpdatePrices ();
	}

	public void UpdatePrices(){
		CannonLevel = PlayerPrefs.GetInt ("GunLevel");
		BombAmountLevel = PlayerPrefs.GetInt ("BombAmount");
		BombStrLevel = PlayerPrefs.GetInt ("BombPower");
		JetPackLevel = PlayerPrefs.GetInt ("JetPack");
		NukeLevel = PlayerPrefs.GetInt ("Nuke");
		ExtraMoneyLevel = PlayerPrefs.GetInt ("ExtraCoins");

		TotalMoney = PlayerPrefs.GetInt ("Money");
		TotalMoneyT.text = string.Empty + TotalMoney + "$";

		// These read the fields set above, so they must run after the reloads.
		UpdateCannon ();
		UpdateBombAmount ();
		UpdateBombStr ();
		UpdateJetpack ();
		UpdateNuke ();
		UpdateExtraMoney ();
		UpdateTotalMoney ();
	
	}

	public void UpdateCannon(){
		// Example: level 3 with 400 money gives GetPrices(1, 4) = 350; 400 >= 350 and 3 < 12, so
		// the button is on. At level 0 the table has no level 1 entry, so the price is
		// int.MaxValue and the button stays off.
		if (TotalMoney >= GetPrices(1, CannonLevel+1) && CannonLevel < 12) {
			CannonB.interactable = true;
		} else {
			CannonB.interactable = false;
		}

		// At level 12 this first writes int.MaxValue with a dollar sign, and the next check
		// replaces it with Sold out.
		CannonP.text = string.Empty + GetPrices (1, CannonLevel+1) + "$";
		if (CannonLevel >= 12)
			CannonP.text = "Sold out";

		CannonLevelT.text = string.Empty + CannonLevel;
 	
	}

	public void UpdateBombAmount(){
		// Bomb amount prices start at level 4 for 200, so stored levels below 3 cannot buy; the
		// cap is 10.
		if (TotalMoney >= GetPrices(2, BombAmountLevel+1) && BombAmountLevel < 10) {
			BombAmountB.interactable = true;
		} else {
			BombAmountB.interactable = false;
		}

		BombAmountLevelT.text = string.Empty + BombAmountLevel;

		BombAmountP.text = string.Empty + GetPrices (2, BombAmountLevel+1) + "$";
		if (BombAmountLevel >= 10)
			BombAmountP.text = "Sold out";
	
	}

	public void UpdateBombStr(){
		// Bomb strength prices cover levels 2 to 8 and the cap is 8, so level 7 buys level 8 for
		// 190000.
		if (TotalMoney >= GetPrices(3, BombStrLevel+1)  && BombStrLevel < 8) {
			BombStrB.interactable = true;
		} else {
			BombStrB.interactable = false;
		}

		BombStrLevelT.text = string.Empty + BombStrLevel;

		BombStrP.text = string.Empty + GetPrices (3, BombStrLevel+1) + "$";
		if (BombStrLevel >= 8)
			BombStrP.text = "Sold out";
	}

	public void UpdateJetpack(){
		// Jetpack and nuke use identical tables, from level 1 for 500 to level 4 for 65000, so a
		// stored 0 can buy.
		if (TotalMoney >= GetPrices(4, JetPackLevel+1) && JetPackLevel < 4) {
			JetPackB.interactable = true;
		} else {
			JetPackB.interactable = false;
		}

		JetPackLevelT.text = string.Empty + JetPackLevel;

		JetPackP.text = string.Empty + GetPrices (4, JetPackLevel+1) + "$";
		if (JetPackLevel >= 4)
			JetPackP.text = "Sold out";
	}

	public void UpdateNuke(){
		if (TotalMoney >= GetPrices(5, NukeLevel+1) && NukeLevel < 4) {
			NukeB.interactable = true;
		} else {
			NukeB.interactable = false;
		}

		NukeLevelT.text = string.Empty + NukeLevel;

		NukeP.text = string.Empty + GetPrices (5, NukeLevel+1) + "$";

		if (NukeLevel >= 4)
			NukeP.text = "Sold out";
	}


	public void UpdateExtraMoney(){
		// Extra money prices start at level 2 for 1000, so a stored 0 cannot buy; the cap is 4.
		if (TotalMoney >= GetPrices(6, ExtraMoneyLevel+1) && ExtraMoneyLevel < 4) {
			ExtraMoneyB.interactable = true;
		} else {
			ExtraMoneyB.interactable = false;
		}

		ExtraMoneyLevelT.text = string.Empty + ExtraMoneyLevel;

		ExtraMoneyP.text = string.Empty + GetPrices (6, ExtraMoneyLevel+1) + "$";

		if (ExtraMoneyLevel >= 4)
			ExtraMoneyP.text = "Sold out";
	
	}


	/// <summary>
	/// Reads Money from PlayerPrefs directly rather than from TotalMoney, giving the same text that
	/// UpdatePrices writes.
	/// </summary>
	public void UpdateTotalMoney(){
		TotalMoneyT.text = string.Empty + PlayerPrefs.GetInt("Money") + "$";

	}

	/// <summary>
	/// Past each table's last level, GetPrices gives int.MaxValue, so this balance check also stops
	/// buying beyond the cap.
	/// </summary>
	public void BuyCannon(){
		if (TotalMoney >= GetPrices (1, CannonLevel+1)) {
			// Example: at level 1 with 500 money, 500 - 100 = 400 is saved as Money and 2 as
			// GunLevel, then UpdatePrices reloads both.
			TotalMoney -= GetPrices (1, CannonLevel+1);
			PlayerPrefs.SetInt ("Money", TotalMoney);
			PlayerPrefs.SetInt ("GunLevel", CannonLevel + 1);
			UpdatePrices ();
		}
	}
	public void BuyBombAmount(){
		if (TotalMoney >= GetPrices (2, BombAmountLevel+1)) {
			TotalMoney -= GetPrices (2, BombAmountLevel+1);
			PlayerPrefs.SetInt ("Money", TotalMoney);
			PlayerPrefs.SetInt ("BombAmount", BombAmountLevel + 1);
			UpdatePrices ();
		}
	}
	public void BuyBombStr(){
		if (TotalMoney >= GetPrices (3, BombStrLevel+1)) {
			TotalMoney -= GetPrices (3, BombStrLevel+1);
			PlayerPrefs.SetInt ("Money", TotalMoney);
			PlayerPrefs.SetInt ("BombPower", BombStrLevel + 1);
			UpdatePrices ();
		}
	}
	public void BuyJetpack(){
		if (TotalMoney >= GetPrices (4, JetPackLevel + 1)) {
			TotalMoney -= GetPrices (4, JetPackLevel+1);
			PlayerPrefs.SetInt ("Money", TotalMoney);
			PlayerPrefs.SetInt ("JetPack", JetPackLevel + 1);
			UpdatePrices ();
		}
	}
	public void BuyNuke(){
		if (TotalMoney >= GetPrices (5, NukeLevel+1)) {
			TotalMoney -= GetPrices (5, NukeLevel+1);
			PlayerPrefs.SetInt ("Money", TotalMoney);
			PlayerPrefs.SetInt ("Nuke", NukeLevel + 1);
			UpdatePrices ();
		}
	}
	public void BuyExtraMoney(){
		if (TotalMoney >= GetPrices (6, ExtraMoneyLevel+1)) {
			TotalMoney -= GetPrices (6, ExtraMoneyLevel+1);
			PlayerPrefs.SetInt ("Money", TotalMoney);
			PlayerPrefs.SetInt ("ExtraCoins", ExtraMoneyLevel + 1);
			UpdatePrices ();
		}
	}

	/// <summary>
	/// Returns the price to reach LevelIndex. Items are 1 cannon, 2 bomb amount, 3 bomb strength, 4
	/// jetpack, 5 nuke and 6 extra money. Any item and level pair without an entry returns
	/// int.MaxValue, so no balance the game reaches can buy it.
	/// </summary>
	public int GetPrices(int ItemIndex, int LevelIndex){
		// The ifs are not chained with else, but each item and level match at most one branch, so
		// the matching write is the only one.
		int Price = int.MaxValue;
		if (ItemIndex == 1) {
			if (LevelIndex == 2)
				Price = 100;
			if (LevelIndex == 3)
				Price = 150;
			if (LevelIndex == 4)
				Price = 350;
			if (LevelIndex == 5)
				Price = 1000;
			if (LevelIndex == 6)
				Price = 2850;
			if (LevelIndex == 7)
				Price = 6000;
			if (LevelIndex == 8)
				Price = 14000;
			if (LevelIndex == 9)
				Price = 35000;
			if (LevelIndex == 10)
				Price = 75000;
			if (LevelIndex == 11)
				Price = 150000;
			if (LevelIndex == 12)
				Price = 220000;
		}

		if (ItemIndex == 2) {
			if (LevelIndex == 4)
				Price = 200;
			if (LevelIndex == 5)
				Price = 600;
			if (LevelIndex == 6)
				Price = 1300;
			if (LevelIndex == 7)
				Price = 4500;
			if (LevelIndex == 8)
				Price = 12000;
			if (LevelIndex == 9)
				Price = 29000;
			if (LevelIndex == 10)
				Price = 75000;
		}

		if (ItemIndex == 3) {
			if (LevelIndex == 2)
				Price = 500;
			if (LevelIndex == 3)
				Price = 1200;
			if (LevelIndex == 4)
				Price = 5000;
			if (LevelIndex == 5)
				Price = 27000;
			if (LevelIndex == 6)
				Price = 50000;
			if (LevelIndex == 7)
				Price = 120000;
			if (LevelIndex == 8)
				Price = 190000;
		}

		if (ItemIndex == 4) {
			if (LevelIndex == 1)
				Price = 500;
			if (LevelIndex == 2)
				Price = 2500;
			if (LevelIndex == 3)
				Price = 18000;
			if (LevelIndex == 4)
				Price = 65000;
		}
		if (ItemIndex == 5) {
			if (LevelIndex == 1)
				Price = 500;
			if (LevelIndex == 2)
				Price = 2500;
			if (LevelIndex == 3)
				Price = 18000;
			if (LevelIndex == 4)
				Price = 65000;
		}
		if (ItemIndex == 6) {
			if (LevelIndex == 2)
				Price = 1000;
			if (LevelIndex == 3)
				Price = 4000;
			if (LevelIndex == 4)
				Price = 30000;
		}
			return Price;
	}
}
