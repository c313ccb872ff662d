/*
 * Drives a two-stage menu in which the player picks one of four characters, then one of two rides.
 * Button handlers only change the character and ride indices or the characterSelect stage flag,
 * and Update redraws every frame from that state, choosing which preview is shown and whether Next
 * or Unlock appears. Money and ownership are kept in PlayerPrefs under "money" and "char2" to
 * "char4", so purchases persist. PlayFunction saves the "char" and "ride" keys and loads scene
 * index 10.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Character_Selection : MonoBehaviour
{
	public GameObject character_Panel;

	public GameObject RidePanel;

	public GameObject NoMoneyPanel;

	public GameObject[] Characters;

	public GameObject[] Rides;

	/// <summary>
	/// 1-based; Next and Previous keep it within 1..4, and Update shows Characters[character-1].
	/// </summary>
	private int character;

	/// <summary>
	/// 1-based, kept within 1..2 and shown as Rides[ride-1].
	/// </summary>
	private int ride;

	/// <summary>
	/// True while the character stage is active; Update draws characters when true and rides when
	/// false.
	/// </summary>
	private bool characterSelect;

	public GameObject NextButton;

	public GameObject Unlockbutton;

	public Text MoneyText;

	/// <summary>
	/// Seconds left before the no-money panel hides itself.
	/// </summary>
	private float nomoneytimer;

	public Text price;

	private void Start()
	{
		this.character = 1;
		this.ride = 1;
		this.characterSelect = true;
		this.nomoneytimer = 3f;
		// Requests a 280 by 260 native banner anchored top-left with zero offset.
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 260), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "char");
	}

	private void Update()
	{
		// Counts down only while the panel is visible; because the timer resets to 3 when the
		// panel hides, each showing lasts about three seconds.
		if (this.NoMoneyPanel.activeInHierarchy)
		{
			if (this.nomoneytimer > 0f)
			{
				this.nomoneytimer -= Time.deltaTime;
			}
			if (this.nomoneytimer <= 0f)
			{
				this.NoMoneyPanel.SetActive(false);
				this.nomoneytimer = 3f;
			}
		}
		// Read every frame, so a purchase shows at once; a missing key reads as 0.
		this.MoneyText.text = PlayerPrefs.GetInt("money").ToString("F0");
		if (this.characterSelect)
		{
			// Character 1 is always playable; 2, 3 and 4 show Unlock and their price of 200, 500
			// or 1000 until their charN key equals 1.
			switch (this.character)
			{
			case 1:
				this.NextButton.SetActive(true);
				this.Unlockbutton.SetActive(false);
				this.Characters[0].SetActive(true);
				this.Characters[1].SetActive(false);
				this.Characters[2].SetActive(false);
				this.Characters[3].SetActive(false);
				this.Rides[0].SetActive(false);
				this.Rides[1].SetActive(false);
				this.price.text = string.Empty;
				break;
			case 2:
				if (PlayerPrefs.GetInt("char2") == 1)
				{
					this.NextButton.SetActive(true);
					this.Unlockbutton.SetActive(false);
					this.price.text = string.Empty;
				}
				else
				{
					this.NextButton.SetActive(false);
					this.Unlockbutton.SetActive(true);
					this.price.text = "200 $";
				}
				this.Characters[0].SetActive(false);
				this.Characters[1].SetActive(true);
				this.Characters[2].SetActive(false);
				this.Characters[3].SetActive(false);
				this.Rides[0].SetActive(false);
				this.Rides[1].SetActive(false);
				break;
			case 3:
				if (PlayerPrefs.GetInt("char3") == 1)
				{
					this.NextButton.SetActive(true);
					this.Unlockbutton.SetActive(false);
					this.price.text = string.Empty;
				}
				else
				{
					this.NextButton.SetActive(false);
					this.Unlockbutton.SetActive(true);
					this.price.text = "500 $";
				}
				this.Characters[0].SetActive(false);
				this.Characters[1].SetActive(false);
				this.Characters[2].SetActive(true);
				this.Characters[3].SetActive(false);
				this.Rides[0].SetActive(false);
				this.Rides[1].SetActive(false);
				break;
			case 4:
				if (PlayerPrefs.GetInt("char4") == 1)
				{
					this.NextButton.SetActive(true);
					this.Unlockbutton.SetActive(false);
					this.price.text = string.Empty;
				}
				else
				{
					this.NextButton.SetActive(false);
					this.Unlockbutton.SetActive(true);
					this.price.text = "1000 $";
				}
				this.Characters[0].SetActive(false);
				this.Characters[1].SetActive(false);
				this.Characters[2].SetActive(false);
				this.Characters[3].SetActive(true);
				this.Rides[0].SetActive(false);
				this.Rides[1].SetActive(false);
				break;
			}
		}
		if (!this.characterSelect)
		{
			switch (this.ride)
			{
			case 1:
				this.Rides[0].SetActive(true);
				this.Rides[1].SetActive(false);
				this.Characters[0].SetActive(false);
				this.Characters[1].SetActive(false);
				this.Characters[2].SetActive(false);
				this.Characters[3].SetActive(false);
				break;
			case 2:
				this.Rides[1].SetActive(true);
				this.Rides[0].SetActive(false);
				this.Characters[0].SetActive(false);
				this.Characters[1].SetActive(false);
				this.Characters[2].SetActive(false);
				this.Characters[3].SetActive(false);
				break;
			}
		}
	}

	public void NextCharacter()
	{
		if (this.character < 4)
		{
			this.character++;
		}
	}

	public void PreviousCharacter()
	{
		if (this.character > 1)
		{
			this.character--;
		}
	}

	public void NextRide()
	{
		if (this.ride < 2)
		{
			this.ride++;
		}
	}

	public void PreviousRide()
	{
		if (this.ride > 1)
		{
			this.ride--;
		}
	}

	/// <summary>
	/// The indices keep their values across stage switches, so going back restores the earlier
	/// choice.
	/// </summary>
	public void GotoRide_Selection()
	{
		this.characterSelect = false;
		this.character_Panel.SetActive(false);
		this.RidePanel.SetActive(true);
	}

	public void GotoCharacter_Selection()
	{
		this.characterSelect = true;
		this.RidePanel.SetActive(false);
		this.character_Panel.SetActive(true);
	}

	public void PlayFunction()
	{
		// Only one branch matches because character stays within 1..4. For a locked character the
		// "char" key is left unchanged, but the ride is still written and the scene is loaded.
		if (this.character == 1)
		{
			PlayerPrefs.SetInt("char", 1);
			if (this.ride == 1)
			{
				PlayerPrefs.SetInt("ride", 1);
			}
			if (this.ride == 2)
			{
				PlayerPrefs.SetInt("ride", 2);
			}
			Application.LoadLevel(10);
		}
		if (this.character == 2)
		{
			if (PlayerPrefs.GetInt("char2") == 1)
			{
				PlayerPrefs.SetInt("char", 2);
			}
			if (this.ride == 1)
			{
				PlayerPrefs.SetInt("ride", 1);
			}
			if (this.ride == 2)
			{
				PlayerPrefs.SetInt("ride", 2);
			}
			Application.LoadLevel(10);
		}
		if (this.character == 3)
		{
			if (PlayerPrefs.GetInt("char3") == 1)
			{
				PlayerPrefs.SetInt("char", 3);
			}
			if (this.ride == 1)
			{
				PlayerPrefs.SetInt("ride", 1);
			}
			if (this.ride == 2)
			{
				PlayerPrefs.SetInt("ride", 2);
			}
			Application.LoadLevel(10);
		}
		if (this.character == 4)
		{
			if (PlayerPrefs.GetInt("char4") == 1)
			{
				PlayerPrefs.SetInt("char", 4);
			}
			if (this.ride == 1)
			{
				PlayerPrefs.SetInt("ride", 1);
			}
			if (this.ride == 2)
			{
				PlayerPrefs.SetInt("ride", 2);
			}
			Application.LoadLevel(10);
		}
	}

	public void UnlockFuction()
	{
		// Deducts the price and sets the ownership key only when money covers it. With 350 money,
		// for example, character 3 opens the no-money panel, while character 2 leaves 150.
		// Character 1 has no branch.
		if (this.character == 2)
		{
			if (PlayerPrefs.GetInt("money") >= 200)
			{
				PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 200);
				PlayerPrefs.SetInt("char2", 1);
			}
			else
			{
				this.NoMoneyPanel.SetActive(true);
			}
		}
		if (this.character == 3)
		{
			if (PlayerPrefs.GetInt("money") >= 500)
			{
				PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 500);
				PlayerPrefs.SetInt("char3", 1);
			}
			else
			{
				this.NoMoneyPanel.SetActive(true);
			}
		}
		if (this.character == 4)
		{
			if (PlayerPrefs.GetInt("money") >= 1000)
			{
				PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 1000);
				PlayerPrefs.SetInt("char4", 1);
			}
			else
			{
				this.NoMoneyPanel.SetActive(true);
			}
		}
	}

	public void BacktoMain()
	{
		// An AdMob interstitial is shown and the next one requested if one is ready; otherwise the
		// StartApp ad is used. Scene 0 loads in either case.
		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		else
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
		Application.LoadLevel(0);
	}
}
