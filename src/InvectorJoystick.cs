/*
 * Holds only the stopMovement flag, read by the tests and Program's listing.
 */
using UnityEngine;

public class InvectorJoystick : MonoBehaviour {

	public bool stopMovement;
}
