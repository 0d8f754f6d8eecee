/*
 * Level-specific controller whose public methods turn one command into a call on a scene object.
 * They start and stop ships' fire, begin and end explosions, toggle particle effects and switch
 * which ships the enemies attack. Many take an int index or side that selects an entry in the
 * arrays assigned in the inspector, and an out-of-range value into one of these arrays throws. The
 * only state kept between calls is indexLauncher, which rotates big-missile launches across the
 * launchers. Several methods rely on fixed particle index ranges that must match the order of
 * particleController's effects.
 */
using UnityEngine;

public class SpecificL3 : GenericLevelController {
	[Tooltip("Particle effects controler")]
	public ParticleManager particleController;

	[Tooltip("Reference to the rocket controller pool")]
	public RocketController levelRocketLauncher;
	[Tooltip("Reference to all the objects that can open fire during level execution")]
	public GameObject[] rocketLaunchers;
	/// <summary>
	/// Launcher used for the next big missile; starts at 0 and cycles 0 to 3, so only the first
	/// four rocketLaunchers entries ever fire.
	/// </summary>
	private int indexLauncher;

	[Tooltip("List of targets for the missiles")]
	public GameObject[] targets;

	[Tooltip("Reference to the medium destroyer controllers")]
	public MediumDestroyerController[] mediumDestroyer;
	[Tooltip("Reference to the big destroyers controllers")]
	public BigDestroyerController enemyBigDestroyer;
	[Tooltip("AllyBombers controllers")]
	public BomberController[] allyBomber;
	[Tooltip("Ally destroyer controller")]
	public BigDestroyerController allyBigDestroyer;
	[Tooltip("Turret controllers for space base shoot")]
	public TurretController[] tControllers;
	[Tooltip("Ally small ship explossions handler")]
	public DestroyShipAnimation[] shipExplossions;
	[Tooltip("Black hunters shooter")]
	public BlackHunterShoot[] bhs;
	[Tooltip("Reference to the turret destroyers")]
	public DestroyTurretAnimation[] turretDestroyers;
	[Tooltip("Medium destroyer 2 ship lost explosions")]
	public ShipLostExplosions md2ShipLostExp;
	[Tooltip("Reference to the enemy destroyer explosions")]
	public ShipLostExplosions enemyDestroyerShipLost;

	public EnemyCreator eCreator;

	public void enemyDestroyerExplosion(){
		enemyDestroyerShipLost.activateExplosions();
	}

	public void enemyDestroyerFullDead(){
		enemyDestroyerShipLost.finishExplossions();
	}

	public void lostMediumDestroyer2(){
		md2ShipLostExp.activateExplosions();
	}

	public void fullDeadMediumDestroyer2(){
		md2ShipLostExp.finishExplossions();
	}

	/// <summary>
	/// Uses the inherited specialText and victoryText, since neither is declared in this class.
	/// </summary>
	public void showFinalText(){
		specialText.setTextAppear(victoryText,TextManager.STATUS_NO_STATUS,0);
	}

	public void clearSpecialText(){
		specialText.textDissapear();
	}

	public void mdFrontFire(int index){
		mediumDestroyer[index].activateShoot();
	}

	public void mdFrontFireStop(int index){
		mediumDestroyer[index].deactivateShoot();
	}

	public void bomberFire(int index){
		allyBomber[index].activateShoot();
	}

	public void bomberFireStop(int index){
		allyBomber[index].deactivateShoot();
	}

	public void activateParticle(int index){
		particleController.activateParticleSystem(index,true);
	}
	
	public void deactivateParticle(int index){
		particleController.activateParticleSystem(index,false);
	}

	/// <summary>
	/// Side 0 selects the right guns and side 1 the left; any other value does nothing.
	/// </summary>
	public void activateAllyDestroyerSide(int side){
		if(side == 0){
			allyBigDestroyer.activateRightShoot();
		}

		if(side == 1){
			allyBigDestroyer.activateLeftShoot();
		}
	}

	public void deactivateAllyDestroyerSide(int side){
		if(side == 0){
			allyBigDestroyer.deactivateRightShoot();
		}
		
		if(side == 1){
			allyBigDestroyer.deactivateLeftShoot();
		}
	}

	public void allyDestroyerFrontalShoot(){
		allyBigDestroyer.frontGunShoot();
	}

	public void turretShootON(int index){
		tControllers[index].turretOpenFire();
	}

	public void turretShootOFF(int index){
		tControllers[index].turretStopShooting();
	}

	public void allyShipExplossion(int index){
		shipExplossions[index].destroyObject();
	}

	/// <summary>
	/// targetIndex selects from targets; destroyer 1 is mediumDestroyer[0] and destroyer 2 is
	/// mediumDestroyer[1].
	/// </summary>
	public void shootMissileFromDestroyer1(int targetIndex){
		mediumDestroyer[0].shootMissile(targets[targetIndex]);
	}

	public void shootMissileFromDestroyer2(int targetIndex){
		mediumDestroyer[1].shootMissile(targets[targetIndex]);
	}

	public void shootMissileFromMissileLauncher(int targetIndex){
		levelRocketLauncher.shootMissile(rocketLaunchers[indexLauncher].transform.position,
		                                 rocketLaunchers[indexLauncher].transform.rotation,
		                                 RocketController.MissileKind.BIG_MISSILE,
		                                 targets[targetIndex]);
		// Example: after launcher 3 fires, the index wraps to 0. With fewer than four launchers
		// assigned, the call throws once the index reaches the array length.
		indexLauncher = (indexLauncher + 1)%4;
	}

	public void activateBlackHunterShoot(int index){
		bhs[index].startShoot();
	}

	public void deactivateBlackHunterShoot(int index){
		bhs[index].stopShoot();
	}

	public void destroyTurret(int tIndex){
		turretDestroyers[tIndex].disableObjectAnimation();
	}

	/// <summary>
	/// Same side mapping as the ally destroyer: 0 is right, 1 is left and other values are ignored.
	/// </summary>
	public void bigDestroyerSideActivation(int side){
		if(side == 0){
			enemyBigDestroyer.activateRightShoot();
		}
		
		if(side == 1){
			enemyBigDestroyer.activateLeftShoot();
		}
	}

	public void bigDestroyerSideDeactivation(int side){
		if(side == 0){
			enemyBigDestroyer.deactivateRightShoot();
		}
		
		if(side == 1){
			enemyBigDestroyer.deactivateLeftShoot();
		}
	}

	public void bigDestroyerFrontalShoot(){
		enemyBigDestroyer.frontGunShoot();
	}

	/// <summary>
	/// Ships 4 to 7 stop being attacked and ships 8 to 11 start, in eCreator's ship numbering.
	/// </summary>
	public void changeSideAttack(){
		for(int i=4; i< 8; i++){
			eCreator.disableAttackOnShip(i);
		}

		for(int i=8; i< 12; i++){
			eCreator.enableAttackOnShip(i);
		}
	}

	/// <summary>
	/// A value of 1 enables attacks on ships 0 to 3; any other value, including 0, disables them.
	/// </summary>
	public void attackShip(int activate){
		for(int i=0;i<4;i++){
			if(activate == 1){
				eCreator.enableAttackOnShip(i);
			} else {
				eCreator.disableAttackOnShip(i);
			}
		}
	}

	/// <summary>
	/// Turns on every effect from 0 to particleEffects.Length - 1, so effects switched off by the
	/// methods below come back on.
	/// </summary>
	public void initializateParticleEffects(){
		for(int i=0;i< particleController.particleEffects.Length;i++){
			particleController.activateParticleSystem(i,true);
		}
	}

	/// <summary>
	/// Treats effects 0 to 7 as the ally destroyer's engines.
	/// </summary>
	public void deactivateEnginesAllyDestroyer(){
		for(int i=0; i< 8;i++){
			particleController.activateParticleSystem(i,false);
		}
	}

	/// <summary>
	/// Effects 8 to 12, five in all, belong to the enemy big destroyer.
	/// </summary>
	public void deactivateEnginesBigDestroyer(){
		for(int i=8; i<13; i++){
			particleController.activateParticleSystem(i,false);
		}
	}

	/// <summary>
	/// Effects 13 and 14 are medium destroyer 2's engines.
	/// </summary>
	public void deactivateEnginesMediumD2(){
		particleController.activateParticleSystem(13,false);
		particleController.activateParticleSystem(14,false);
	}

	/// <summary>
	/// Effects 15 to 18 are the player's engines; these ranges must stay in step with the effect
	/// list.
	/// </summary>
	public void deactivateEnginesPlayer(){
		particleController.activateParticleSystem(15,false);
		particleController.activateParticleSystem(16,false);
		particleController.activateParticleSystem(17,false);
		particleController.activateParticleSystem(18,false);
	}

}
