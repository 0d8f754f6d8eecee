using UnityEngine;

public class GameManager: MonoBehaviour{

	public enum LEVEL_STATUS {IDLE, UNDER_ATTACK, GAME_OVER, LEVEL_COMPLETED};

	private EnemyCreator levelEnemyCreator;

	[Tooltip("Indicates the actual level")]
	public int actualLevel;

	[Tooltip("Level status")]
	public LEVEL_STATUS gameStatus;

	// Control the amoun of time of the level
	public float timeLeft = 30.0f;
	public float timeBonus = 5.0f;
	public float turretTimeBonus = 0.5f;
	public float maxTimeLeft = 60.0f;

	// Interaction with the user
	private TextManager userTextManager;

	[Tooltip("Max amount of enemy attacking squads that can exists simultaneously created by the attacker")]
	public int levelMaxAttackers;
	// Indicates the actual amount of attackers
	public int amountOfAttacker;

	private float timeToAttacker;

	private int statisticHunters;
	private float startTime;
	private float combatTime;

	public float adsTime=5.0f;
	private UAManager adsManager;

	// Use this for initialization
	void Start () {
		// If more than one manager exists, all but the first found are destroyed, but the rest of
		// Start still runs this frame.
		if (FindObjectOfType<GameManager> () != this) {
			Destroy(this);
		}
		userTextManager = FindObjectOfType<TextManager> ();
		if (!userTextManager) {
			Debug.LogWarning ("GAMEMANAGER - No TextManager found");
		}
		levelEnemyCreator = FindObjectOfType<EnemyCreator> ();
		if (!levelEnemyCreator) {
			Debug.LogWarning ("GAMEMANAGER - No EnemyCreator found");
		}
		adsManager = GetComponent<UAManager> ();
		if(adsManager==null){
			Debug.LogWarning("GameManager: No reference to ADS MANAGER is found");
		}
		startTime = Time.time;

	}
	
	// Update is called once per frame
	// Adapt the timer while the level is active
	void Update () {
		if (gameStatus == LEVEL_STATUS.UNDER_ATTACK) {
			timeToAttacker -= Time.deltaTime;
			// The cap check happens only when the timer fires; a skipped spawn still waits another
			// 0.25 to 1 s.
			if (timeToAttacker <= 0) {
				if (amountOfAttacker < levelMaxAttackers) {
					startSingleAttack ();
				}
				timeToAttacker = Random.Range (0.25f, 1f);
			}
			
		}

		// The status check keeps the game over text from being set again every frame.
		if ((gameStatus == LEVEL_STATUS.GAME_OVER) && (userTextManager.getStatus () != TextManager.STATUS_GAME_OVER)) {
			Debug.Log("GAME OVER INFORM");
			userTextManager.setTextAppear ("GAME OVER", TextManager.STATUS_GAME_OVER, 0.5f);
		}
	}

	public LEVEL_STATUS getStatus(){
		return gameStatus;
	}

	public void setStatus(LEVEL_STATUS lvStatus){

		// Si ya se ha terminado
		if (lvStatus == LEVEL_STATUS.GAME_OVER) {
			statusGameOver ();
		} else if(lvStatus == LEVEL_STATUS.LEVEL_COMPLETED){
			statusLevelCompleted();
		}

		gameStatus = lvStatus;



	}

	public void statusAttackPlayer(){
		gameStatus = LEVEL_STATUS.UNDER_ATTACK;
	}

	public void statusIdle(){
		gameStatus = LEVEL_STATUS.IDLE;
	}

	public void statusGameOver(){
		gameStatus = LEVEL_STATUS.GAME_OVER;
		calculateCombatTime ();
		finishLevel ();

	}

	public void statusLevelCompleted(){
		// Combat time is measured from Start to this call.
		calculateCombatTime ();
		gameStatus = LEVEL_STATUS.LEVEL_COMPLETED;
		finishLevel ();
	}

	public void finishLevel(){
		if (gameStatus == LEVEL_STATUS.GAME_OVER) {
			storeStatistics (actualLevel, (int)combatTime, statisticHunters, false);
		} else if (gameStatus == LEVEL_STATUS.LEVEL_COMPLETED) {
			storeStatistics (actualLevel, (int)combatTime, statisticHunters, true);
		}
		// The music fades one second before the ads; with adsTime 5 that is at 4 s and the ads at
		// 5 s.
		Invoke ("musicOut", adsTime - 1.0f);
		Invoke ("finalAds", adsTime);
	}

	public void setMaxTime(float nMaxTime){
		maxTimeLeft = nMaxTime;
	}

	public void setTimeLeft(float nTimeLeft){
		timeLeft = nTimeLeft;
	}

	public void setTimeBonus(float nTimeBonus){
		timeBonus = nTimeBonus;
	}

	public void calculateCombatTime(){
		combatTime = Time.time - startTime;
	}

	public void attackStarted(){
		// attackStarted and attackOver must be paired, or the count drifts and the spawn cap in
		// Update is wrong.
		amountOfAttacker++;
	}

	public void attackOver(){
		amountOfAttacker--;
	}

	// Called when a hunter is killed
	public void hunterHitNotification (bool timeType){
		// A true value adds the full bonus (5 by default); false adds the turret bonus (0.5).
		if (timeType) {
			timeLeft += timeBonus;
		} else {
			timeLeft += turretTimeBonus;
		}

		// Clamped so bonuses never push the timer past maxTimeLeft; 58 + 5 becomes 60.
		if (timeLeft > maxTimeLeft) {
			timeLeft = maxTimeLeft;
		}
		// Increase statistics
		statisticHunters++;
	}
				
	private void startSingleAttack(){
		// Depende de la nave que se vaya a atacar - nave desarmada o nave sin turreta
		levelEnemyCreator.createEnemy();
	}

	public void setAttackMaxAmount(int nAttackers){
		levelMaxAttackers = nAttackers;
	}

	public void enableAttacksOnShip(int nShip){
		levelEnemyCreator.enableAttackOnShip (nShip);
	}

	public void disableAttacksOnShip(int nShip){
		levelEnemyCreator.disableAttackOnShip (nShip);
	}

	// Store the statistics of the level
	public void storeStatistics(int level, int levelTime, int amountOfShips, bool succesfull){
		if (succesfull) {
			// A win unlocks the next level number; playing time and kills are recorded either way.
			DataManager.unlockLevel (level+1);
		}
		DataManager.updatePlayingTime (levelTime);
		DataManager.updateEnemiesDestroyed (amountOfShips);
	}

	public void musicOut(){
		FindObjectOfType<GenericLevelController>().musicOut();
	}

	public void finalAds(){
		adsManager.showAds ();
	}

	public int getHuntersDown(){
		return statisticHunters;
	}
}
