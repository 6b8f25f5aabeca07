/*
 * A trigger that shows the first Zemin note, then destroys its own object so it fires once.
 */
using UnityEngine;


public class AltyazilarZeminTetik1 : MonoBehaviour
{
    public AltyazilarZemin Altyazi;

    public void OnTriggerEnter()
    {
        Altyazi.IlkNotuAc();
        Destroy(gameObject);
    }
}
