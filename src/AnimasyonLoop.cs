/*
 * Replays an animation by destroying and re-creating its prefab as a child each time the length of
 * MarthaAttack's first animation clip has passed. The old instance is found by the name
 * KapıyaVurmaPrefab(Clone).
 */
using UnityEngine;

public class AnimasyonLoop : MonoBehaviour
{
    public GameObject MarthaAttack;
    public float AnimTime;
    public float MyTime;

    void Start()
    {
        Spawn();
    }

    // Update is called once per frame
    void Update()
    {
        MyTime += Time.deltaTime;

        if(MyTime >= MarthaAttack.GetComponent<Animator>().runtimeAnimatorController.animationClips[0].length)
        {
            MyTime = 0;
            Destroy(GameObject.Find("KapıyaVurmaPrefab(Clone)").gameObject);
            Spawn();
        }
    }

    void Spawn()
    {
        GameObject monster = Instantiate(MarthaAttack, transform.position, transform.rotation);
        monster.transform.parent = this.transform;
    }
}
