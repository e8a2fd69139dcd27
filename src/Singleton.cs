using UnityEngine;

/* this is generic singleton class which you are going to derive from */
public class Singleton<T> : MonoBehaviour where T : Singleton<T> {

    /// <summary>
    /// The single cached instance per T, shared by every access through mInstance.
    /// </summary>
    private static T _mInstance;
    //this one creates an instance of script attached to a gameobject and 
    //returns the instantiated reference of that script , there can be a lot of 
    //exception that depends whether you have an instance of this script already 
    //in scene or not
    protected static Singleton<T> mInstance {
        // Lookup order: cached reference, then a single instance found in the scene, then a newly
        // created object.
        get {

            //the first condition checks whether the refenrece is null , if it is null 
            //then it further checks if there is any gameobject in scene with the given script attached to it
            //and if it finds it , then it returns this reference instead of instantiating it again and attaching it to a new
            //gameobject .
            //but this condition fails then , when there are two different gameobjects with the same script attached to them 
            //and then after condition check if it finds only one then again its okay , else in case it finds two
            //or more gameobjects with the same script attached , then it give an error and destroy all those gameobjects and their script (can't be helped).
            //now the conditon fails here also , then a gameobject is instantiated for this script and given as a return.

            if(!_mInstance){
				//searching for _minstance script attached to any gameobject already in scene
				T[] instances=FindSceneObjectsOfType(typeof(T))as T[] ;				
			
				// An empty result falls through to creating a fresh object.
				if(instances.Length!=0){ 
					if(instances.Length==1){
						_mInstance=instances[0];
						// The found instance's object is renamed after the type.
						_mInstance.gameObject.name=typeof(T).Name;
						return _mInstance;
					}
					else
					{
						// With two or more instances, all of them are destroyed and a new one is
						// created below.
						Debug.LogError("You have more than one "+typeof(T).Name+" in the scene. You only need 1, it's a singleton!");
						foreach(T extInstance in instances){
							Destroy(extInstance.gameObject);
						}
					}
				}
					//instantiate a gameobject which attaches to the given script and return it
					GameObject go= new GameObject(typeof(T).Name,typeof(T));
					// A created instance is kept across scene loads; one found in the scene is not
					// marked that way.
					_mInstance=go.GetComponent<T>();
					//make it not to destroy with the consequent scene change
					DontDestroyOnLoad(go);
					
			}
            return _mInstance;
        }
		set {
			_mInstance=value as T;
		}
    }
    
}
