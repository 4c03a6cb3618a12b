using UnityEngine;
using System;

/* 
 * This Class Stores the Energy in the player prefs. When the game is paused(when the app is being closed the app gets paused)
 * the current time is stored and a notification is scheduled for when energy's val reaches max.
 * When the game is started the elapsed time is converted to energy, one unit per period, up to the max limit.
 * While energy is low a countdown runs and adds one unit when it ends.
 */
public class EnergyCalculator : MonoBehaviour {
	
	public static EnergyCalculator Instance;
	public static EnergyCalculator mee;
	private int Period=120;//Time in Seconds
	private int EnergyLevel=10;//max limit
	private DateTime currentDate;//time at calc
	private DateTime oldDate; //time when closed the app
	
	private int TotalSeconds;
	
	public string CountDownTimer;
	public int Timer=0;
	public bool TimerOn=false;//turned ON under Update when energy is low
	
	void Awake(){//only one instance possible.Other copies are deleted
		
		if (Instance){
			// A second copy is destroyed at once, so Instance keeps pointing at the first one
			// across scene loads.
			DestroyImmediate(transform.gameObject);
		}
		else{
			DontDestroyOnLoad(transform.gameObject);
			Instance=this;
		}
	}
	
	void Start () {
		
		if (PlayerPrefs.HasKey("Energy")==false){//first time player
			PlayerPrefs.SetInt("Energy",EnergyLevel);
		}
		
		// Clamps a stored value above the maximum back down to EnergyLevel.
		if (PlayerPrefs.GetInt("Energy")>EnergyLevel){
			PlayerPrefs.SetInt("Energy",EnergyLevel);
		}
		
		currentDate=System.DateTime.Now;//get time
		long TheOldTime;
		// With no stored time the current time is used, so the span is zero and no energy is
		// added.
		if (!long.TryParse(PlayerPrefs.GetString("sysString"), out TheOldTime)){//no stored time yet
			TheOldTime=currentDate.ToBinary();
		}
	    oldDate=DateTime.FromBinary(TheOldTime);
		var TheSpan=currentDate.Subtract(oldDate);
		
		//Calculate Seconds and get Energy.
		TotalSeconds=Mathf.RoundToInt((float)TheSpan.TotalSeconds);//period arrived in seconds
			// Integer division drops the partial period, e.g. 250 s / 120 = 2 units; the result is
			// clamped to 0..EnergyLevel.
			var TheEnergy=Mathf.Clamp(PlayerPrefs.GetInt("Energy")+Mathf.RoundToInt(TotalSeconds/Period),0,EnergyLevel);
			PlayerPrefs.SetInt("Energy",TheEnergy);
		
		// Resets the reference time so the same span is not counted again on the next start.
		PlayerPrefs.SetString("sysString",System.DateTime.Now.ToBinary().ToString());//store last time in energy manager.in case th game isnt closed.
		
	}
	
	void Update () {
		
		// Starts a one-second countdown of Period seconds when energy drops below 2, once per low
		// spell.
		if (PlayerPrefs.GetInt("Energy")<2 && TimerOn==false) {//if not enough energy to play retry
			Timer=Period;
			InvokeRepeating ("CountDown", 1.0f,1.0f);
			TimerOn=true;
		}
		
		// When the countdown reaches zero, exactly one unit is added and the timer is re-armed.
		if (Timer<=0 && TimerOn==true){
			Timer=Period;
			CancelInvoke("CountDown");//Stop CoundDown
			CountDownTimer=string.Empty;
			PlayerPrefs.SetInt("Energy",PlayerPrefs.GetInt ("Energy")+1);
			TimerOn=false;//Added energy
		}
	}
	
	private void CountDown(){
		Timer--;
		// Formats remaining seconds as m:ss, e.g. 119 gives 1:59.
		int min= Mathf.FloorToInt(Timer/60f);
	    int sec=Mathf.FloorToInt(Timer-min*60);
	    CountDownTimer=string.Format("{0:0}:{1:00}",min,sec);
		
		// Stops the countdown early if energy got back to 2 or more some other way.
		if (PlayerPrefs.GetInt("Energy")>=2){
			CancelInvoke("CountDown");
			CountDownTimer=string.Empty;
			TimerOn=false;
		}
		
	}
	
	void OnApplicationQuit() {
		
		//SET STRING IS EXECUTED AT ONAPPLICATIONPAUSE because calc is by close or open the game.(refer start)
			
		
	}

    void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus){//resumed: add the energy earned while away, as at start
			Start();
			return;
		}
		// Only a non-full store saves the time and schedules the refill notice, e.g. 7 of 10 gives
		// 3*120 = 360 s.
		if (PlayerPrefs.GetInt("Energy")<EnergyLevel){
			PlayerPrefs.SetString("sysString",System.DateTime.Now.ToBinary().ToString());
			LocalNotification.SendNotification(1,(EnergyLevel-PlayerPrefs.GetInt("Energy"))*Period, "Sniper Shooter", "Your Energy Refilled.Come and play..", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "");
			
		}
	}
	
	private void GotoLevel()
	{
		Application.LoadLevel("Menu");
	}
	
}
