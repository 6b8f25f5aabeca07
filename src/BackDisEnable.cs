/*
 * Each frame, makes the white text fully transparent when bg is fully transparent and fully opaque
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackDisEnable : MonoBehaviour
{
	public Image bg;

	public Text text;

	private void Start()
	{
	}

	private void Update()
	{
		if (bg.color.a <= 0f)
		{
			text.color = new Color(1f, 1f, 1f, 0f);
		}
		else
		{
			text.color = new Color(1f, 1f, 1f, 1f);
		}
	}
}
