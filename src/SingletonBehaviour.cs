using UnityEngine;

/// <summary>
/// Singleton behaviour: the one live T, kept in _instance by the subclass.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	protected static T _instance;	//Set by the subclass when it is created

	public static T instance {
		get {
			// A destroyed instance tests as null, so the live one is looked up.
			if(_instance == null)
				_instance = FindObjectOfType<T>();
			return _instance;
		}
	}
}
