/*
 * Gives level scripts a shared set of public commands that forward to the level's game manager,
 * player turret, text displays, audio controllers, skybox list and manual attacker.
 * setGMUnderAttack, setGMIdle and setGMVictory do nothing once the level is in GAME_OVER, while
 * final_status sets LEVEL_COMPLETED without that check. Level-specific subclasses add their own
 * commands on top of these.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GenericLevelController : MonoBehaviour {

    /// <summary>
    /// The line breaks split each message over two lines of the level text.
    /// </summary>
    protected const string victoryText = "LEVEL\nCOMPLETED";
    protected const string finalGameText = "TO BE\nCONTINUED";

    [Tooltip("Reference to the level game manager")]
    public GameManager gManager;

    [Tooltip("Reference to the player turret")]
    public TurretManager tManager;

    [Tooltip("Reference to the level special text")]
    public TextManager specialText;

    [Tooltip("Reference to inGame text")]
    public TextManager levelText;

    [Tooltip("Reference to the communication Audio controller")]
    public communicationAudioController lCommunications;

    [Tooltip("Reference to the additional audio manager")]
    public AditionalAudioController additionalAudioController;

    [Tooltip("Reference to the skyboxes materials")]
    public Material[] skyboxesMaterials;

    public ManualLevelAttacker manualAttacker;
    
    protected MusicManager mManager;

    public void startGameCamera()
    {
        tManager.setMainCamera();
    }

    public void startSpecialCamera()
    {
        tManager.setSpecialCamera();
    }

    public void setTuretManager(TurretManager tMan)
    {
        tManager = tMan;
    }

    public void setLevelText(TextManager tLev)
    {
        levelText = tLev;
    }

    public void setSpecialText(TextManager sLev)
    {
        specialText = sLev;
    }

    public void setAmountOfAttackers(int nAttackers)
    {
        gManager.setAttackMaxAmount(nAttackers);
    }

    public void setGMUnderAttack()
    {
        // Game over is final, so a later scripted cue cannot pull the level back into
        // UNDER_ATTACK.
        if (gManager.getStatus() != GameManager.LEVEL_STATUS.GAME_OVER)
            gManager.setStatus(GameManager.LEVEL_STATUS.UNDER_ATTACK);
    }

    public void setGMIdle()
    {
        if (gManager.getStatus() != GameManager.LEVEL_STATUS.GAME_OVER)
            gManager.setStatus(GameManager.LEVEL_STATUS.IDLE);
    }

    public void setGMVictory()
    {
        // Because of the same guard, the victory text is also skipped after game over.
        if (gManager.getStatus() != GameManager.LEVEL_STATUS.GAME_OVER)
        {
            gManager.setStatus(GameManager.LEVEL_STATUS.LEVEL_COMPLETED);
            levelText.setTextAppear(victoryText, TextManager.STATUS_LEVEL_COMPLETE, 0.5f);
        }
    }

    public void setGMToBeContinued()
    {
        levelText.setTextAppear(finalGameText, TextManager.STATUS_LEVEL_COMPLETE, 0.5f);
        // The text stays up for two seconds before final_status hides it and marks the level
        // completed, even if the level is already in game over.
        Invoke("final_status", 2.0f);
    }

    public void final_status()
    {
        levelText.textDissapear();
        gManager.setStatus(GameManager.LEVEL_STATUS.LEVEL_COMPLETED);

    }

    public void finishLevel()
    {
        gManager.finishLevel();
    }

    public void enableAttackOnShip(int nShip)
    {
        gManager.enableAttacksOnShip(nShip);
    }

    public void disableAttackOnShip(int nShip)
    {
		gManager.disableAttacksOnShip (nShip);
    }

    public void exitActualLevel()
    {
        // Stores the main menu as the transition target, then loads the loading scene instead of
        // the menu itself.
        DataManager.setTransitionTo(SceneInformation.SCENE_MAIN_MENU);
        SceneManager.LoadScene(SceneInformation.SCENE_LOADING_SCENE);
    }

    public void musicOut()
    {
        // The MusicManager is looked up on this object on every call. If there is none, the call
        // does nothing.
        mManager = GetComponent<MusicManager>();
        if (mManager != null)
        {
            mManager.musicSilence();
        }
    }

    public void playAudioClip(int index)
    {
        lCommunications.playCommunication(index);
    }

    public void playAdditionalAudio(int index)
    {
        additionalAudioController.playAdditionalAudio(index);
    }

    public void setSkyBox(int skyIndex){

        // For example, with three materials index 2 sets the last skybox, while index 3 only logs
        // a warning.
        if (skyIndex < skyboxesMaterials.Length)
        {
            RenderSettings.skybox = skyboxesMaterials[skyIndex];
        }
        else
            Debug.LogWarning("GENERIC_LEVEL: Attempt to set a invalid skybox index: " + skyIndex);
	}

    public void playerTurretActivation(int status){

        // Only 1 enables shooting, and any other value, such as 0 or 2, disables it. This acts on
        // the static TurretManager.instance rather than on tManager.
        if (status == 1)
            TurretManager.instance.setShootEnabled(true);
        else
            TurretManager.instance.setShootEnabled(false);
    }

    public void playMissileAlarm(){

        MissileAlarmPlayer.instanceMissileAlarm.playMissileAlarm();

    }

    public void stopMissileAlarm(){

        MissileAlarmPlayer.instanceMissileAlarm.stopMissileAlarm();

    }

    public void manualAttack(int index){

        manualAttacker.createManualAttack(index);

    }

}
