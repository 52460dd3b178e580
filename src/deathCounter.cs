using UnityEngine;

public class deathCounter : MonoBehaviour
{
	// Stags shot in this level.
	public static int deadStag;
}
