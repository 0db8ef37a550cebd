using UnityEngine;

/// <summary>
/// Tracks whether the fuel pistol is in a car. It puts the pistol back on its holder.
/// </summary>
public class GasStation : MonoBehaviour {
	
	public bool       pistolInCar;
	public GameObject pistol;
	public Transform  pistolHolder;
	
	public void TearOffGasStationPistol() {
		pistolInCar = false;
		// Reparenting and zeroing the local pose snaps the pistol onto the holder however it was
		// placed.
		pistol.transform.SetParent(pistolHolder);
		pistol.transform.localPosition = Vector3.zero;
		pistol.transform.localRotation = Quaternion.identity;
	}
}
