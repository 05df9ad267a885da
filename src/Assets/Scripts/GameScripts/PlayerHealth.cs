/*
 * An empty MonoBehaviour, declaring no fields or methods.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
}
