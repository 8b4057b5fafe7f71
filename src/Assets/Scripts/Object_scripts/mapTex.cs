using UnityEngine;

/// <summary>
/// Only holds three texture references, and Start and Update are empty.
/// </summary>
public class mapTex : MonoBehaviour
{
    [SerializeField]
    Texture2D map;
    [SerializeField]
    Texture2D colorMap;
    [SerializeField]
    Texture2D maTex;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
