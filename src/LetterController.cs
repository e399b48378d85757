/*
 * Holds a letter and its sound. Start adds a trigger box if no collider exists. Disappear detaches
 * the object, floats it up while turning it and fades its children over 1 s; DisappearWrong fades
 * the children in place over 0.25 s. Both end in SelfDestroy.
 */
using UnityEngine;

public class LetterController : MonoBehaviour
{
   public string letter;
   public AudioClip sfx;
   
   void Start()
   {
      // The box trigger sits 3.35 units above the origin, with a fixed size.
      if( collider == null )
      {
         BoxCollider col = (BoxCollider)gameObject.AddComponent("BoxCollider");
         col.isTrigger = true;
         col.size = new Vector3(0.18f, 0.3f, 0.15f);
         col.center = new Vector3(0.0f, 3.35f, 0.0f);
      }
   }

   public void PlaySound()
   {
      AudioSource.PlayClipAtPoint(sfx, Vector3.zero);
   }
   
   public void Disappear()
   {
      float fDuration = 1.0f;
      // Detaching stops the parent's movement from carrying the letter during its exit.
      transform.parent = null;
      iTween.moveTo(gameObject, fDuration, 0, Vector3.up*0.5f, iTween.EasingType.easeOutCubic);
      iTween.rotateBy(gameObject, fDuration, 0, Vector3.up,iTween.EasingType.easeInCirc);
      foreach(Transform child in transform)
      {
         // The shader is switched so that fading alpha shows on the child.
         child.gameObject.renderer.material.shader = Shader.Find("Transparent/Diffuse");
         iTween.fadeTo(child.gameObject, fDuration, 0, 0);
      }
      
      SelfDestroy(fDuration);
   }
   
   public void SelfDestroy(float fTime)
   {
      // The collider is removed at once so the letter triggers nothing more while fading; the
      // children and the object are destroyed after fTime.
      if(gameObject.collider != null)
         Destroy(gameObject.collider);
      foreach(Transform child in transform)
         Destroy (child.gameObject, fTime);
      Destroy(gameObject, fTime);
   }
   
   public void DisappearWrong()
   {
      float fDuration = 0.25f;
      foreach(Transform child in transform)
      {
         child.gameObject.renderer.material.shader = Shader.Find("Transparent/Diffuse");
         iTween.fadeTo(child.gameObject, fDuration, 0, 0);
      }
      SelfDestroy(fDuration);
   }
}
