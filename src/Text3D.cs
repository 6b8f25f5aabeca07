/*
 * Reads the TextMesh's text in Start and writes the same string back.
 */
using UnityEngine;

public class Text3D : MonoBehaviour
{

    private string text = string.Empty;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<TextMesh>().text.ToString();
        transform.GetComponent<TextMesh>().text = text;
    }

   
    
}
