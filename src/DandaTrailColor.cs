/*
 * Returns a stick's trail color by index; the index must lie inside DandaTrailColors.
 */
using UnityEngine;

public class DandaTrailColor : MonoBehaviour
{
	public Color[] DandaTrailColors;

	public Color SelectedDandaTrailColor (int num)
	{
		return DandaTrailColors [num];
	}
}
