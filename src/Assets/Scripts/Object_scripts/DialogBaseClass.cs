/*
 * Base class for dialogue scripts. WriteText types the input into a UI Text one character every
 * delay seconds, then waits for F before setting finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogBaseClass : MonoBehaviour
{
    public bool finished { get; internal set; }
    protected IEnumerator WriteText(string input, Text textHolder, float delay)
    {
        for (int i = 0; i < input.Length; i++)
        {
            // Characters are appended, so any text already in textHolder stays in front.
            textHolder.text += input[i];
            yield return new WaitForSeconds(delay);
        }
        // The check runs each frame, so only an F press after the last character counts.
        yield return new WaitUntil(() => { return Input.GetKeyDown(KeyCode.F); });
        finished = true;
    }
}
