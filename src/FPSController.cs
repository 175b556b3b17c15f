using UnityEngine;

/// <summary>
/// The first-person camera controller that AIMscript keeps a reference to.
/// </summary>
public class FPSController : MonoBehaviour
{
}
