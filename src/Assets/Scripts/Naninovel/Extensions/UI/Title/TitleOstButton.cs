/*
 * Adds no behaviour of its own; both overrides only run the base ScriptableButton setup.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Naninovel.UI
{
    public class TitleOstButton : ScriptableButton
    {
        protected override void Awake()
        {
            base.Awake();
        }
        protected override void Start()
        {
            base.Start();
        }
    }
}
