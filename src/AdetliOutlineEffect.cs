/*
 * Counts AdetArttir calls and toggles the outline only on the call where the count equals
 * IstenenAdet; later calls pass that value and do not toggle again.
 */
using cakeslice;
using UnityEngine;

public class AdetliOutlineEffect : MonoBehaviour
{
	public Outline OutlineEffectObject;

	public int IstenenAdet;

	private int ToplananAdet;

	private void Start()
	{
		ToplananAdet = 0;
	}

	public void AdetArttir()
	{
		ToplananAdet++;
		if (ToplananAdet == IstenenAdet)
		{
			OutlineOnOff();
		}
	}

	public void OutlineOnOff()
	{
		if (!OutlineEffectObject.enabled)
		{
			OutlineEffectObject.enabled = true;
		}
		else
		{
			OutlineEffectObject.enabled = false;
		}
	}
}
