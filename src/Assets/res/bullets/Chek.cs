/*
 * On load, it records each child's name and destroys any object of that name whose PlayerPrefs
 * flag is 1, as set by changerScenes before leaving a scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class Chek : MonoBehaviour
{
    [SerializeField]
    internal List<string> objectsOnSceneName; 
    void Awake()
    {
        foreach (Transform child in transform)
        {
            objectsOnSceneName.Add(child.name);
            if (PlayerPrefs.GetInt(child.name) == 1)
            {
                Destroy(GameObject.Find(child.name));
            }
        }
    }
}
