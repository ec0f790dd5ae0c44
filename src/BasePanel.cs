using UnityEngine;

/// <summary>
/// Base of every panel that GameNavigationController pushes.
/// </summary>
public class BasePanel : MonoBehaviour {
}
