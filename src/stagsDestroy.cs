using UnityEngine;

public class stagsDestroy : MonoBehaviour
{
	// Stags of the herd that were destroyed without being shot.
	public static int count;
}
