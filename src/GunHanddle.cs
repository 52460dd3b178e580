using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	// The player's guns, as the inspector sets them; one is in hand (active) at a time.
	public GameObject sniperBrown;
	public GameObject mSixteen;

	// Puts the gun that is away in hand, and the one in hand away.
	public void SwitchGun()
	{
		bool sniperInHand = sniperBrown.activeSelf;
		sniperBrown.SetActive(!sniperInHand);
		mSixteen.SetActive(sniperInHand);
	}
}
