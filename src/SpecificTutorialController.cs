using UnityEngine;

/// <summary>
/// Tutorial enemy controller specific special actions
/// </summary>
public class SpecificTutorialController : GenericLevelController {

	//****	DRONES	****//
	//drone destruction part
	public GameObject staticTargetPref;
	public GameObject movingtargetPref;
	private int amountOfDrones = 8;
	public DroneMovement[] drone;
	private int nDrone;
	private Vector3 rotationTarget = new Vector3(0,0,0);
	private float timeToTarget;
	
	//destroyer static steady
	public GameObject bigDestroyerTutorial;
	
	//combat simple simulation - final
	public GameObject bigEnemyShow; //special
	private int combatTime = 60;
	
	//tutorial messages
	private string mainText2 = "Tutorial completed";
	private static string mainText1 = "Tutorial:\nLearn how to play\nand combat enemies";
	private static string text1 = "Tutorial 1: Basic combat\nLook at the drones to shoot them.\nTurret activates automatically. ";
	private static string text1_end = " drones left";
	private static string text1_finished = "Tutorial 1: Basic combat\nCompleted";
	private static string text2 = "Tutorial 2: Big shields:\nEnemies with big shields can not be destroyed with your guns\nYour allies will help you with them.";
	private static string text2_finished = "Tutorial 2: Big shields:\nCompleted";
	//final
	private static string text3 = "Real combat simulation:\nDestroy as much enemies as you can.\n";
	private static string text3_end = " seconds left.";
	private static string text3_finished = "Real combat simulation:\nCompleted";
	
	//tutorial sequence
	void Start () {
		// Delayed so every Start has run first; levelText needs its TextMesh, which
		// TextManager.Start sets.
		Invoke("mainMessage1",0.5f);
	}
	
	/*		Tutorial mission demo action		*/
	void mainMessage1(){
		// set main camera after intro
		mManager = GetComponent<MusicManager>();
		mManager.changeMusicSource();
		tManager.setMainCamera();
		levelText.setTextSize(30);
		levelText.setTextAppear(mainText1,TextManager.STATUS_NO_STATUS,1.0f);
		Invoke("finishMainMessage",4.0f);
		// Drones start at 3 s, before the intro text begins fading at 4 s.
		Invoke("actionFunction1",3.0f);
	}
	
	void finishMainMessage(){
		levelText.textDissapear();
	}
	
	//TUTORIAL 1
	void actionFunction1(){
		//change position of normal text
		specialText.transform.localPosition = new Vector3(0,-15,50F); 
		specialText.setTextSize(20);
		specialText.setInmediateText(text1); 

		for (int i = 0; i < drone.Length; i++){ //start drone
			// Invoke takes no argument, so each call reads the shared nDrone index; the calls fire
			// 3 s apart, in order.
			Invoke("activateDrone",(i*3));
		}
	}
	
	//handle shooting targets with timing
	void activateDrone(){
		// A null slot is skipped and only the count is refreshed.
		if (drone[nDrone]!=null){
			drone[nDrone].activateDroneMovement();
		}else{
			countDrones();
		}
		nDrone ++;
	}
	
	public void countDrones(){
		amountOfDrones = 0;
		for(int i=0; i< drone.Length;i++){
			if(drone[i] != null){
				amountOfDrones ++;
			}
		}
		// The result is one less than the non-null slots: 3 left gives 2.
		amountOfDrones--;
	}
	
	public void droneHitted(){
		countDrones();
		// Only exactly zero ends part one; part two follows 4 s later.
		if (amountOfDrones == 0){
			specialText.setInmediateText(text1_finished);
			
			Invoke("actionFunction2",4.0f);
		}else{
			string textDrones = text1+" "+amountOfDrones+text1_end;
			specialText.setInmediateText(textDrones);
		}
	}
	
	//TUTORIAL 2 - Big shields enemy
	void actionFunction2(){
		specialText.setInmediateText(text2);
		//show big shield ship
		Instantiate(bigDestroyerTutorial);
	}
	
	/* Final destroyer is dead*/
	public void finishActionFunction2(){
		specialText.setInmediateText(text2_finished);
		Invoke("actionFunction3",5f);
		// Music stays silent through the 5 s gap until actionFunction3 switches source.
		mManager.musicSilence();
	}
	
	//TUTORIAL 3 - FINAL
	void actionFunction3(){

		gManager.setAttackMaxAmount(6);
		gManager.setStatus(GameManager.LEVEL_STATUS.UNDER_ATTACK); //special allow normal attack of aliens
		Invoke("countMethod", 0.1f);

		mManager.changeMusicSource();
	}
	
	void countMethod(){ //only visuals
		// Shows the value, then decrements. From 60 the display runs down to 2; the 60th call,
		// about 59 s in, shows completion instead.
		specialText.setInmediateText(text3+combatTime+text3_end);
		combatTime--;
		if (combatTime>0){
			Invoke("countMethod", 1.0f);
		}else{
			specialText.setInmediateText(text3_finished);
			Invoke("actionFinishTutorial",2.5f);
		}
	}
	
	void actionFinishTutorial(){ 
		gManager.setStatus(GameManager.LEVEL_STATUS.IDLE); //stop enemy attack
		specialText.textDissapear();
		finishTutorial();
	}
	
	//final status
	public void finishTutorial(){
		levelText.setTextAppear(mainText2,TextManager.STATUS_LEVEL_COMPLETE,0.5f);
		//change lv status
		Invoke("final_status",3.0f);
		Invoke("musicOutInLevel", 8f);
		Invoke("exitActualLevel", 20.0f);
	}
	
	//music dissapear
	public void musicOutInLevel(){
		mManager.musicSilence();
	}
	
}
