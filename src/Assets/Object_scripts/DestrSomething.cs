/*
 * On start, stores 1 in PlayerPrefs under the key named in destr.
 */
using UnityEngine;

public class DestrSomething : MonoBehaviour
{
    [SerializeField]
    string destr;
    void Start()
    {
        PlayerPrefs.SetInt(destr, 1);
    }
}
