/*
 * Holds a dialogue object; ActivateDialogue shows it, and DialogueActive reports whether it is
 * active in the hierarchy.
 */
using UnityEngine;

public class NPC_Controller : MonoBehaviour
{
    [SerializeField]
    internal GameObject dialogue;
    public void ActivateDialogue()
    {
        dialogue.SetActive(true);
    }
    public bool DialogueActive()
    {
        // activeInHierarchy is also false when a parent is inactive.
        return dialogue.activeInHierarchy;
    }
}
