/*
 * A trigger volume that asks the Player object's AltyazilarBodrum to show subtitle AltyaziIndex,
 * then destroys its own object so it fires only once.
 */
using UnityEngine;

public class AltyazilarBodrumTetikleri : MonoBehaviour
{
    public AltyazilarBodrum AltyazilarBodrum_;
    public int AltyaziIndex;

    private void Start()
    {
        AltyazilarBodrum_ = GameObject.Find("Player").GetComponent<AltyazilarBodrum>();
    }

    public void OnTriggerEnter()
    {
        AltyazilarBodrum_.AltyazilariSec(AltyaziIndex);
        Destroy(gameObject);
    }
}
