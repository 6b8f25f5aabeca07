/*
 * Steps through audioclips on each Space press, playing each clip on this object's AudioSource and
 * showing a 1-based count in counterTEXT. Main resets the count and finds the counter text by
 * name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class playaudioclips : MonoBehaviour 
{
	public AudioClip[] audioclips;
	
	public int clipCounter;
	
	public AudioSource currentAudio;
	
	public Text counterTEXT;
	
	public virtual void Update()
	{
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			GetComponent<AudioSource>().clip = audioclips[clipCounter];
			GetComponent<AudioSource>().Play();
			
			clipCounter++;
			
			counterTEXT.text = "SOUND " + clipCounter.ToString() +  " IS CURRENTLY BEING PLAYED";
			
			// With three clips, presses play clips 0, 1 and 2 while showing SOUND 1, 2 and 3, then
			// clipCounter wraps to 0.
			if(clipCounter==audioclips.Length)
			{
				clipCounter=0;
				
			}
			
		}
		
	}
	
	public virtual void Main()
	{
		clipCounter=0;
		
		counterTEXT = (Text)GameObject.Find("countertext").GetComponent(typeof(Text));
		
		counterTEXT.text = "SOUND " + clipCounter.ToString() + " IS CURRENTLY BEING PLAYED";
		
	}
	
}
