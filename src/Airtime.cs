/*
 * Accumulates two bonuses for the car it sits on: an airtime counter that runs while the car is
 * off any collider tagged "surface", and a speeding counter that runs while it touches one at
 * speed 60 or more. The trigger callbacks set the starttime and endtime flags, Update turns them
 * into UI text, and the totals are exposed through the static final fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Airtime : MonoBehaviour
{
	public GameObject MainCamera;

	private float airtimer;

	private float speedingBonus;

	private bool starttime;

	private bool endtime;

	public GameObject AirtimeUi;

	public GameObject SpeedingUi;

	public Text airtimetext;

	public Text speedingtext;

	public static float finalspeedbonus;

	public static float finalairbonus;

	private void Start()
	{
		this.MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		this.airtimer = 0f;
		this.speedingBonus = 0f;
		Airtime.finalspeedbonus = 0f;
		Airtime.finalairbonus = 0f;
	}

	private void Update()
	{
		this.speedingtext.text = this.speedingBonus.ToString("F2");
		if (Application.loadedLevel == 2 || Application.loadedLevel == 3)
		{
			if (this.starttime)
			{
				// Scaled by 5, so one second in the air adds 5.00 to the displayed value.
				this.airtimer += Time.deltaTime * 5f;
				this.AirtimeUi.SetActive(true);
				this.airtimetext.text = this.airtimer.ToString("F2");
			}
			if (this.endtime)
			{
				this.AirtimeUi.SetActive(false);
				Airtime.finalairbonus = this.airtimer;
			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "surface")
		{
			this.starttime = true;
			this.endtime = false;
			this.SpeedingUi.SetActive(false);
		}
	}

	private void OnTriggerStay(Collider col2)
	{
		if (col2.gameObject.tag == "surface")
		{
			if (base.gameObject.GetComponent<RCC_CarControllerV3>().speed >= 60f)
			{
				this.MainCamera.GetComponent<CameraFilterPack_Blur_Radial_Fast>().enabled = true;
				this.speedingBonus += Time.deltaTime * 5f;
				this.SpeedingUi.SetActive(true);
			}
			else
			{
				this.MainCamera.GetComponent<CameraFilterPack_Blur_Radial_Fast>().enabled = false;
				this.SpeedingUi.SetActive(false);
				// The running total is published only when speed drops below 60 on a surface, so
				// finalspeedbonus lags while the car stays fast.
				Airtime.finalspeedbonus = this.speedingBonus;
			}
			// Touching a surface stops the airtime count, and the next Update hides its UI and
			// copies airtimer out; airtimer is never reset, so later jumps add to it.
			this.endtime = true;
			this.starttime = false;
		}
	}
}
