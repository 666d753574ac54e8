/*
 * Runs the bow shop. Start loads the equipped bow, its stabilisation level, the player's money and
 * which bows are owned from PlayerPrefs. ChangeBow cycles the displayed bow, Buy and UpgradeButton
 * spend YourMoney and persist it through Save and SavePP, and Update redraws the buy button,
 * price, money and stabilisation bar every frame. selectedBow is the bow being viewed, while idBow
 * is the one equipped, which GeneralScript reads from the idBow key when a level starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class Shop : MonoBehaviour 
{
	public int stabilisationCount;
	public GameObject btnUpgrade;
	public Image barStabilisation;

	public GameObject ArrowsContiener;
	public GameObject BowsContiener;

	public GameObject[] BowS;
	public GameObject[] Arrows;
	public GameObject[] Equips;

	public int Price;
	public Text PriceT;

	public Text MoneyYour;

	public int NumberBuy;

	public Text Money;
	public int YourMoney;

	public int selectedBow;

	public GameObject[] bows;

	public int[] bowPrices;
	public bool[] boughtBows;

	public GameObject price;
	public Button btnBuy;
	public Text btnText;
	public int idBow;

	public int stabilisationLevel;
	public GameObject ButtonBUY;
	// Use this for initialization
	void Start () 
	{
		idBow = selectedBow = PlayerPrefs.GetInt("idBow");
		LoadPP(selectedBow);
		YourMoney = PlayerPrefs.GetInt("YourMoney",0);
		for (int i = 0; i < boughtBows.Length; i++)
		{
			// Bow 0 always counts as owned, whatever is stored. Only the contents of boughtBows
			// are loaded, so its size comes from the inspector.
			boughtBows[i] = PlayerPrefs.GetInt("boughtBows" + i) != 0;
			if (i == 0)
			{
				boughtBows[i] = true;
			}
		}
	}

	public void LoadPP(int n)
	{
		// Stabilisation is stored per bow. When the key is missing, bow 1 starts at 2, bow 2 at 4
		// and every other bow at 0.
		stabilisationLevel = PlayerPrefs.GetInt("stabilisation" + n);
		if(n == 1)
		{
			stabilisationLevel = PlayerPrefs.GetInt("stabilisation" + n, 2);
		}
		else if(n == 2)
		{
			stabilisationLevel = PlayerPrefs.GetInt("stabilisation" + n, 4);	
		}
	}
	public void SavePP(int n)
	{
		PlayerPrefs.SetInt("stabilisation" + n, stabilisationLevel);
	}
	public void BowsContienerOn()
	{
		BowsContiener.SetActive(true);
		ArrowsContiener.SetActive(false);
	}
	public void ArrowsContienerOn()
	{
		BowsContiener.SetActive(false);
		ArrowsContiener.SetActive(true);
	}

	public void ChangeBow(int side)
	{
		// Wraps around at both ends: with three bows, +1 from index 2 gives 0 and -1 from index 0
		// gives 2.
		selectedBow += side;
		if (selectedBow < 0)
		{
			selectedBow = bows.Length - 1;
		}
		if (selectedBow > bows.Length - 1)
		{
			selectedBow = 0;
		}
		
		foreach (var item in bows)
		{
			item.SetActive(false);
		}
		bows[selectedBow].SetActive(true);
		// Loading the viewed bow's stabilisation keeps the bar and the upgrade button drawn in
		// Update in step with it.
		LoadPP(selectedBow);
		Debug.Log("SELECT" + selectedBow);
	}

	public void Buy()
	{

		// Only bows 0 to 2 can be bought here; for any other index, the method only equips the bow
		// if it is already owned.
		if (selectedBow == 0)
		{
			if (!(boughtBows[selectedBow]) && bowPrices[0] <= YourMoney)
			{
				PlayerPrefs.SetInt("YourMoney", PlayerPrefs.GetInt("YourMoney") - bowPrices[0]);
				boughtBows[selectedBow] = true;
			}
		}
		else if (selectedBow == 1)
		{
			if (!(boughtBows[selectedBow]) && bowPrices[1] <= YourMoney)
			{
				YourMoney -= bowPrices[1];

				GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();

				boughtBows[selectedBow] = true;
			}
		}
		else if (selectedBow == 2)
		{
			if (!(boughtBows[selectedBow]) && bowPrices[2] <= YourMoney)
			{
				YourMoney -= bowPrices[selectedBow];

				GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();

				boughtBows[selectedBow] = true;
			}
		}
		
		// Buying and selecting share this path: an owned bow becomes idBow and everything is
		// saved, so pressing the button on an owned bow equips it.
		if (boughtBows[selectedBow])
		{
			idBow = selectedBow;
			Save();
		}
	}
	public void Save()
	{
		
		PlayerPrefs.SetInt("YourMoney", YourMoney);
		PlayerPrefs.SetInt("idBow", idBow);
		for (int i = 0; i < boughtBows.Length; i++)
		{
			// Each ownership flag is stored as 1 or 0 under its index.
			int k = boughtBows[i] ? 1 : 0;
			PlayerPrefs.SetInt("boughtBows" + i, k);
		}
		PlayerPrefs.SetInt("selectedBow", selectedBow);
	}


	/// <summary>
	/// Upgrades stop at level 10, the full bar; the cost comes from YourMoney and is saved at once.
	/// </summary>
	public void UpgradeButton()
	{
		// For example, with stabilisationCount 100 and 250 money, two upgrades leave 50 and a
		// third is refused; bows that are not owned cannot be upgraded.
		if (boughtBows[selectedBow] && stabilisationLevel < 10 && YourMoney >= stabilisationCount)
		{
			YourMoney -= stabilisationCount;

			stabilisationLevel++;
			SavePP(selectedBow);
			Save();
		}
	}
	void Update()
	{
		// ButtonBUY is shown only while the viewed bow is not owned.
		if(!boughtBows[selectedBow])
		{
			ButtonBUY.SetActive(true);
		}
		else
		{
			ButtonBUY.SetActive(false);
		}

		// Level 4 fills 0.4 of the bar. The 10f divisor keeps the division in floats, because int
		// divided by int would give 0.
		barStabilisation.fillAmount = stabilisationLevel / 10f;
		if(stabilisationLevel >= 10)
		{
			btnUpgrade.SetActive(false);
		}
		else
		{

			btnUpgrade.SetActive(true);
		}

		PriceT.text = bowPrices[selectedBow].ToString();
		Money.text = YourMoney.ToString(" 0 ");

		MoneyYour.text = YourMoney.ToString(" 0 ");
		// An owned bow shows SELECT when it is not equipped and a disabled SELECTED when it is; a
		// bow that is not owned shows BUY with its price.
		if(boughtBows[selectedBow])
		{
			price.SetActive(false);
			if(selectedBow != idBow)
			{
				btnText.text = "SELECT";
				btnBuy.interactable = true;
			}
			else
			{
				btnText.text = "SELECTED";
				btnBuy.interactable = false;
			}

		}
		else
		{
			btnBuy.interactable = true;
			btnText.text = "BUY";
			price.SetActive(true);
		}
	}
}
