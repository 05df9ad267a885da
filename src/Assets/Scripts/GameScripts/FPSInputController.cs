/*
 * Declares one public flag, check, and no behaviour.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public bool check;
}
