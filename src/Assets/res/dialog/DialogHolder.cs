/*
 * Plays child dialog lines one at a time, showing only the current child and waiting for its
 * finished flag, then hides itself; enabling it again restarts from the first child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace DialogSystem
{
    public class DialogHolder : MonoBehaviour
    {
        void OnEnable()
        {
            StartCoroutine(dialogSequence());
        }
        IEnumerator dialogSequence()
        {
            for(int i = 0; i<transform.childCount; ++i)
            {
                Deactivate();
                transform.GetChild(i).gameObject.SetActive(true);
                yield return new WaitUntil(() => transform.GetChild(i).GetComponent<DialogLine>().finished);
            }
            // With no children the loop is skipped and the holder hides itself at once.
            gameObject.SetActive(false);
        }
        void Deactivate()
        {
            for(int i = 0; i<transform.childCount; ++i)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
