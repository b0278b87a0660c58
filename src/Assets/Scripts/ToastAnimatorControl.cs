/*
 * Sets the animator's "After" trigger to start a toast animation and "Before" to end it.
 */
using UnityEngine;

public class ToastAnimatorControl : MonoBehaviour
{
    public Animator animator;

    public void AniStart()
    {
        animator.SetTrigger("After");
    }

    public void AniEnd()
    {
        animator.SetTrigger("Before");
    }
}
