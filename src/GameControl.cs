/*
 * Routes the in-game UI buttons to the player's vehicle and to the scene. Steering, throttle and
 * reverse are written into the VehicleStandardInput that VehicleManager hands over through
 * setDefaultControls, so that call must run before any drive button is pressed or any tilt frame
 * runs. The class also swaps the drive and reverse gear icons, lights the brake and turn lamps
 * found under the vehicle, and drives the pause, restart, menu and crash dialogs. Picking tilt or
 * button steering sets Constants.starttime, which lets the countdown in TimeerScript run. Pause
 * sets Time.timeScale to 0 until a resume, restart or menu button sets it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Cameras;
using EVP;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameControl : MonoBehaviour {

	/// <summary>
	/// Set only by setDefaultControls; every handler that writes steer, forward or reverse input
	/// assumes it is already set.
	/// </summary>
	private VehicleStandardInput vehiclecontrols;
	public GameObject  gearDrive;
	public GameObject  gearReverse;
	public GameObject  speedoNeedle;
	public GameObject controldialoge;
	public GameObject steercontrols;

	/// <summary>
	/// 0 shows the drive icon and 1 the reverse icon; GearPress switches between the two.
	/// </summary>
	int gearNo;

	//SIGNAL_LIGHTS 
	public SoundManager sound;
	public GameObject backlights;
	public GameObject carsignals;

	public GameObject pauseDialoge;
	public GameObject ObjectiveDialoge;
	public GameObject CrashedDialoge;

	public GameObject leftSignalActiveBtn;
	public GameObject rightSignalActiveBtn;
	public GameObject parkingSignalActiveBtn;

    public Slider heliControls;

	public GameCompleteScript gamecond;
	/// <summary>
	/// Shared on/off state of the turn and hazard lamps. ResetSignalLights inverts it on every
	/// signal press, so the next press of any signal button turns the lamps off.
	/// </summary>
	bool isactive;

	public GameObject HeliSound;

	void Start()
	{
		AdsManager.instance.HideBanner ();
	}

	// Under tilt control the device tilt steers.
	void Update()
	{
		// Runs every frame while tilt is chosen, so the sideways tilt reading replaces whatever
		// the steering buttons last set; in button mode steerInput comes only from the left and
		// right handlers.
		if (Constants.tiltcontrol)
			vehiclecontrols.steerInput = Input.acceleration.x;
	}

	/// <summary>
	/// Takes the vehicle's input and looks up the lamp children by name under the given vehicle.
	/// A missing child leaves the current reference unchanged. The brake handlers check backlights
	/// for null, but the signal handlers use carsignals directly.
	/// </summary>
	public void setDefaultControls(GameObject obj){
		// VehicleManager calls this from its Start with the vehicle it activated.
		vehiclecontrols = obj.GetComponent<VehicleStandardInput> ();
		if (obj.transform.FindChild ("backlights") != null) {
			backlights = obj.transform.FindChild ("backlights").gameObject;
		}
		if (obj.transform.FindChild ("carsignals") != null) {
			carsignals = obj.transform.FindChild ("carsignals").gameObject;
		}
	}

	public void GearPress() {
		sound.ButtonClickSound ();

		// Two-state cycle: 0 becomes 1 and 1 becomes 0, so the first press after load shows
		// reverse.
		if (gearNo == 1)
			gearNo = 0;
		else
			gearNo++;

		if (gearNo == 0) {
			gearDrive.SetActive (true);
			gearReverse.SetActive (false);
		}else if(gearNo == 1) {
            Debug.Log("1");
            gearDrive.SetActive (false);
			gearReverse.SetActive (true);
		}
	}
	public void ButtonReleased(GameObject obj){
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	public void LiftUp(bool temp) {
        if (heliControls.value>0) {
        }
        if (heliControls.value < 0) {
        }
    }
    public void LiftUnPressed()
    {
        heliControls.value = 0;
    }


	public void RaceButtonPressed() {
		// The gear icons, not gearNo, pick the direction. Drive sets only forwardInput, while
		// reverse also zeroes forwardInput; with neither icon active the press does nothing.
		if (gearDrive.activeSelf) {
			vehiclecontrols.forwardInput = 1;
		} else if (gearReverse.activeSelf) {
			vehiclecontrols.forwardInput = 0;
			vehiclecontrols.reverseInput = 1;
		}
	}

	public void RaceButtonReleased() {
		// Clears both inputs, so releasing the button stops throttle in either gear.
		vehiclecontrols.forwardInput = 0;
		vehiclecontrols.reverseInput = 0;
	}

	public void BreakButtonPressed() {
		if (backlights != null) {
			backlights.SetActive (true);
		}
	}
	public void BreakButtonReleased(){
		if (backlights != null) {
			backlights.SetActive (false);
		}
	}

	public void NosButtonPressed() {
	}

	public void NosButtonReleased() {
	}

	/// <summary>
	/// The left and right handlers give full lock of -1 or 1 and set steering back to 0 on release.
	/// </summary>
	public void LeftButtonPressed(GameObject obj) {
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		vehiclecontrols.steerInput = -1;
	}
    
	public void LeftButtonReleased(GameObject obj) {
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
		vehiclecontrols.steerInput = 0;
	}

	public void RightButtonPressed(GameObject obj) {
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		vehiclecontrols.steerInput = 1;
	}

	public void RightButtonReleased(GameObject obj) {
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
		vehiclecontrols.steerInput = 0;
	}
	public void CameraSwitchPressed(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);

	}
	public void CameraSwitchReleased(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}
	public void PauseButtonClicked(GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		pauseDialoge.SetActive (true);
		AdsManager.instance.ShowInterstitial ();
		// A timeScale of 0 freezes time-based motion and WaitForSeconds coroutines. It persists
		// across scene loads, so the resume, restart, menu and next-level handlers all set it back
		// to 1.
		Time.timeScale = 0;
	}
	public void ResumeButtonClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		pauseDialoge.SetActive (false);
	}

	public void RestartButtonClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void MainMenuClicked(GameObject obj)
	{	AdsManager.instance.ShowAppLovin ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		// Loads scene index 0; the ad is requested before the scene change.
		Application.LoadLevel (0);
	}

	public void NextLevelButtonClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		// Reloads the current scene; which level then plays depends on the stored levelno that
		// LevelManager reads in its Start.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void objectiveok()
	{
		sound.ButtonClickSound ();
		ObjectiveDialoge.SetActive (false);
		controldialoge.SetActive (true);
	}
	public void TiltControl(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		sound.ButtonClickSound ();
		// starttime is the flag TimeerScript polls, so the countdown begins only after a control
		// mode is picked.
		Constants.starttime = true;
		Constants.tiltcontrol=true;
		controldialoge.SetActive (false);
		// Hiding the on-screen steering leaves tilt, read in Update, as the only steering.
		steercontrols.SetActive (false);
	}
	public void ButtonControl(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		sound.ButtonClickSound ();
		Constants.starttime = true;
		Constants.tiltcontrol=false;
		controldialoge.SetActive (false);
		steercontrols.SetActive (true);
	}

	public void HornBtnClick(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.HornSound ();
	}
	public void HornBtnOff(GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
		sound.HornSoundoff ();
	}
	public void radiobtn()
	{
		sound.ButtonClickSound ();
		sound.RadioSounds ();
	}
	public void leftSignal(GameObject btn)
	{	
		// ResetSignalLights runs first and flips isactive, so a press starts blinking only when
		// the lamps were off and otherwise leaves everything off. Example: a left press lights
		// left, a right press then turns all lamps off, and a second right press lights right.
		ResetSignalLights ();
		sound.ButtonClickSound ();
		if (isactive) {
			carsignals.SetActive (true);
			// Child 1 of carsignals blinks for left; rightSignal uses child 0.
			StartCoroutine (Signalactivated (carsignals.transform.GetChild (1).gameObject,leftSignalActiveBtn));
		}else{
		}
	}
	public void rightSignal(GameObject btn)
	{	sound.ButtonClickSound ();
		ResetSignalLights ();
		if (isactive) {
			carsignals.SetActive (true);
			StartCoroutine (Signalactivated (carsignals.transform.GetChild (0).gameObject,rightSignalActiveBtn));
		}else{
		}
	}
	public void ParkingSignal(GameObject btn)
	{	sound.ButtonClickSound ();
		ResetSignalLights ();

		if (isactive) {
			// Both lamp children are turned on and their parent is hidden, so blinking the parent
			// flashes both lamps together.
			carsignals.transform.GetChild (0).gameObject.SetActive (true);
			carsignals.transform.GetChild (1).gameObject.SetActive (true);
			carsignals.SetActive (false);
			StartCoroutine(Signalactivated (carsignals,parkingSignalActiveBtn));
		}
		else{
		}
	}
	void ResetSignalLights()
	{
		// Stops any running blink loop; Signalactivated restarts itself and would otherwise keep
		// going.
		StopAllCoroutines ();
		isactive = !isactive;
		carsignals.transform.GetChild (0).gameObject.SetActive (false);
		carsignals.transform.GetChild (1).gameObject.SetActive (false);
		leftSignalActiveBtn.SetActive (false);
		rightSignalActiveBtn.SetActive (false);
		parkingSignalActiveBtn.SetActive (false);
	}
	/// <summary>
	/// One blink is 0.3 s on and 0.5 s off, after which the coroutine starts a fresh copy of
	/// itself, so it keeps blinking until StopAllCoroutines in ResetSignalLights. Because it waits
	/// with WaitForSeconds, blinking halts while timeScale is 0.
	/// </summary>
	IEnumerator Signalactivated(GameObject lamp,GameObject signalbtn)
	{	
		lamp.SetActive (true);
		signalbtn.SetActive (true);
		sound.signalBlinkSounds ();
		yield return new WaitForSeconds (0.3f);
		lamp.SetActive (false);
		signalbtn.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine(Signalactivated(lamp,signalbtn));
	}
	#region RewarVideo
	public void WatchVideo()
	{	
		sound.ButtonClickSound ();

		// When an ad is ready, the crash dialog closes and play resumes with time at 1. Otherwise
		// the button falls through to the same level failure as Cancel.
		if (Advertisement.IsReady ()) {
			AdsManager.instance.ShowUnityAd ();
			HeliSound.SetActive (true);
			CrashedDialoge.SetActive (false);
			Time.timeScale = 1;

		} else {
			CrashedDialoge.SetActive (false);
			gamecond.LevelFail ();
		}

	}
	public void Cancel()
	{	sound.ButtonClickSound ();

		CrashedDialoge.SetActive (false);
		gamecond.LevelFail ();
	}
	#endregion
}
