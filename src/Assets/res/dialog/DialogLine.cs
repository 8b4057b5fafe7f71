/*
 * Dialog line that shows its character sprite and, each time it is enabled, clears its Text,
 * resets finished and starts WriteText with input and delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace DialogSystem
{
    public class DialogLine : DialogBaseClass
    {
        [SerializeField]
        string input;
        [SerializeField]
        float delay;
        Text textHolder;
        [SerializeField]
        Sprite characterSprite;
        [SerializeField]
        Image imageHolder;
        IEnumerator laneAppear;
        void Awake()
        {
            imageHolder.sprite = characterSprite;
        }
        void OnEnable()
        {
            // ResetLine must run first because it fetches textHolder, which WriteText then
            // receives.
            ResetLine();
            imageHolder.preserveAspect = true;
            StartCoroutine(WriteText(input, textHolder, delay));
        }
        void ResetLine()
        {
            textHolder = GetComponent<Text>();
            textHolder.text = "";
            finished = false;
        }
    }
}
