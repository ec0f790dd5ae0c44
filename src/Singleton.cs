using UnityEngine;

/// <summary>
/// One shared instance of T: the one in the scene, or a new object made on first use. Once the
/// application is quitting no new one is made.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	public static bool applicationIsQuitting = false;
	static T instance;

	public static T Instance {
		get {
			if (applicationIsQuitting) {
				return null;
			}
			if (instance == null) {
				instance = FindObjectOfType<T>();
				if (instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
