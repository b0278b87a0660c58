/*
 * Mirrors a toggle's on state into an Animator bool named isOn. Start takes the Animator from this
 * object, replacing any assigned one, and crossfades to Selected if already on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public class ToggleAnimatorTransition : MonoBehaviour
    { 
        public Toggle button;
        public Animator animator;  
        void Start()
        {
             animator=GetComponent<Animator>();
           if( button.isOn)
            {
                animator.SetBool("isOn",button.isOn);
                animator.CrossFade("Selected", 0.2f);
            }
        }

        public void isToggleOn()
        {
            animator.SetBool("isOn", button.isOn);
        }
    }
}
