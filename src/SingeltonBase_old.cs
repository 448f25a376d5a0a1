/*
 * Keeps one shared instance per component type T: Instance finds an existing T or creates a
 * hidden, persistent object holding one. Awake keeps the first instance and destroys later
 * duplicates.
 */
using UnityEngine;

public class SingeltonBase_old<T> : MonoBehaviour where T : Component {
    private static T _instance;
    public static T Instance {
	    get {
		    if(_instance == null) {
			    _instance = (T) FindObjectOfType(typeof(T));
			    if (_instance == null) {
				    GameObject go = new GameObject();
				    go.hideFlags = HideFlags.HideAndDontSave;
				    _instance = go.AddComponent(typeof(T)) as T;
			    }
		    }
		return _instance;
	    }
    }
	
    public virtual void Awake (){
	    DontDestroyOnLoad( gameObject );

	    if(_instance == null) {
		    _instance = this as T;
	    } else if (_instance != this) {
		    Destroy( gameObject );
	    }
    }
}
