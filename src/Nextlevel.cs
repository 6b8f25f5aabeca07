/*
 * Loads the scene named in levelToLoad as soon as any collider enters this object's trigger,
 * without checking which collider it is; Main is empty.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class Nextlevel : MonoBehaviour
{
   public string levelToLoad;

   public virtual void OnTriggerEnter(Collider hit)
   {      
      SceneManager.LoadScene(levelToLoad);
   }
   
   public virtual void Main()
   {
      
   }
}
