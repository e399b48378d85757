/*
 * Animates the player's car when it drives into a trigger. GameManagerController decides whether
 * the touched object is a wanted letter; the car jumps if it is, or shakes and kicks up dust if
 * not. Both one-shot clips hand back to the looping run clip.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	private const string sRunAnim = "play_run";
	private const string sJumpAnim = "play_jump";
	private const string sShakeAnim = "play_shake";
	
	public GameManagerController gameManagerController;
	
	public GameObject carObject;
	// Use this for initialization
	void Start () {
		if(carObject != null)
		{
			// Run loops while jump and shake play once, which lets the queued run take over after
			// them.
			carObject.animation[sRunAnim].wrapMode = WrapMode.Loop;
			carObject.animation[sJumpAnim].wrapMode = WrapMode.Once;
			carObject.animation[sShakeAnim].wrapMode = WrapMode.Once;
		}
	}
	
	void OnTriggerEnter(Collider triggerCollider)
	{
		if(gameManagerController != null)
		{
			if(gameManagerController.GetLetter(triggerCollider.gameObject))
			{
				PlayAnimation(CarAnimation.CAR_JUMP);
			}
			else
			{
				PlayAnimation(CarAnimation.CAR_SHAKE) ;
				
				GameObject dustEmitter =  (GameObject) GameObject.Instantiate(Resources.Load("Prefab/BusPrefab/DustEmitter"));
				dustEmitter.transform.parent = gameObject.transform;
				// The dust is parented to the car, placed 0.1 units above its origin and turned
				// 180 degrees about the vertical axis.
				dustEmitter.transform.localPosition = Vector3.up * 0.1f;
				dustEmitter.transform.localEulerAngles = Vector3.up * 180f;
			}
		}
	}
	
	public void PlayAnimation(CarAnimation animation)
	{
		switch(animation)
		{
			case CarAnimation.CAR_JUMP:
				carObject.animation.CrossFade(sJumpAnim,0.3f,PlayMode.StopSameLayer) ;
				carObject.animation.CrossFadeQueued(sRunAnim) ;
				break;
			case CarAnimation.CAR_SHAKE:
				carObject.animation.CrossFade(sShakeAnim,0.3f,PlayMode.StopSameLayer) ;
				carObject.animation.CrossFadeQueued(sRunAnim) ;
				break;
		}
	}
}
