/*
 * Once the game manager reports GAME_OVER, spawns pooled explosions at random listed positions,
 * one every 1 to 3 seconds, until finishExplossions is called. Update polls the status each frame
 * and calls activateExplosions. That method cancels any pending call and starts shipExplosion,
 * which reschedules itself. Prefabs come from the RocketController instance, and spawning goes
 * through the F3DPool instance.
 */
using UnityEngine;

public class ShipLostExplosions : MonoBehaviour
{
    [Tooltip("Reference to the explosions that must happen when player lost in the ally ships")]
    public GameObject explosionRef;
    [Tooltip("Reference to the actual ship")]
    public GameObject actualShip;
    [Tooltip("Reference to the ship explosions player")]
    public FXExplosionPlayer shipExplosionPlayer;

    public Transform[] posExplosions;

    GameManager gManager;

    bool explosionsActive;
    // Use this for initialization
    void Start()
    {
        gManager = FindObjectOfType<GameManager>();
        if(gManager == null)
        {
            Debug.LogWarning("SHIPLOSTEXPLOSTIONS - No game manager reference");
        }
	}


    private void Update()
    {
        // Only finishExplossions clears explosionsActive, so if the status is still GAME_OVER
        // after that call, the next frame starts the explosions again.
        if(gManager != null && gManager.getStatus() == GameManager.LEVEL_STATUS.GAME_OVER && !explosionsActive)
        {
            activateExplosions();
        }
    }

    void shipExplosion()
    {   
        explosionInstantiation();

        if (explosionsActive)
        {
            // Reschedules itself every 1 to 3 seconds. A call already pending still spawns one
            // more explosion after finishExplossions, unless activateExplosions comes first.
            Invoke("shipExplosion", Random.Range(1f, 3f));
        }
    }

    void explosionInstantiation()
    {
        // Integer Random.Range excludes the max, so both indexes stay within their arrays when
        // those are not empty.
        int exp = Random.Range(0, RocketController.instance.explossionPrefabs.Length);
        int pos = Random.Range(0, posExplosions.Length);
        F3DPool.instance.Spawn(RocketController.instance.explossionPrefabs[exp], posExplosions[pos].position, Quaternion.identity, null);

    }

    public void activateExplosions()
    {
        explosionsActive = true;
        CancelInvoke("shipExplosion");
        shipExplosion();
    }

    public void finishExplossions()
    {
        explosionsActive = false;
    }
    
}
