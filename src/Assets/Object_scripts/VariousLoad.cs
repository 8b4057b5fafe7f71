/*
 * On Awake, keeps exactly one of two objects. If PlayerPrefs holds 1 under stok's name, next is
 * shown and stok destroyed; otherwise stok is shown and next destroyed. A missing key reads as 0.
 */
using UnityEngine;

public class VariousLoad : MonoBehaviour
{
    [SerializeField]
    GameObject next;
    [SerializeField]
    GameObject stok;
    private void Awake()
    {
        if (PlayerPrefs.GetInt(stok.name) == 1)
        {
            next.SetActive(true);
            Destroy(stok);
        }
        else
        {
            stok.SetActive(true);
            Destroy(next);
        }
    }
}
