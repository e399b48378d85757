/*
 * Zeroes the alpha of two instruction images at Start so they begin hidden, then each frame swings
 * one about z and bobs the other up and down with the same sine wave. Other code calls the public
 * methods to fade each image in or out with iTween.
 */
using UnityEngine;

public class InstructionViewController : MonoBehaviour
{
   public GameObject controlImageView;
   public GameObject speedImageView;
   
   public Camera localCamera;
   
   const float speed = 2.0f;
   const float angle = 15.0f;
	// Use this for initialization
	void Start ()
   {
      Color color = controlImageView.renderer.material.color;
      color.a = 0.0f;
      controlImageView.renderer.material.color = color;
      
      color = speedImageView.renderer.material.color;
      color.a = 0.0f;
      speedImageView.renderer.material.color = color;
	}
	
	// Update is called once per frame
	void Update ()
   {
      Vector3 euler = controlImageView.transform.localEulerAngles;
      // Swings ±15 degrees with a period of 2π/2 ≈ 3.14 s.
      euler.z = Mathf.Sin(Time.time*speed)*angle;
      controlImageView.transform.localEulerAngles = euler;
      
      Vector3 pos = speedImageView.transform.localPosition;
      // y moves between -0.13 and -0.09.
      pos.y = Mathf.Sin(Time.time*speed)*0.02f - 0.11f;
      speedImageView.transform.localPosition = pos;
	}
   
   public void FadeInControl(float duration, float delay)
   {
      // Fades to full alpha over duration, after delay seconds.
      iTween.fadeTo(controlImageView,duration,delay,1.0f);
   }
   
   public void FadeOutControl(float duration, float delay)
   {
      iTween.fadeTo(controlImageView,duration,delay,0.0f);
   }

   public void FadeInSpeed(float duration, float delay)
   {
      iTween.fadeTo(speedImageView,duration,delay,1.0f);
   }
   
   public void FadeOutSpeed(float duration, float delay)
   {
      iTween.fadeTo(speedImageView,duration,delay,0.0f);
   }
}
