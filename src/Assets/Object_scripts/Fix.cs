/*
 * While the attached timeline plays, the player's animator controller is detached. It is restored
 * the first frame the director is no longer playing, and the fix flag makes that restore happen
 * only once.
 */
using UnityEngine;
using UnityEngine.Playables;

public class Fix : MonoBehaviour
{
    bool fix = false;
    public Animator playerAnim;
    RuntimeAnimatorController playerCtrl;
    PlayableDirector director;
    private void OnEnable()
    {
        director = GetComponent<PlayableDirector>();
        playerCtrl = playerAnim.runtimeAnimatorController;
        playerAnim.runtimeAnimatorController = null;
    }
    private void Update()
    {
        // If the director is not playing on the first Update, the controller is restored at once.
        if (director.state != PlayState.Playing && !fix)
        {
            fix = true;
            playerAnim.runtimeAnimatorController = playerCtrl;
        }
    }
}
